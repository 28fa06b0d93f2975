/*
 * Reconnects the login socket when the confirm button is pressed. The coroutine closes any login
 * connection and waits until it reports closed. It then restores the control mask and audio, hides
 * UIMainLoading's disconnect panel by scaling it to zero, and starts MessageManager's login-again
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MMOGameNetwork;

public class UIReLogin : MonoBehaviour
{
	private GameObject confirm;

	void Awake ()
	{
		confirm = transform.Find ("confirm").gameObject;
		UIEventListener.Get (confirm).onClick = ClickConfirm;
	}

	void Start ()
	{
	}

	void ClickConfirm(GameObject go)
	{
		StartCoroutine(GamePlayConnect());
		
	}
    
	IEnumerator GamePlayConnect()
	{
        if (MonoSingleton<MMOGameSocketManager>.Instance.Login != null|| MonoSingleton<MMOGameSocketManager>.Instance.Login.IsConnected())
        {
            MonoSingleton<MMOGameSocketManager>.Instance.Login.CloseNetwork(true);
        }
        // The close runs on the socket's thread: it is given half a second, as UIDiscon does, so
        // that it cannot land on the new connection.
        yield return new WaitForSeconds(0.5f);

        // Polls once per frame, so the reconnect starts only after the old socket no longer
        // reports a connection.
        while (MonoSingleton<MMOGameSocketManager>.Instance.Login.IsConnected())
        {
            yield return new WaitForEndOfFrame();
        }
		
		if (!MonoSingleton<MMOGameSocketManager>.Instance.Login.IsConnected ())
		{

			
            if (GameCtrlManager.Instance != null)
			{
				GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
			}

            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayBackAudio(AudioCfg.BackMusic.RandomBG(), true);
            }

            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(transform.gameObject, AudioCfg.Audio.mainButton, false, false, 1, false);
            }
                
		    // Scaling to zero hides the panel but leaves it active. This depends on
		    // UIMainLoading.Awake having set the static field.
		    UIMainLoading.DisconPanel.transform.localScale = Vector3.zero;
            StartCoroutine(MessageManager.Instance.LoginConnectAndLoginAgain2());
		}
	}
}
