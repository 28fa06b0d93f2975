// Stand-in for the Yumi ad SDK's Unity helper (YumiUnityAdUtils and its listener interfaces): an ad network whose
// requests always fill. An interstitial and a rewarded video load a moment after their request; showing one plays
// it for a while and closes it, the video rewarding when it ends. Results reach the object named at Init by
// UnitySendMessage, with the listener method names, as the Android SDK sends them.
using com.unity3d.player;
using UnityEngine;

public class YumiUnityAdUtils
{
    // The methods the SDK calls by name on the object given to InitInterstitialAd.
    public interface InterstitialAdCallbackListener
    {
        void onInterstitialPrepared(string data);
        void onInterstitialExposure(string data);
        void onInterstitialClosed(string data);
    }

    // The methods the SDK calls by name on the object given to InitMedia and IsMediaPrepared.
    public interface MediaAdCallbackListener
    {
        void onIsMediaPrepared(string data);
        void onMediaExposure(string data);
        void onMediaIncentived(string data);
        void onMediaClosed(string data);
    }

    private const float LoadSeconds = 2f;
    private const float InterstitialSeconds = 3f;
    private const float VideoSeconds = 5f;

    private readonly string adID;
    private string interstitialListener;
    private string mediaListener;
    // When the requested ad is loaded; MaxValue while none is requested.
    private float interstitialReadyAt = float.MaxValue;
    private float mediaReadyAt = float.MaxValue;

    public YumiUnityAdUtils(string adID)
    {
        this.adID = adID;
    }

    public void InitInterstitialAd(string gameObject)
    {
        interstitialListener = gameObject;
    }

    public void InitMedia(string gameObject)
    {
        mediaListener = gameObject;
    }

    public void RequestInterstitial()
    {
        if (interstitialReadyAt == float.MaxValue)
        {
            interstitialReadyAt = Time.time + LoadSeconds;
            UnityPlayer.After(LoadSeconds, interstitialListener, "onInterstitialPrepared", adID);
        }
    }

    public void ShowInterstitialAd()
    {
        if (Time.time < interstitialReadyAt)
        {
            ShowLog("interstitial not ready");
            return;
        }
        interstitialReadyAt = float.MaxValue;
        UnityPlayer.UnitySendMessage(interstitialListener, "onInterstitialExposure", adID);
        UnityPlayer.After(InterstitialSeconds, interstitialListener, "onInterstitialClosed", adID);
    }

    public void RequestMedia()
    {
        if (mediaReadyAt == float.MaxValue)
        {
            mediaReadyAt = Time.time + LoadSeconds;
        }
    }

    public void IsMediaPrepared(string gameObject)
    {
        UnityPlayer.UnitySendMessage(gameObject, "onIsMediaPrepared", Time.time >= mediaReadyAt ? "true" : "false");
    }

    public void ShowMedia()
    {
        if (Time.time < mediaReadyAt)
        {
            ShowLog("media not ready");
            return;
        }
        mediaReadyAt = float.MaxValue;
        UnityPlayer.UnitySendMessage(mediaListener, "onMediaExposure", adID);
        UnityPlayer.After(VideoSeconds, mediaListener, "onMediaIncentived", adID);
        UnityPlayer.After(VideoSeconds, mediaListener, "onMediaClosed", adID);
    }

    public void ShowLog(string message)
    {
        Debug.Log("Yumi: " + message);
    }
}
