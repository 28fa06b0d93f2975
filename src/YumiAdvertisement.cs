/*
 * Drives rewarded video and interstitial ads through a YumiUnityAdUtils instance, toggling the
 * free-reward buttons and sending rewards from its callbacks. When MM.getIsHaveAd allows, Start
 * schedules InitYumi five seconds later, which creates the shared uad and starts timers that keep
 * requesting ads and polling video readiness. A "true" reply in onIsMediaPrepared enables clicks
 * and shows buttons within the daily limits; a click plays the video, onMediaIncentived sends
 * reward type 1 or 2 depending on isShop, and onMediaClosed restarts requesting and polling. The
 * static flags canClick, isShop and isRequestMedia carry this state between calls.
 */
using UnityEngine;

/// <summary>
/// 广告玉米激励视频代码
/// </summary>
public class YumiAdvertisement : MonoBehaviour, YumiUnityAdUtils.InterstitialAdCallbackListener,
    YumiUnityAdUtils.MediaAdCallbackListener 
{

	//传入解析玉米给的广告位ID
	public string adID = "YOUR_YUMI_AD_ID";

	//玉米广告类
	public static YumiUnityAdUtils uad;

    /// <summary>判断可不可以点击广告</summary>
	public static bool canClick = false;

    /// <summary>判断是不是商城</summary>
    public static bool isShop = false;

    /// <summary>是否请求插屏广告</summary>
    public bool isRequestInterstitial = true;

    /// <summary>是否请求视频广告</summary>
    public static bool isRequestMedia = true;



    GameObject chargeFreeButton;

    GameObject changeFreeButton;

    /// <summary>
    /// 看广告换取金币次数（一天）
    /// </summary>
    public int MainNumber;

    /// <summary>
    /// 看广告换取点券次数（一天）
    /// </summary>
    public int PartNumber;

    void Start()
    {
        // Without ads, the main ad button and text are greyed and the shop's free entry "00" is
        // hidden.
        if (MM.getIsHaveAd(""))
        {
            Invoke("InitYumi", 5);
            // Daily view limits come from property config ids 20 and 21.
            MainNumber = GameSettings.DMMPropertyCfg.GetData(20).value;
            PartNumber = GameSettings.DMMPropertyCfg.GetData(21).value;
        }
        else
        {
            UIMain.advertisement.GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f);
            UIMain.advertisementText.GetComponent<UILabel>().color = new Color(0.5f, 0.5f, 0.5f);
            transform.Find("ShopPanel/chargePanel/scroll/00").gameObject.SetActive(false);
        }
    }

    void InitYumi()
    {
        if (User.Local.NumAD != null)
        {
            // Setup runs only when NumAD contains 1001; otherwise uad stays null and only an error
            // is logged.
            if (User.Local.NumAD.Contains(1001))
            {
                //初始化工具类
                uad = new YumiUnityAdUtils(adID);
                //初始化插屏广告调用者
                uad.InitInterstitialAd("UI Root");
                //初始化媒体调用者
                uad.InitMedia("UI Root");

                // After 2 seconds, ads are requested every 20 seconds and readiness polled every
                // 8; the request timers check their flags, so they idle once an ad is prepared.
                InvokeRepeating("RepeatRequestInterstitial", 2, 20);

                InvokeRepeating("RepeatRequestMedia", 2, 20);

                InvokeRepeating("CanMedia", 2, 8);

                User.Local.ShowInitInterstitialAd += new System.Action(this.ShowInterstitial);
                chargeFreeButton = transform.Find("ShopPanel/chargePanel/scroll/00/select").gameObject;
                changeFreeButton = transform.Find("ShopPanel/changePanel/mianfeichou/mianfei-ditu").gameObject;
                UIEventListener.Get(chargeFreeButton).onClick = ShowMediaAD;
                UIEventListener.Get(changeFreeButton).onClick = ShowShopAd;
                // Both free buttons stay hidden until onIsMediaPrepared reports a ready video.
                chargeFreeButton.transform.parent.gameObject.SetActive(false);
                changeFreeButton.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                Debug.LogError("NumAD============不包含1001");
            }
        }
        else
        {
            Debug.LogError("NumAD============null");
        }
    }

    //Unity端实时判断媒体是否存在
    public void CanMedia()
    {
        if (uad != null)
        {
            uad.IsMediaPrepared("UI Root");
        }
    }

	public void ShowShopAd(GameObject go)
	{
        if (canClick)
        {
            // isShop tells onMediaIncentived to grant the shop reward; canClick is cleared so
            // another tap cannot replay until the next ready reply.
            isShop = true;
            uad.ShowMedia();
            canClick = false;
            changeFreeButton.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            Helper.ToastShow("视频广告正在准备中", false);
        }
	}

    public void ShowMediaAD(GameObject go)
    {
        if (canClick)
        {
            uad.ShowMedia();
            isShop = false;
            canClick = false;
        }
        else
        {
            Helper.ToastShow("视频广告正在准备中", false);
        }
    }

    void OnDestroy()
    {
        User.Local.ShowInitInterstitialAd -= new System.Action(this.ShowInterstitial);
    }

    public void RepeatRequestMedia()
    {
        if (isRequestMedia)
        {
            uad.RequestMedia();
        }
    }

    public void RepeatRequestInterstitial()
    {
        if (isRequestInterstitial)
        {
            uad.RequestInterstitial();
        }
    }

    public void ShowInterstitial()
    {
        // Raised through User.Local.ShowInitInterstitialAd, subscribed in InitYumi.
        uad.ShowInterstitialAd();
    }

    public void onMediaIncentived(string data)
    {
        if (!isShop)
        {
            // Type 1 is the main reward; it also opens AdvertisementPanel, calls
            // uiEffect.CloneJinBi and re-lays the charge list.
            User.Local.ADSend(1, null);
            NGUITools.SetActive(UIMgr.GetInstance().AdvertisementPanel, true);
            UIMgr.GetInstance().uiEffect.CloneJinBi();
            transform.Find("ShopPanel/chargePanel/scroll").GetComponent<UIGrid>().Reposition();
            transform.Find("ShopPanel/chargePanel/scroll").GetComponent<UIScrollView>().ResetPosition();
        }
        else
        {
            // Type 2 is the shop reward and also sets GL.isGetFreeObject.
            User.Local.ADSend(2, null);
            GL.isGetFreeObject = true;
        }
    }

    //展示视频（关掉广告前调用）
    public void onMediaExposure(string data)
    {
        // Setting isRequestMedia lets RepeatRequestMedia fetch the next video.
        isRequestMedia = true;
        UIMain.isShowAD = false;
        canClick = true;
    }

    //视频关闭
    public void onMediaClosed(string data)
    {
        UIMain.advertisement.GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f);
        UIMain.advertisementText.GetComponent<UILabel>().color = new Color(0.5f, 0.5f, 0.5f);
        uad.RequestMedia();
        // Polling restarts at once, every 10 seconds, until the next ready reply cancels it.
        InvokeRepeating("CanMedia", 0, 10);
    }

    //视频点击
    public void onMediaClicked(string data)
    { 
        
    }

    public void onIsMediaPrepared(string data)
    {
        //判断CanMedia（）返回值为真的时候
        if (data.Equals("true"))
        {
            UIMain.isInit = true;
            canClick = true;
            // The main button is live while fewer than MainNumber views were used: with MainNumber
            // 5, counts 0 to 4 qualify.
            if (User.Local.CountMainOpenAD <= MainNumber - 1)
            {
                UIMain.advertisement.SetActive(true);
                UIMain.advertisement.GetComponent<UISprite>().color = new Color(1f, 1f, 1f);
                UIMain.advertisementText.GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
                chargeFreeButton.transform.parent.gameObject.SetActive(true);
                transform.Find("ShopPanel/chargePanel/scroll").GetComponent<UIGrid>().Reposition();
                transform.Find("ShopPanel/chargePanel/scroll").GetComponent<UIScrollView>().ResetPosition();
            }
            else
            {
                UIMain.advertisement.GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f);
                UIMain.advertisementText.GetComponent<UILabel>().color = new Color(0.5f, 0.5f, 0.5f);
                chargeFreeButton.transform.parent.gameObject.SetActive(false);
                transform.Find("ShopPanel/chargePanel/scroll").GetComponent<UIGrid>().Reposition();
                transform.Find("ShopPanel/chargePanel/scroll").GetComponent<UIScrollView>().ResetPosition();
            }

            // The shop's free button follows the same rule with PartNumber; it is only shown here,
            // and ShowShopAd hides it.
            if (User.Local.CountPartOpenAD <= PartNumber - 1)
            {
                changeFreeButton.transform.parent.gameObject.SetActive(true);
            }
            // Once a video is ready, requests pause and CancelInvoke stops every pending CanMedia
            // call, including the 8-second poll from InitYumi.
            isRequestMedia = false;
            CancelInvoke("CanMedia");
        }
        else
        {
            // Any reply other than "true" counts as not ready and clears clicks and the main
            // screen's ad flags.
            UIMain.isInit = false;
            UIMain.isShowAD = false;
            canClick = false;
            if (User.Local.CountMainOpenAD > MainNumber - 1)
            {
                transform.Find("ShopPanel/chargePanel/scroll").GetComponent<UIGrid>().Reposition();
                transform.Find("ShopPanel/chargePanel/scroll").GetComponent<UIScrollView>().ResetPosition();
            }
        }
    }

    public void onInterstitialPreparedFailed(string data)
    {
        uad.ShowLog("onInterstitialPreparedFailed:" + data);
    }

    public void onInterstitialPrepared(string data)
    {
        uad.ShowLog("onInterstitialPrepared:" + data);
        // A prepared interstitial pauses the 20-second requests; onInterstitialClosed turns them
        // back on.
        isRequestInterstitial = false;
    }

    public void onInterstitialExposure(string data)
    {
        uad.ShowLog("onInterstitialExposure:" + data);
    }

    public void onInterstitialClosed(string data)
    {
        uad.ShowLog("onInterstitialClosed:" + data);
        isRequestInterstitial = true;
    }

    public void onInterstitialClicked(string data)
    {
        uad.ShowLog("onInterstitialClicked:" + data);
    }
}
