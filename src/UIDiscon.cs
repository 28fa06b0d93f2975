/*
 * Runs the disconnect panel. ShowUI closes the MatchMaking and GamePlay sockets and returns to the
 * main panel. The confirm button instead closes GamePlay and Login, waits half a second, and
 * starts the re-login coroutine only if both report disconnected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MMOGameNetwork;

public class UIDiscon : MonoBehaviour
{
    // 是否连接成功confirm按钮
    private GameObject confirm = null;

    void Awake()
    {
        confirm = transform.Find("confirm").gameObject;
        UIEventListener.Get(confirm).onClick = ClickConfirm;
        
    }

    void Start()
    {

    }

    void Update()
    {

    }
    //初始化断线页面
    public void ShowUI()
    {
        //关闭MatchMaking长连接
        if (MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.IsConnected() || MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking != null)
        {
            MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.CloseNetwork(true);
        }

        //关闭GamePlay长连接
        if (MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.IsConnected() || MonoSingleton<MMOGameSocketManager>.Instance.GamePlay != null)
        {
            MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.CloseNetwork(true);
        }

        // The sockets are closed before the main UI is shown. The panel hides itself last.
        UIMgr.GetInstance().uiMain.ShowUI();

        
        UIMgr.GetInstance().GamePanel.SetActive(false);
        UIMgr.GetInstance().ChatPanel.SetActive(false);
        UIMgr.GetInstance().MainPanel.SetActive(true);

        gameObject.SetActive(false);
    }

    void Destroy()
    {

        
    }



    //重新点击确定按钮，网络重新连接
    void ClickConfirm(GameObject go)
    {
        // GL.isGoback is set before any socket is closed.
        GL.isGoback = true;
        
        if (MonoSingleton<MMOGameSocketManager>.Instance.GamePlay != null || MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.IsConnected())
        {
            MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.CloseNetwork(true);
        }

        if (MonoSingleton<MMOGameSocketManager>.Instance.Login != null || MonoSingleton<MMOGameSocketManager>.Instance.Login.IsConnected())
        {
            MonoSingleton<MMOGameSocketManager>.Instance.Login.CloseNetwork(true);
        }

        StartCoroutine(GamePlayConnect());
    }

    IEnumerator GamePlayConnect()
    {
        // The sockets are checked only after half a second has passed since the close calls.
        yield return new WaitForSeconds(0.5f);
        // Re-login starts only when GamePlay and Login both report disconnected. Otherwise nothing
        // happens and the coroutine does not try again.
        if (!MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.IsConnected() && !MonoSingleton<MMOGameSocketManager>.Instance.Login.IsConnected())
        {
            StartCoroutine(MessageManager.Instance.LoginConnectAndLoginAgain());
            
            // The mask and the music calls are each skipped when their manager instance is
            // missing.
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
                AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton);
            }
        }
    }
}
