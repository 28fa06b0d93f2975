/*
 * Drives startup networking from a singleton that survives scene loads. Awake picks the resource
 * server. Start either hands login to the SDK or runs its own flow, which connects to the login
 * server and, in parallel, syncs game settings and then logs in. The reconnect coroutines repeat
 * the connect step and log in again: one retries once after two seconds, the other first closes
 * the matchmaking and gameplay sockets. Failure UI goes through UIMgr when it exists and otherwise
 * through the loading screen's disconnect panel. The GL flags set in the login callback signal
 * success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TinyFrameWork;
using MMOGameNetwork;
using com.dorsavik.protobuf;
public class MessageManager : MonoBehaviour
{
    public enum E_Status
    {
        None,
        Pending,
        Success,
        Error
    }
    static MessageManager m_Instance;

    private const float MAX_SYNC_WAIT_TIME = 10f;//最大等待时间
    [Header("——————————— 编辑器调试 参数 ——————————— ")]
    public bool showServerMsgDebug = false;
    [Header("—————————————————————————————— ")]
    public int VCode = 0;
    public LoginType LoginType;
    public static Dictionary<string, string> priceInfo = new Dictionary<string, string>();
    public URLConfig.EditorCloudUrl EditorCloudUrl;
    public Action Action_MSG_C2S_Login;
    public bool usedeviceUniqueIdentifier=true;
    public static MessageManager Instance
    {
        get { return m_Instance; }
    }
    void Awake()
    {
        // The latest Awake wins: m_Instance is overwritten without a check, so a second instance
        // replaces the first.
        m_Instance = this;
        // -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen awake.
        Screen.sleepTimeout = -1;//屏保?
        DontDestroyOnLoad(gameObject);
        // Any value other than AbroadServer selects the home resource server.
        if (EditorCloudUrl == URLConfig.EditorCloudUrl.AbroadServer)
        {
            HotUpdateCfg.ServerABBase = "http://res-abroad.example/";// 海外资源服
            Debug.Log("海外资源服 = " + HotUpdateCfg.ServerABBase);
        }
        else
        {
            HotUpdateCfg.ServerABBase = "http://res-home.example/";// 国内资源服
            Debug.Log("国内资源服 = " + HotUpdateCfg.ServerABBase);
        }
    }
    public string Name = string.Empty;
    private Dictionary<int, E_Status> statusDict = new Dictionary<int, E_Status>();

    /// <summary>
    /// 连接至登陆服务器
    /// </summary>
    public void LoginConnectAndInitializeGame()
    {
        Debug.Log("LoginConnectAndInitializeGame-----------------------------");
        //2.1---------------------------------------
        StartCoroutine(LoginConnect());
        //2.3---------------------------------------
        StartCoroutine(InitializeGame());
        // The two coroutines run side by side, not one after the other, so the login-server
        // connection does not gate the settings sync or the login in InitializeGame. This line
        // also hooks the disconnect callback on the login processor.
        MonoSingleton<MessageProcesser_Login>.Instance.ActionOnDisableConnect = GamePlayDisableConnect;
    }
    void Start()
    {
        // When the SDK shows its own login UI, this object starts no connection itself.
        if (MM.getIsGameLoginId())// 是否要显示sdk登录界面
        {
            MM.ShowLogin();
        }
        else//自己处理登录流程
        {
            LoginConnectAndInitializeGame();
        }
    }

    public void GamePlayDisableConnect()
    {
        // Registered on the login processor but tests the gameplay processor, so the disconnect UI
        // appears only when gameplay is not connected.
        if (!MonoSingleton<MessageProcesser_GamePlay>.Instance.isConnected)
        {
            if (UIMgr.GetInstance() != null)
            {
                UIMgr.GetInstance().ShowDiscon();
            }
            else
            {
                Debug.LogError("未连接至 登录 服务器");
                if (UIMainLoading.DisconPanel)
                {
                    UIMainLoading.DisconPanel.SetActive(true);
                    UIMainLoading.DisconPanel.transform.localScale = Vector3.one;
                }
            }
        }
    }
    /// <summary>
    /// 连接至登陆服务器
    /// </summary>
    /// <returns></returns>
    public IEnumerator LoginConnect()
    {
        MonoSingleton<MessageProcesser_Login>.Instance.Connect();
        // Polls once per frame until the connect attempt ends, with no timeout; it waits as long
        // as isConnecting stays true.
        while (MonoSingleton<MessageProcesser_Login>.Instance.isConnecting)
        {
            yield return new WaitForEndOfFrame();
        }
        if (!MonoSingleton<MessageProcesser_Login>.Instance.isConnected)
        {
            // Prefers UIMgr's disconnect dialog. Before UIMgr exists, the loading screen's
            // DisconPanel is shown and reset to full scale instead.
            if (UIMgr.GetInstance() != null)
            {
                UIMgr.GetInstance().ShowDiscon();
            }
            else
            {
                Debug.LogError("未连接至 登录 服务器");
                if (UIMainLoading.DisconPanel)
                {
                    UIMainLoading.DisconPanel.SetActive(true);
                    UIMainLoading.DisconPanel.transform.localScale = Vector3.one;
                }
            }
            Debug.Log("MessageProcesser_Login.Instance.isConnected=====" + MonoSingleton<MessageProcesser_Login>.Instance.isConnected);
            yield break;
        }
    }

    /// <summary>
    /// 黑屏-或面板断开-需要重新连接·重新登录
    /// </summary>
    /// <returns></returns>
    public IEnumerator LoginConnectAndLoginAgain2()
    {
        MonoSingleton<MessageProcesser_Login>.Instance.Connect();
        while (MonoSingleton<MessageProcesser_Login>.Instance.isConnecting)
        {
            yield return new WaitForEndOfFrame();
        }
        if (!MonoSingleton<MessageProcesser_Login>.Instance.isConnected)
        {
            Debug.LogError("MessageProcesser_Login.Instance.isConnected=====" + MonoSingleton<MessageProcesser_Login>.Instance.isConnected);
            Debug.LogError("未连接至 登录 服务器");
            if (UIMainLoading.DisconPanel)
            {
                UIMainLoading.DisconPanel.SetActive(true);
                UIMainLoading.DisconPanel.transform.localScale = Vector3.one;
            }
            yield break;
        }
        // Half-second pause after a successful connect, before the login attempts start.
        yield return new UnityEngine.WaitForSeconds(0.5f);
        //8-------断网重连--和登录初始化
        StartCoroutine(StartLogin());
    }
    IEnumerator StartLogin()
    {
        //0.1---------------------------------------
        StartCoroutine(InitializeLogin());
        //0.2---------------------------------------
        yield return new UnityEngine.WaitForSeconds(2);//2秒之内没有切换场景，再登录一次
        // GL.isChangeScene is set by InitializeLogin's callback on success, so it doubles as the
        // success signal. If it is unset after 2 s, login is retried once; if it is still unset
        // after another 2 s, the disconnect panel is shown.
        if (!GL.isChangeScene)
        {
            StartCoroutine(InitializeLogin());
            yield return new UnityEngine.WaitForSeconds(2);
            if (!GL.isChangeScene)
            {
                if (UIMainLoading.DisconPanel)
                {
                    UIMainLoading.DisconPanel.SetActive(true);
                    UIMainLoading.DisconPanel.transform.localScale = Vector3.one;
                }
            }
        }
    }

    /// <summary>
    /// Games the play use.黑屏-或面板断开-需要重新连接·重新登录
    /// </summary>
    /// <returns></returns>
    public IEnumerator LoginConnectAndLoginAgain()
    {
        MonoSingleton<MessageProcesser_Login>.Instance.Connect();
        while (MonoSingleton<MessageProcesser_Login>.Instance.isConnecting)
        {
            yield return new WaitForEndOfFrame();
        }
        if (!MonoSingleton<MessageProcesser_Login>.Instance.isConnected)
        {
            UIMgr.GetInstance().ShowDiscon();
            Debug.Log("MessageProcesser_Login.Instance.isConnected=====" + MonoSingleton<MessageProcesser_Login>.Instance.isConnected);
            yield break;
        }
        // Open matchmaking and gameplay sockets are closed before logging in again; null or
        // already closed ones are skipped.
        if (MMOGameSocketManager.Instance.MatchMaking != null && MMOGameSocketManager.Instance.MatchMaking.IsConnected())
        {
            MMOGameSocketManager.Instance.MatchMaking.CloseNetwork();
        }
        if (MMOGameSocketManager.Instance.GamePlay != null && MMOGameSocketManager.Instance.GamePlay.IsConnected())
        {
            MMOGameSocketManager.Instance.GamePlay.CloseNetwork();
        }
        StartCoroutine(InitializeLogin());
    }
    private IEnumerator WaitForGameSettingsSync()
    {
        var wait = WaitFor.Seconds(0.05f);
        // Checks every 0.05 s using one reused wait object, with no timeout, so a sync that never
        // finishes leaves login waiting.
        while (!GameSettings.CloudDataLoaded)
        {
            yield return wait;
        }
    }
    /// <summary>
    /// （1.2）初始化游戏设置相关的数据。
    /// </summary>
    public IEnumerator InitializeGame()
    {
        InitGameSettings();

        // Login starts only after CloudDataLoaded plus one more end of frame, because the login
        // callback reads GameSettings config data.
        yield return StartCoroutine(WaitForGameSettingsSync());
        yield return new WaitForEndOfFrame();

        StartCoroutine(InitializeLogin());
    }
    /// <summary>
    /// (2.4)登录
    /// </summary>
    /// <returns></returns>
    public IEnumerator InitializeLogin()
    {
        yield return User.Local.Login((user, phase) =>
        {
            Debug.Log("User.Local.Matchurl=======" + User.Local.Matchurl);
            Debug.Log("User.Local.PrimaryKey=======" + User.Local.PrimaryKey);
            Debug.Log("User.Local.NickName=======" + User.Local.NickName);
            Debug.Log("User.Local.PbCurrency.gold=======" + User.Local.PbCurrency.gold);
            Debug.Log("User.Local.UserLevel.levelId=======" + User.Local.UserLevel.levelId);
            Debug.Log(CommonMethod.getHead() + "登陆成功···········································");
            // Changed fires on every login callback whatever the phase; only a true phase sets the
            // scene-change flags below.
            if (User.Local.Changed != null)
            {
                User.Local.Changed();
            }
            //登录成功打开场景
            if (phase)
            {
                GL.isChangeScene = true;
                GL.isHideLoading = true;
                GL.isGoback = false;
                GL.isGameReconnect = false;
                // GL.startTimer comes from property config entry 27, which needs the settings to
                // be loaded first.
                GL.startTimer = GameSettings.DMMPropertyCfg.GetData(27).value;
            }
        });
    }
    /// <summary>
    /// 游戏配置表同步
    /// </summary>
    void InitGameSettings()
    {
        // Only starts the sync; completion is seen through the CloudDataLoaded polling in
        // WaitForGameSettingsSync.
        GameSettings.CreateAndSync();
    }
}
