/*
 * Login window whose two buttons open server connections. The login button connects to the
 * matchmaking server, polls every frame until connecting ends, and then requests a match. Once the
 * match succeeds, it connects to the gameplay server. The settings button goes straight to the
 * gameplay connection. A failed connection shows the disconnect notice through UIMgr.
 */
using UnityEngine;
using System.Collections;
using TinyFrameWork;
using System.Collections.Generic;
using SDNetWork;
public class Loading : UIBaseWindow
{
    public UIButton LoginUIButton;
    public UIButton ShezhiUIButton;
    public override void ShowWindow()
    {
        base.ShowWindow();
    }
    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.showMode = UIWindowShowMode.HideOther;

        windowData.windowType = UIWindowType.Normal;
    }
    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_Loading;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(this.LoginUIButton.gameObject).onClick =LoginUIButtonClick;
        UIEventListener.Get(this.ShezhiUIButton.gameObject).onClick = ShezhiUIButtonClick;
          // MSG_C2S_Login runs on every change of the local user, not only after login.
          User.Local.Changed += MSG_C2S_Login;
    }



  
    public void MSG_C2S_Login()
    {
        Debug.Log("MSG_C2S_Login登陆成功跳转主界面·····················");
        Debug.Log("User.Local.PbCurrency.gold============="+ User.Local.PbCurrency.gold);
    }
    private void ShezhiUIButtonClick(GameObject button)
    {
        Debug.Log("ShezhiUIButtonClick");
        StartCoroutine(GamePlayConnectAndEnterReady());
    }

    /// <summary>
    /// 登陆按钮点击事件
    /// </summary>
    /// <param name="button"></param>
    private void LoginUIButtonClick(GameObject button)
    {
      Debug.Log("GameObject===222====== " + button.name);
      
       StartCoroutine(MatchMakingConnectAndStartMatching());
    }
    private IEnumerator GamePlayConnectAndEnterReady()
    {
        MessageProcesser_GamePlay.Instance.Connect();
        // Polls at the end of each frame while isConnecting is true. After that, isConnected alone
        // decides between success and the disconnect notice.
        while (MessageProcesser_GamePlay.Instance.isConnecting)
        {
            yield return new WaitForEndOfFrame();
        }
        if (!MessageProcesser_GamePlay.Instance.isConnected)
        {
            UIMgr.GetInstance().ShowDiscon();
            Debug.Log("MessageProcesser_GamePlay.Instance.isConnected====="+ MessageProcesser_GamePlay.Instance.isConnected);
            yield break;
        }
    }
    private IEnumerator MatchMakingConnectAndStartMatching()
    {
        MessageProcesser_MatchMaking.Instance.Connect();
        while (MessageProcesser_MatchMaking.Instance.isConnecting)
        {
            yield return new WaitForEndOfFrame();
        }
        if (!MessageProcesser_MatchMaking.Instance.isConnected)
        {
            UIMgr.GetInstance().ShowDiscon();
            yield break;
        }
        // Sends the user's PrimaryKey, the fixed string "1" and the level held by the main UI,
        // with OnStartMatchingSuccess as the callback.
        User.Local.StartMatching(User.Local.PrimaryKey, "1", UIMgr.GetInstance().uiMain.level, OnStartMatchingSuccess);
    }
    /// <summary>
    /// 改名成功
    /// </summary>
    private void OnChangeNameSuccess()
    {
        Debug.Log("改名成功User.Local.NickName=======" + User.Local.NickName);
    }

    /// <summary>
    /// 匹配成功
    /// </summary>
    private void OnStartMatchingSuccess()
    {
        Debug.Log("返回匹配成功消息：startMatchingMsg.RoomId=======" + URLConfig.roomID+ "        startMatchingMsg.FightIpPort======" + URLConfig.GamePlayURL);
        // The room ID and gameplay address in the log come from URLConfig. The gameplay connection
        // reuses the same coroutine as the settings button.
        StartCoroutine(GamePlayConnectAndEnterReady());
    }
    private void OnEnterReadySuccess()
    {
        Debug.Log("进入游戏成功··················································");
    }

    public override void DestroyWindow()
    {
        base.DestroyWindow();

    }

}
