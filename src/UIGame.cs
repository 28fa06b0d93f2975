/*
 * Drives the in-match HUD of a hide-and-seek round: health icons, gold and level, the round timer,
 * role messages, rank lists, the end-of-round result panel, chat and rank toggles, and a reconnect
 * flow. Awake caches every child widget by path and wires button callbacks. Start subscribes
 * handlers to User.Local events, and Destroy removes the same set when the object is destroyed.
 * Update runs the per-frame work: label backgrounds, the warning countdown that forces a room exit
 * at zero, the round, frozen and invincible timers, a two-second ping heartbeat and the energy
 * bar. Lists such as health icons, rank rows and result rows are rebuilt by cloning hidden
 * template objects and destroying the clones tracked from the previous pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DMM;

public class UIGame : MonoBehaviour
{
    private GameObject control;
    private GameObject chat;
    private GameObject playinfo;
    private GameObject change;
    /// <summary>
    /// Public, but Awake overwrites it with the "messageGameOver" child's label, so any value
    /// assigned in the inspector is replaced.
    /// </summary>
    public UILabel messageGameOver;
    /// <summary>
    /// Also reassigned in Awake, from the "tips" child. Update shows or hides tipsBlack depending
    /// on whether this label's text is empty.
    /// </summary>
    public UILabel tips;

    private UISprite expValue;
    private UISprite blood;

    /// <summary>
    /// Static, so it holds the energy slider object of whichever UIGame ran Awake last. Its parent
    /// is the energy group that role handling and game over show or hide.
    /// </summary>
    public static GameObject uiThiefEnergy;
    /// <summary>
    /// Static and set in Awake; the money label that ShowGameUI, ShowGameInfo and RefreshCoin write
    /// the gold amount into.
    /// </summary>
    public static UILabel moneyNum;
    private UILabel expNum;
    private UILabel lefttime;
    /// <summary>
    /// Number of health icons ShowBlood builds. A non-zero value also tells ShowGameInfo to rebuild
    /// the icons from GL.playerBlood.
    /// </summary>
    private int playerBlood = 0;

    /// <summary>
    /// Seconds left on the centre countdown. ShowTimeLeft sets it and ShowCenterTimeLeft lowers it
    /// each frame. Update also reads it to show the result-panel countdown.
    /// </summary>
    private float timeleft = 0f;
    private bool isCountDown = false;
    private bool isInitTime = false;
    /// <summary>
    /// Clones of the blood template, one per health point. Entry i sits 32 units to the right of
    /// the template for each step of i.
    /// </summary>
    private List<GameObject> playblood = new List<GameObject>();
    /// <summary>
    /// Indices into User.Local.AllUsers, refilled by GetHiderNum. Only the count is read.
    /// </summary>
    private List<int> hider = new List<int>();
    /// <summary>
    /// Indices into User.Local.AllUsers, refilled by GetSeekerNum. Only the count is read.
    /// </summary>
    private List<int> seeker = new List<int>();

    /// <summary>
    /// Latch for the last-ten-seconds pulse, so the tween restarts once per change of the displayed
    /// whole second.
    /// </summary>
    private bool isPlay = true;
    /// <summary>
    /// True means the next chat click slides the panel with PlayForward. False means it reverses.
    /// </summary>
    private bool isOpenChat = true;

    // 冰冻模式
    private GameObject firstPic;
    private GameObject secondPic;
    private GameObject thirdPic;

    // 玩家排名
    private List<GameObject> hideName = new List<GameObject>();
    private List<GameObject> seekName = new List<GameObject>();
    private List<GameObject> hideScore = new List<GameObject>();
    private List<GameObject> seekScore = new List<GameObject>();

    /// <summary>
    /// Health count from the previous update. ShowGameInfo compares it with GL.playerBlood to
    /// choose which icon gets the health effect.
    /// </summary>
    private int oldPlayerBlood = 0;

    private UILabel message;
    private UILabel hiderNum;
    private UILabel seekerNum;
    private GameObject messageFirstWin;
    private GameObject attack;
    private GameObject baoZouTiShi;
    private GameObject help;
    private UILabel changePrice;
    private GameObject hint;
    private GameObject prop;
    private UILabel hideNameClone;
    private UILabel seekNameClone;
    private UILabel hideScoreClone;
    private UILabel seekScoreClone;
    private GameObject rank;
    private GameObject Ranklist;

    /// <summary>
    /// Lowered only while frozenTime is active and clamped at 0, and nothing in this class raises
    /// it again. A new value must be written before frozenTime is shown again, or Update hides it
    /// on the next frame.
    /// </summary>
    public float frozenTimeLeft = 30f;
    /// <summary>
    /// Same rule as frozenTimeLeft, for the invincibleTime display.
    /// </summary>
    public float invincibleTimeLeft = 30f;

    /// <summary>
    /// Public, but Awake reassigns it to the "ResultList" child and hides it. ShowResultList is the
    /// handler that opens it.
    /// </summary>
    public GameObject resultPanel;
    private GameObject resultTips;
    private UILabel resultTime;
    private GameObject resultHide;
    private GameObject resultSeek;
    private GameObject resultCrown;
    private GameObject resultSelf;
    private GameObject resultCharacter;
    private GameObject resultTitle;
    private GameObject resultBest;
    private GameObject resultBack;
    private List<GameObject> resultList = new List<GameObject>();

    /// <summary>
    /// Public, but replaced in Awake and hidden. Update counts frozenTimeLeft down while it is
    /// active.
    /// </summary>
    public GameObject frozenTime;
    public GameObject invincibleTime;

    /// <summary>
    /// When true, the hider tip shown on role allocation in Normal mode is blanked right after it
    /// is localized.
    /// </summary>
    public bool isInvincible = false;
    public UILabel tips2;
    /// <summary>
    /// True means the next rank-button click slides the rank list with PlayForward. False means it
    /// reverses.
    /// </summary>
    private bool isOpenRank = true;

    private UISlider thiefEnergyValue;


    private GameObject warningPanel;
    private GameObject warningConfirm;
    /// <summary>
    /// Seconds left on the warning panel. Awake loads it from property config entry 26, and
    /// WarningConfirm reloads it from entry 25.
    /// </summary>
    public static float warningTime;
    private UILabel warningText;

    /// <summary>
    /// While true, Update counts warningTime down and keeps the warning panel up. This class only
    /// ever clears it.
    /// </summary>
    public static bool CanWarningCount;

    /// <summary>
    /// Dark backing sprites that Update shows only while their label has text.
    /// </summary>
    private GameObject messageBlack;
    private GameObject messageGameOverBlack;
    private GameObject tipsBlack;

    private bool isGamePlayConnected;


    /// <summary>
    /// Caches widgets by child path. Transform.Find returns null for a missing path, so renaming
    /// any child in the prefab makes the following .gameObject or GetComponent call throw a
    /// NullReferenceException here.
    /// </summary>
    private void Awake()
    {
        control = transform.Find("control").gameObject;
        chat = transform.Find("chat").gameObject;
        playinfo = transform.Find("playinfo").gameObject;
        change = transform.Find("change").gameObject;
        firstPic = transform.Find("frozen/first").gameObject;
        secondPic = transform.Find("frozen/second").gameObject;
        thirdPic = transform.Find("frozen/third").gameObject;
        messageFirstWin = transform.Find("messageFirstWin").gameObject;
        // Stays hidden until a Promotion message shows it for five seconds.
        messageFirstWin.SetActive(false);

        // 游戏信息栏
        expValue = transform.Find("exp/expValue").GetComponent<UISprite>();
        blood = transform.Find("playerblood/blood").GetComponent<UISprite>();

        // The slider lives on energybg. Update writes ETCUIControl.EnergyValue times 0.01 into it,
        // so an energy value of 0 to 100 maps onto the slider's 0 to 1 range.
        uiThiefEnergy = transform.Find("thiefEnergy/energybg").gameObject;
        thiefEnergyValue = uiThiefEnergy.GetComponent<UISlider>();

        moneyNum = transform.Find("money/moneyNum").GetComponent<UILabel>();
        expNum = transform.Find("exp/expNum").GetComponent<UILabel>();
        message = transform.Find("message").GetComponent<UILabel>();
        messageGameOver = transform.Find("messageGameOver").GetComponent<UILabel>();

        UIEventListener.Get(control).onClick = OpenControl;
        UIEventListener.Get(chat).onClick = OpenChat;
        // Uses onPress rather than onClick, so OpenPlayerInfo gets both the press and the release
        // and the player list shows only while the button is held.
        UIEventListener.Get(playinfo).onPress = OpenPlayerInfo;
        UIEventListener.Get(change).onClick = ChangeShape;

        tips = transform.Find("tips").GetComponent<UILabel>();

        warningPanel = transform.Find("warningPanel").gameObject;
        warningConfirm = transform.Find("warningPanel/confirm").gameObject;
        warningText = transform.Find("warningPanel/confirm/text").GetComponent<UILabel>();

        // Initial countdown length for the warning panel, read once from property config entry 26.
        warningTime = GameSettings.DMMPropertyCfg.GetData(26).value;

        UIEventListener.Get(warningConfirm).onClick = WarningConfirm;

        attack = transform.Find("attack").gameObject;
        UIEventListener.Get(attack).onClick = Attack;
        // Spawned from an effect prefab with no parent and kept hidden. PlayBaoZou attaches it
        // under the "time" child when shown, and several message branches hide it again.
        baoZouTiShi = Instantiate(UIMgr.GetInstance().uiEffect.yxn_baozou_TiShi) as GameObject;
        baoZouTiShi.SetActive(false);
        help = transform.Find("help").gameObject;
        UIEventListener.Get(help).onClick = OpenGuide;

        changePrice = transform.Find("change/changeMoney").GetComponent<UILabel>();

        hint = transform.Find("hint").gameObject;
        prop = transform.Find("hint/prop3D").gameObject;
        // Hint panel stays hidden until a PropEffect message shows a prop model for the buff's
        // duration.
        hint.SetActive(false);

        // 玩家排名
        rank = transform.Find("rank").gameObject;
        // Rank-list label templates. They are hidden here and each rank row is a clone of them,
        // activated and positioned below the template.
        hideNameClone = transform.Find("Ranklist/hidelist/name").GetComponent<UILabel>();
        hideScoreClone = transform.Find("Ranklist/hidelist/second").GetComponent<UILabel>();
        seekNameClone = transform.Find("Ranklist/seeklist/name").GetComponent<UILabel>();
        seekScoreClone = transform.Find("Ranklist/seeklist/second").GetComponent<UILabel>();

        hideNameClone.gameObject.SetActive(false);
        hideScoreClone.gameObject.SetActive(false);
        seekNameClone.gameObject.SetActive(false);
        seekScoreClone.gameObject.SetActive(false);

        Ranklist = transform.Find("Ranklist").gameObject;

        GameObject share = transform.Find("ResultList/share").gameObject;
        share.SetActive(false);

        // Pieces of the end-of-round result panel. ShowResultList fills them, and resultHide and
        // resultSeek serve as row templates.
        resultTips = transform.Find("ResultList/tips").gameObject;
        resultTime = transform.Find("ResultList/tips/time").GetComponent<UILabel>();
        resultHide = transform.Find("ResultList/hide").gameObject;
        resultSeek = transform.Find("ResultList/seek").gameObject;
        resultCrown = transform.Find("ResultList/crown").gameObject;
        resultSelf = transform.Find("ResultList/self").gameObject;
        resultCharacter = transform.Find("ResultList/character").gameObject;
        resultBest = transform.Find("ResultList/best").gameObject;
        resultTitle = transform.Find("ResultList/title").gameObject;
        resultBack = transform.Find("ResultList/back").gameObject;
        resultPanel = transform.Find("ResultList").gameObject;
        resultPanel.SetActive(false);

        // Both timer displays start hidden, and Update only counts down while they are active.
        frozenTime = transform.Find("frozenTime").gameObject;
        frozenTime.SetActive(false);

        invincibleTime = transform.Find("invincibleTime").gameObject;
        tips2 = transform.Find("invincibleTime/tips1").GetComponent<UILabel>();
        invincibleTime.SetActive(false);

        UIEventListener.Get(resultBack).onClick = BackToMain;

        UIEventListener.Get(rank).onClick = OpenRanklist;

        // Shape-change button stays hidden until role allocation names this player a Hider.
        change.SetActive(false);

        lefttime = transform.Find("top/lefttime").GetComponent<UILabel>();
        hiderNum = transform.Find("top/hiderNum").GetComponent<UILabel>();
        seekerNum = transform.Find("top/seekNum").GetComponent<UILabel>();

        messageBlack = transform.Find("message/black").gameObject;
        messageGameOverBlack = transform.Find("messageGameOver/black").gameObject;
        tipsBlack = transform.Find("tips/black").gameObject;

    }

    private void Start()
    {
        // Fills gold and level once before any event arrives. The handlers subscribed below keep
        // the HUD current after that.
        ShowGameUI();

        // Every subscription here has a matching removal in Destroy. A handler added here without
        // one leaves User.Local holding a reference to this component after it is destroyed.
        User.Local.TimeChanged += ShowTimeLeft;
        User.Local.FirstPlayChanged += FirstShowGameInfo;
        User.Local.UserInfoChanged += ShowGameInfo;
        User.Local.GameOverChanged += ShowGameOver;
        User.Local.IceGameOverChanged += ShowResultList;
        User.Local.MessageChanged += ShowMessage;
        User.Local.HiderChanged += ShowHiderNum;
        User.Local.SeekerChanged += ShowSeekerNum;

        User.Local.ActionPing += OnPingSuccess;
        User.Local.RankHideChanged += RefreshRankHide;
        User.Local.RankSeekChanged += RefreshRankSeek;
        User.Local.ChangeLanguage += ChangeHiderNumLanguage;
        User.Local.RefreshCoin += RefreshCoin;

        User.Local.PlayBoom += BoomAudio;

        // A login response sends the player back to the main panel through ShowUI.
        MessageManager.Instance.Action_MSG_C2S_Login += ShowUI;
        // A dropped gameplay connection starts the reconnect flow in GamePlayDisableConnect.
        MonoSingleton<MessageProcesser_GamePlay>.Instance.ActionOnDisableConnect += GamePlayDisableConnect;
    }

    private void Update()
    {
        // Each dark backing is shown only while its label holds text, so clearing a label hides
        // its backing on the next frame.
        messageBlack.SetActive(!message.text.Equals(string.Empty));
        messageGameOverBlack.SetActive(!messageGameOver.text.Equals(string.Empty));
        tipsBlack.SetActive(!tips.text.Equals(string.Empty));

        if (CanWarningCount)
        {
            warningTime -= Time.deltaTime;
            warningPanel.SetActive(true);
            GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
            // Shows only the integer part by cutting the float's text at '.', for example 7.63
            // becomes "7" and 0.4 becomes "0".
            warningText.text = warningTime.ToString().Split('.')[0];
            // At zero the round is left the same way as BackToMain. Setting warningTime to 0 and
            // clearing CanWarningCount first makes this block run once only.
            if (warningTime <= 0)
            {
                warningTime = 0;
                CanWarningCount = false;
                // Goes through UIMgr's uiGame reference rather than this instance for the panel
                // and rank list.
                if (UIMgr.GetInstance().uiGame.resultPanel.activeSelf)
                {
                    UIMgr.GetInstance().uiGame.resultPanel.SetActive(false);
                }
                User.Local.ActiveLeaveRoom(null);
                MonoSingleton<MessageProcesser_GamePlay>.Instance.isGameOver = true;
                StartCoroutine(MessageManager.Instance.LoginConnectAndLoginAgain());
                UIMgr.GetInstance().uiGame.ClearRanklist();
                UIMgr.GetInstance().uiLoading.ShowLoading();
                if (GameCtrlManager.Instance != null)
                {
                    GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
                    GameCtrlManager.Instance.ResetAllGameState();
                }
                GameCtrlManager.gameState = GameCtrlManager.GameState.GameOver;

                if (AudioManger.Instance != null)
                {
                    // Sets GL.mapID to 11001 before choosing the background music. BackToMain does
                    // not set it.
                    GL.mapID = 11001;
                    AudioManger.Instance.PlayBackAudio(AudioCfg.BackMusic.RandomBG(), true);
                }
                if (AudioManger.Instance != null)
                {
                    AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton, false, false, 1f, false);
                }
                if (AudioManger.Instance != null)
                {
                    // Restores normal playback speed when the countdown forces the room exit.
                    AudioManger.Instance.SetPlaySpeed(1f);
                }
                UIGame.uiThiefEnergy.transform.parent.gameObject.SetActive(false);
                warningPanel.SetActive(false);
            }
        }

        // The round timer ticks every frame, whether or not a countdown is running.
        ShowCenterTimeLeft();

        if (resultPanel.activeSelf)
        {
            // The result-panel hint appears only in the last ten whole seconds. For example,
            // timeleft 10.9 still hides it and 9.7 shows "9".
            if ((int)timeleft > 10)
            {
                resultTips.SetActive(false);
            }
            else
            {
                resultTips.SetActive(true);
                resultTime.text = string.Empty + (int)timeleft;
            }
        }

        if (frozenTime.activeSelf)
        {
            // Player death hides this display without zeroing frozenTimeLeft. Only the timeout
            // path clamps it to 0.
            frozenTimeLeft -= Time.deltaTime;
            if (frozenTimeLeft <= 0)
            {
                frozenTimeLeft = 0f;
                tips.text = string.Empty;
                frozenTime.SetActive(false);
            }
            if (GameCtrlManager.Instance.playerIsDeath)
            {
                tips.text = string.Empty;
                frozenTime.SetActive(false);
            }
            // The label is written even on the frame the display was hidden, showing the truncated
            // value, for example 12.8 shows "12".
            frozenTime.transform.Find("timeLeft").GetComponent<UILabel>().text = string.Empty + (int)frozenTimeLeft;
        }

        if (invincibleTime.activeSelf)
        {
            // Unlike the frozen timer, this one ignores player death and only ends when its time
            // runs out.
            invincibleTimeLeft -= Time.deltaTime;
            if (invincibleTimeLeft <= 0)
            {
                tips.text = string.Empty;
                invincibleTimeLeft = 0f;
                invincibleTime.SetActive(false);
            }
            invincibleTime.transform.Find("timeLeft").GetComponent<UILabel>().text = string.Empty + (int)invincibleTimeLeft;
        }


        // Heartbeat every 2000 ms of game time. The current millisecond stamp goes out with the
        // ping and comes back in OnPingSuccess. The last measured round trip in mPing is sent
        // along too.
        iNow = (int)(Time.time * 1000);
        if (iNow > LastSendHeartbeatTime + 2000)
        {
            LastSendHeartbeatTime = (int)(Time.time * 1000);
            // In the tutorial the timestamp still advances but no ping is sent, so pings resume on
            // the next two-second boundary after the tutorial ends.
            if (!TutorialManager.IsTutorial)
            {
                User.Local.Ping((int)(Time.time * 1000), mPing, null);
            }
        }

        // Shows the energy icon only when energy is non-zero, then mirrors the energy value onto
        // the slider.
        ShowEnergy();
        thiefEnergyValue.value = ETCUIControl.EnergyValue * 0.01f;
    }
    private int iNow;
    /// <summary>
    /// Last round-trip time in milliseconds, set by OnPingSuccess and reported with the next Ping.
    /// </summary>
    private int mPing = 0;
    private int LastCommunicationTime;
    /// <summary>
    /// Starts at 0, so the first ping goes out once Time.time passes two seconds.
    /// </summary>
    private int LastSendHeartbeatTime;
    /// <summary>
    /// Whole second for which the last-ten-seconds pulse last played.
    /// </summary>
    private int lastNum;
    /// <summary>
    /// Calls the parameterless Destroy below. The Destroy(x) calls elsewhere in the class take an
    /// argument and so resolve to UnityEngine.Object.Destroy instead.
    /// </summary>
    private void OnDestroy()
    {
        Destroy();
    }
    /// <summary>
    /// Removes exactly the handlers Start added. Keep the two lists identical.
    /// </summary>
    private void Destroy()
    {
        User.Local.TimeChanged -= ShowTimeLeft;
        User.Local.FirstPlayChanged -= FirstShowGameInfo;
        User.Local.UserInfoChanged -= ShowGameInfo;
        User.Local.GameOverChanged -= ShowGameOver;
        User.Local.IceGameOverChanged -= ShowResultList;
        User.Local.MessageChanged -= ShowMessage;
        User.Local.HiderChanged -= ShowHiderNum;
        User.Local.SeekerChanged -= ShowSeekerNum;
        User.Local.ActionPing -= OnPingSuccess;
        User.Local.RankHideChanged -= RefreshRankHide;
        User.Local.RankSeekChanged -= RefreshRankSeek;
        User.Local.ChangeLanguage -= ChangeHiderNumLanguage;
        User.Local.RefreshCoin -= RefreshCoin;
        User.Local.PlayBoom -= BoomAudio;
        MessageManager.Instance.Action_MSG_C2S_Login -= ShowUI;
        MonoSingleton<MessageProcesser_GamePlay>.Instance.ActionOnDisableConnect -= GamePlayDisableConnect;
    }

    /// <summary>
    /// Handler for the login response. It closes the matchmaking and gameplay sockets, shows the
    /// main panel, hides the game and chat panels, and then deactivates this HUD object.
    /// </summary>
    public void ShowUI()
    {
        if (MonoSingleton<MMOGameNetwork.MMOGameSocketManager>.Instance.MatchMaking.IsConnected() || MonoSingleton<MMOGameNetwork.MMOGameSocketManager>.Instance.MatchMaking != null)
        {
            MonoSingleton<MMOGameNetwork.MMOGameSocketManager>.Instance.MatchMaking.CloseNetwork(true);
        }

        if (MonoSingleton<MMOGameNetwork.MMOGameSocketManager>.Instance.GamePlay.IsConnected() | MonoSingleton<MMOGameNetwork.MMOGameSocketManager>.Instance.GamePlay != null)
        {
            MonoSingleton<MMOGameNetwork.MMOGameSocketManager>.Instance.GamePlay.CloseNetwork(true);
        }
        UIMgr.GetInstance().uiMain.ShowUI();
        UIMgr.GetInstance().GamePanel.SetActive(false);
        UIMgr.GetInstance().ChatPanel.SetActive(false);
        UIMgr.GetInstance().MainPanel.SetActive(true);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// After the delay, if GL.isGameReconnect is still set, the reconnect panel is swapped for the
    /// disconnect prompt via UIMgr.ShowDiscon.
    /// </summary>
    public IEnumerator ShowConnect(float time)
    {
        yield return new WaitForSeconds(time);
        if (GL.isGameReconnect)
        {
            UIMgr.GetInstance().ReconnectPanel.SetActive(false);
            UIMgr.GetInstance().ShowDiscon();
        }
    }

    /// <summary>
    /// Reconnect entry point. Nothing happens when GL.isGoback is set. Otherwise it marks a
    /// reconnect in progress, arms a 20-second timeout through ShowConnect, and closes the gameplay
    /// socket. It then shows the reconnect panel, calls SetMaskUGUI(true), and starts
    /// GamePlayConnect.
    /// </summary>
    public void GamePlayDisableConnect()
    {
        if (GL.isGoback)
            return;
        GL.isGameReconnect = true;
        StartCoroutine(ShowConnect(20f));
        if (MonoSingleton<MMOGameNetwork.MMOGameSocketManager>.Instance.GamePlay.IsConnected() || MonoSingleton<MMOGameNetwork.MMOGameSocketManager>.Instance.GamePlay != null)
        {
            MonoSingleton<MMOGameNetwork.MMOGameSocketManager>.Instance.GamePlay.CloseNetwork(true);
        }
        UIMgr.GetInstance().ReconnectPanel.SetActive(true);
        if (GameCtrlManager.Instance != null)
        {
            GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
        }
        StartCoroutine(GamePlayConnect());
    }

    /// <summary>
    /// Waits half a second, opens the gameplay connection, and polls once per frame until
    /// isConnecting clears. After another half second it asks the server to resume this player in
    /// URLConfig.roomID, with ConnectSuccess as the callback.
    /// </summary>
    IEnumerator GamePlayConnect()
    {
        yield return new WaitForSeconds(0.5f);
        MonoSingleton<MessageProcesser_GamePlay>.Instance.Connect();
        while (MonoSingleton<MessageProcesser_GamePlay>.Instance.isConnecting)
        {
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(0.5f);
        User.Local.BreakReconnection(User.Local.PrimaryKey, URLConfig.roomID, ConnectSuccess);
    }

    /// <summary>
    /// Callback for a successful BreakReconnection. It hides the reconnect panel and calls
    /// SetMaskUGUI(false). The 20-second ShowConnect timer is not stopped here.
    /// </summary>
    public void ConnectSuccess()
    {
        UIMgr.GetInstance().ReconnectPanel.SetActive(false);
        if (GameCtrlManager.Instance != null)
        {
            GameCtrlManager.Instance.ETCControl.SetMaskUGUI(false);
        }
    }

    /// <summary>
    /// The ping argument is ignored. Round trip is now minus the echoed send time, for example a
    /// ping sent at 5000 ms and answered at 5120 ms gives 120.
    /// </summary>
    public void OnPingSuccess(int clientTime, int ping)
    {
        mPing = (int)(Time.time * 1000) - clientTime;
    }

    /// <summary>
    /// Rebuilds the hider index list from User.Local.AllUsers on every call and returns its size.
    /// An empty AllUsers gives 0.
    /// </summary>
    public int GetHiderNum()
    {
        hider.Clear();
        for (int i = 0; i < User.Local.AllUsers.Count; i++)
        {
            if (User.Local.AllUsers[i].role.roleType == (int)global::RoleType.Hider)
            {
                hider.Add(i);
            }
        }
        return hider.Count;
    }

    /// <summary>
    /// Same scan as GetHiderNum, counting entries whose roleType is Seeker.
    /// </summary>
    public int GetSeekerNum()
    {
        seeker.Clear();
        for (int i = 0; i < User.Local.AllUsers.Count; i++)
        {
            if (User.Local.AllUsers[i].role.roleType == (int)global::RoleType.Seeker)
            {
                seeker.Add(i);
            }
        }
        return seeker.Count;
    }

    /// <summary>
    /// Gold is shown only when PbCurrency exists. The level label and exp bar are set only when the
    /// level config has an entry. The bar fill is exploit divided by the level's exp, for example
    /// 30 of 120 gives 0.25.
    /// </summary>
    public void ShowGameUI()
    {
        if (User.Local.PbCurrency != null)
        {
            moneyNum.text = string.Empty + User.Local.PbCurrency.gold;
        }
        if (GameSettings.DMMLvCfg.GetData(User.Local.UserLevel.levelId) != null)
        {
            expNum.text = string.Empty + GameSettings.DMMLvCfg.GetData(User.Local.UserLevel.levelId).lv;
            expValue.fillAmount = (float)User.Local.UserLevel.exploit / (float)GameSettings.DMMLvCfg.GetData(User.Local.UserLevel.levelId).exp;
        }
    }

    /// <summary>
    /// Destroys the previous icons and builds playerBlood fresh clones of the blood template, which
    /// is forced to 5 in the tutorial. The template is hidden only inside the loop, so with zero
    /// icons its visibility is left as it was.
    /// </summary>
    public void ShowBlood()
    {
        if (playblood.Count != 0)
        {
            for (int i = 0; i < playblood.Count; i++)
            {
                Destroy(playblood[i]);
            }
        }
        playblood.Clear();

        if (TutorialManager.IsTutorial)
        {
            playerBlood = 5;
        }
        for (int i = 0; i < playerBlood; i++)
        {

            blood.gameObject.SetActive(false);
            GameObject go = Instantiate(blood.gameObject as GameObject);
            go.transform.parent = blood.transform.parent;
            // Icons step 32 units to the right, so with five icons the last sits at template x
            // plus 128.
            go.transform.localPosition = new Vector3(blood.transform.localPosition.x + 32 * i, blood.transform.localPosition.y, blood.transform.localPosition.z);
            go.transform.localScale = blood.transform.localScale;
            go.SetActive(true);
            playblood.Add(go);
        }
    }

    /// <summary>
    /// Toggles the "energy" sibling of the energy group by whether ETCUIControl.EnergyValue is
    /// zero. It runs from Update, so the Find lookup happens every frame.
    /// </summary>
    public void ShowEnergy()
    {
        if (ETCUIControl.EnergyValue == 0)
        {
            uiThiefEnergy.transform.parent.transform.Find("energy").gameObject.SetActive(false);
        }
        else
        {
            uiThiefEnergy.transform.parent.transform.Find("energy").gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Opens the control panel, initializes it, calls SetMaskUGUI(true) when a game controller
    /// exists, and plays the button sound.
    /// </summary>
    public void OpenControl(GameObject go)
    {
        NGUITools.SetActive(UIMgr.GetInstance().ControlPanel, true);
        UIMgr.GetInstance().uiControl.Init();
        if (GameCtrlManager.Instance != null)
        {
            GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
        }
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton, false, false, 1f, false);
        }
    }

    /// <summary>
    /// Toggles the chat panel. Opening plays the slide forward and registers HideBigUI as the sole
    /// finish callback, so it fires once the panel has moved. Closing calls ShowBigUI first and
    /// clears that callback before reversing, so HideBigUI does not fire at the end of the reverse
    /// slide.
    /// </summary>
    public void OpenChat(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton, false, false, 1f, false);
        }
        if (isOpenChat)
        {
            UIMgr.GetInstance().ChatPanel.GetComponent<TweenPosition>().PlayForward();
            UIMgr.GetInstance().ChatPanel.GetComponent<TweenPosition>().onFinished.Clear();
            EventDelegate.Add(UIMgr.GetInstance().ChatPanel.GetComponent<TweenPosition>().onFinished, UIMgr.GetInstance().uiChat.HideBigUI);
            chat.GetComponent<TweenRotation>().PlayForward();
            isOpenChat = false;
        }
        else
        {
            UIMgr.GetInstance().uiChat.ShowBigUI();
            UIMgr.GetInstance().ChatPanel.GetComponent<TweenPosition>().onFinished.Clear();
            UIMgr.GetInstance().ChatPanel.GetComponent<TweenPosition>().PlayReverse();
            chat.GetComponent<TweenRotation>().PlayReverse();
            isOpenChat = true;
        }
    }

    /// <summary>
    /// Changing shape needs at least 5 gold, the same price FirstShowGameInfo writes into
    /// changePrice. With less, toast "05001" is shown and nothing is sent. The click analytics
    /// event is logged before the gold check. The success event is logged right after the request,
    /// without waiting for its result.
    /// </summary>
    public void ChangeShape(GameObject go)//变身
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton, false, false, 1f, false);
        }
        if (GL.isUseTD)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("点击变身", 1);
            TalkingDataGA.OnEvent("战斗界面", dic);
        }
        if (User.Local.PbCurrency.gold < 5)
        {
            Helper.ToastShow("05001", true);
            return;
        }

        User.Local.ChangeCosPlay(null);
        if (GL.isUseTD)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("成功变身", 1);
            TalkingDataGA.OnEvent("战斗界面", dic);
        }
    }

    /// <summary>
    /// Press handler. It sets the button's normal sprite by GL.Language, with 1 picking one name
    /// and any other value "vs". The info panel is shown and filled while pressed and hidden on
    /// release. The click sound plays on both edges.
    /// </summary>
    public void OpenPlayerInfo(GameObject go, bool ispress)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton, false, false, 1f, false);
        }
        if (GL.Language == 1)
        {
            go.GetComponent<UIButton>().normalSprite = "玩家列表入口";
        }
        else
        {
            go.GetComponent<UIButton>().normalSprite = "vs";
        }
        if (ispress)
        {
            NGUITools.SetActive(UIMgr.GetInstance().InfoPanel, true);
            UIMgr.GetInstance().uiInfo.ShowPlayerInfo();
        }
        else
        {
            NGUITools.SetActive(UIMgr.GetInstance().InfoPanel, false);
        }
    }

    /// <summary>
    /// Toggles the rank list. Forward slides and rotates the rank button open, and reverse undoes
    /// both. isOpenRank records which way the next click goes.
    /// </summary>
    public void OpenRanklist(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton, false, false, 1f, false);
        }
        if (isOpenRank)
        {
            Ranklist.GetComponent<TweenPosition>().PlayForward();
            rank.GetComponent<TweenRotation>().PlayForward();
            isOpenRank = false;
        }
        else
        {
            Ranklist.GetComponent<TweenPosition>().PlayReverse();
            rank.GetComponent<TweenRotation>().PlayReverse();
            isOpenRank = true;
        }
    }

    /// <summary>
    /// Adds one second so truncation shows the server value first, for example 60 becomes 61.0 and
    /// the first frame displays "60". RefreshCoin is scheduled 0.1 s later by its name string, so
    /// renaming that method silently stops the call.
    /// </summary>
    public void ShowTimeLeft(int time)
    {
        timeleft = time + 1;
        isCountDown = true;
        this.Invoke("RefreshCoin", 0.1f);
    }

    /// <summary>
    /// Handler for user info changes. It refreshes gold, level and exp, and reports the level to
    /// TalkingDataGA when enabled. If this player shows health icons, it then rebuilds them and
    /// plays the health effect. Pending gold and level-up effects run last.
    /// </summary>
    public void ShowGameInfo()
    {
        if (User.Local.PbCurrency != null)
        {
            moneyNum.text = string.Empty + User.Local.PbCurrency.gold;
        }
        if (GameSettings.DMMLvCfg.GetData(User.Local.UserLevel.levelId) != null)
        {
            expNum.text = string.Empty + GameSettings.DMMLvCfg.GetData(User.Local.UserLevel.levelId).lv;
            expValue.fillAmount = (float)User.Local.UserLevel.exploit / (float)GameSettings.DMMLvCfg.GetData(User.Local.UserLevel.levelId).exp;
            if (GL.isUseTD)
            {
                TDGAAccount account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
                account.SetLevel(GameSettings.DMMLvCfg.GetData(User.Local.UserLevel.levelId).lv);
            }
        }
        // Zero means no health icons are shown, for example a hider or spectator, so no icons are
        // rebuilt.
        if (playerBlood != 0)
        {
            ChangeBlood();
            // Health kept or gained puts the effect on the last remaining icon, for example 3 to 4
            // uses index 3. A loss uses index GL.playerBlood, for example 4 to 3 uses index 3.
            if (oldPlayerBlood <= GL.playerBlood)
            {
                // Any exception from the lookup or effect call, such as an index outside
                // playblood, is swallowed and the coroutine still runs.
                try
                {
                    UIMgr.GetInstance().uiEffect.CloneJiaXue(playblood[GL.playerBlood - 1]);
                }
                catch (Exception)
                {
                }
                StartCoroutine(ShowEffectBlood(0.5f));
            }
            else
            {
                try
                {
                    UIMgr.GetInstance().uiEffect.CloneJiaXue(playblood[GL.playerBlood]);
                }
                catch (Exception)
                {
                }
                StartCoroutine(ShowEffectBlood(0.5f));
            }
            // Updated now, so ShowEffectBlood, which reads the field half a second later, sees the
            // new count, not the previous one.
            oldPlayerBlood = GL.playerBlood;
        }
        PlayEffect();
    }

    /// <summary>
    /// Consumes one-shot flags: the gold effect, then the level-up effect. An extra reward effect
    /// plays when GL.level differs from the current levelId. Each flag is cleared once its effect
    /// is spawned.
    /// </summary>
    private void PlayEffect()
    {
        if (GL.isPlayGold)
        {
            UIMgr.GetInstance().uiEffect.CloneJinBi();
            GL.isPlayGold = false;
        }
        if (GL.isPlayLevel)
        {
            UIMgr.GetInstance().uiEffect.CloneShengJi();
            if (GL.level != User.Local.UserLevel.levelId)
            {
                UIMgr.GetInstance().uiEffect.CloneShengJiJiangLi();
            }
            GL.isPlayLevel = false;
        }
    }

    /// <summary>
    /// After the delay, hides the first oldPlayerBlood icons and then shows the first
    /// GL.playerBlood icons. It indexes playblood directly, so the list must hold at least that
    /// many entries by then.
    /// </summary>
    private IEnumerator ShowEffectBlood(float time)
    {
        yield return new WaitForSeconds(time);
        if (playblood.Count > 0)
        {
            for (int i = 0; i < oldPlayerBlood; i++)
            {
                playblood[i].SetActive(false);
            }
            for (int i = 0; i < GL.playerBlood; i++)
            {
                playblood[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Same rebuild as ShowBlood, but the count comes from GL.playerBlood and there is no tutorial
    /// override.
    /// </summary>
    private void ChangeBlood()
    {
        if (playblood.Count != 0)
        {
            for (int i = 0; i < playblood.Count; i++)
            {
                Destroy(playblood[i]);
            }
        }
        playblood.Clear();

        for (int i = 0; i < GL.playerBlood; i++)
        {
            blood.gameObject.SetActive(false);
            GameObject go = Instantiate(blood.gameObject as GameObject);
            go.transform.parent = blood.transform.parent;
            go.transform.localPosition = new Vector3(blood.transform.localPosition.x + 32 * i, blood.transform.localPosition.y, blood.transform.localPosition.z);
            go.transform.localScale = blood.transform.localScale;
            go.SetActive(true);
            playblood.Add(go);
        }
    }

    /// <summary>
    /// First HUD fill of a round. It clears messages, shows gold and level, and sets up by
    /// RoleType(). Only a Hider gets the energy bar and zero health icons. Every other role,
    /// including Default or an unknown value, gets five icons and no energy bar. Background music
    /// starts only for Hider and Seeker.
    /// </summary>
    public void FirstShowGameInfo()
    {
        InitMessage();
        if (User.Local.PbCurrency != null)
        {
            moneyNum.text = string.Empty + User.Local.PbCurrency.gold;
        }
        if (GameSettings.DMMLvCfg.GetData(User.Local.UserLevel.levelId) != null)
        {
            expNum.text = string.Empty + GameSettings.DMMLvCfg.GetData(User.Local.UserLevel.levelId).lv;
            expValue.fillAmount = (float)User.Local.UserLevel.exploit / (float)GameSettings.DMMLvCfg.GetData(User.Local.UserLevel.levelId).exp;
        }
        if (User.Local.PbCurrency != null)
        {
            moneyNum.text = string.Empty + User.Local.PbCurrency.gold;
        }
        if (RoleType() == (int)global::RoleType.Default)
        {
            uiThiefEnergy.transform.parent.gameObject.SetActive(false);
            playerBlood = 5;
        }
        else if (RoleType() == (int)global::RoleType.Hider)
        {
            uiThiefEnergy.transform.parent.gameObject.SetActive(true);
            playerBlood = 0;
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayBackAudio(AudioCfg.BackMusic.RandomBG(), true);
            }
        }
        else if (RoleType() == (int)global::RoleType.Seeker)
        {
            uiThiefEnergy.transform.parent.gameObject.SetActive(false);
            playerBlood = 5;
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayBackAudio(AudioCfg.BackMusic.RandomBG(), true);
            }
        }
        else
        {
            uiThiefEnergy.transform.parent.gameObject.SetActive(false);
            playerBlood = 5;
        }
        // Syncing oldPlayerBlood here means the next ShowGameInfo compares against this starting
        // count.
        oldPlayerBlood = playerBlood;
        ShowBlood();

        // Display price that matches the 5-gold check in ChangeShape.
        changePrice.text = string.Empty + 5;
    }

    /// <summary>
    /// Round-end handler. GL.whichWin picks the game-over text key, "03015" when true and "03016"
    /// when false. It also picks the sound: when true, a Seeker hears victory and a Hider defeat,
    /// and false reverses that. The sound uses GameCtrlManager.Instance.playerRoleType, not
    /// RoleType(). Tips and team counts are cleared, and the messages clear five seconds later
    /// through ShowOver.
    /// </summary>
    public void ShowGameOver()
    {
        uiThiefEnergy.transform.parent.gameObject.SetActive(false);
        if (GL.whichWin)
        {
            messageGameOver.GetComponent<UILocalize>().key = "03015";
            messageGameOver.GetComponent<UILocalize>().OnLocalize();
            if (GL.isUseTD)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("场景----" + GL.GetMapName(GL.mapID) + "  搜搜队胜利", 1);
                TalkingDataGA.OnEvent("场景----" + GL.GetMapName(GL.mapID) + "  搜搜队胜利", dic);
            }
            if (AudioManger.Instance != null)
            {
                if (GameCtrlManager.Instance.playerRoleType == (int)global::RoleType.Seeker)
                {
                    AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.victory, false, false, 1f, true);
                }
                if (GameCtrlManager.Instance.playerRoleType == (int)global::RoleType.Hider)
                {
                    AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.defeat, false, false, 1f, true);
                }
            }
        }
        else
        {
            messageGameOver.GetComponent<UILocalize>().key = "03016";
            messageGameOver.GetComponent<UILocalize>().OnLocalize();
            if (GL.isUseTD)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("场景----" + GL.GetMapName(GL.mapID) + "  躲躲队胜利", 1);
                TalkingDataGA.OnEvent("场景----" + GL.GetMapName(GL.mapID) + "  躲躲队胜利", dic);
            }
            if (AudioManger.Instance != null)
            {
                if (GameCtrlManager.Instance.playerRoleType == (int)global::RoleType.Hider)
                {
                    AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.victory, false, false, 1f, true);
                }
                if (GameCtrlManager.Instance.playerRoleType == (int)global::RoleType.Seeker)
                {
                    AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.defeat, false, false, 1f, true);
                }
            }
        }
        tips.text = string.Empty;
        hiderNum.text = string.Empty;
        seekerNum.text = string.Empty;
        // ShowOver clears message, messageGameOver and their localize keys after five seconds.
        StartCoroutine(ShowOver(5f));
        if (GL.isFirstLogin)
        {
            if (GL.isUseTD)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("游戏结束-新", 1);
                TalkingDataGA.OnEvent("游戏结束-新", dic);
            }
        }
        else
        {
            if (GL.isUseTD)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("游戏结束-老", 1);
                TalkingDataGA.OnEvent("游戏结束-老", dic);
            }
        }
    }

    /// <summary>
    /// 0 hides all three pictures, and 1 to 3 show only that one. Any other value leaves the
    /// pictures as they were.
    /// </summary>
    public void ShowFrozenState(int num)
    {
        switch (num)
        {
            case 0:
                firstPic.SetActive(false);
                secondPic.SetActive(false);
                thirdPic.SetActive(false);
                break;
            case 1:
                firstPic.SetActive(true);
                secondPic.SetActive(false);
                thirdPic.SetActive(false);
                break;
            case 2:
                firstPic.SetActive(false);
                secondPic.SetActive(true);
                thirdPic.SetActive(false);
                break;
            case 3:
                firstPic.SetActive(false);
                secondPic.SetActive(false);
                thirdPic.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// After the delay, clears the tips label and hides the over panel.
    /// </summary>
    private IEnumerator ShowTips(float time)
    {
        yield return new WaitForSeconds(time);
        tips.text = string.Empty;
        UIMgr.GetInstance().OverPanel.SetActive(false);
    }

    private IEnumerator ShowProp(float time)
    {
        yield return new WaitForSeconds(time);
        hint.SetActive(false);
    }

    /// <summary>
    /// Clears both message labels and their localize keys after the delay, hides the first-win
    /// banner, and closes the over panel if open. Started coroutines are never cancelled, so an
    /// earlier one still clears the labels at its own deadline, even over a newer message.
    /// </summary>
    private IEnumerator ShowText(float time)
    {
        yield return new WaitForSeconds(time);
        message.text = string.Empty;
        messageGameOver.text = string.Empty;
        message.GetComponent<UILocalize>().key = null;
        messageGameOver.GetComponent<UILocalize>().key = null;
        messageFirstWin.SetActive(false);
        if (UIMgr.GetInstance().OverPanel.activeSelf)
        {
            UIMgr.GetInstance().OverPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Same clearing as ShowText, but it leaves the over panel alone.
    /// </summary>
    private IEnumerator ShowOver(float time)
    {
        yield return new WaitForSeconds(time);
        message.text = string.Empty;
        messageGameOver.text = string.Empty;
        message.GetComponent<UILocalize>().key = null;
        messageGameOver.GetComponent<UILocalize>().key = null;
        messageFirstWin.SetActive(false);
    }

    /// <summary>
    /// In Freezing mode the hider column header shows the frozen variant, in every other mode the
    /// plain one. InitMessage repeats this choice.
    /// </summary>
    private void ShowRankListText()
    {
        if (GameCtrlManager.gameMode == GameMode.Freezing)
        {
            Ranklist.transform.Find("hideinfo/frozenText").gameObject.SetActive(true);
            Ranklist.transform.Find("hideinfo/text").gameObject.SetActive(false);
        }
        else
        {
            Ranklist.transform.Find("hideinfo/frozenText").gameObject.SetActive(false);
            Ranklist.transform.Find("hideinfo/text").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Clears the message and tips localize keys before emptying the text, and blanks both team
    /// counts. It then picks the rank header for the current game mode.
    /// </summary>
    public void InitMessage()
    {
        message.GetComponent<UILocalize>().key = null;
        tips.GetComponent<UILocalize>().key = null;
        message.text = string.Empty;
        hiderNum.text = string.Empty;
        seekerNum.text = string.Empty;
        tips.text = string.Empty;
        if (GameCtrlManager.gameMode == GameMode.Freezing)
        {
            Ranklist.transform.Find("hideinfo/frozenText").gameObject.SetActive(true);
            Ranklist.transform.Find("hideinfo/text").gameObject.SetActive(false);
        }
        else
        {
            Ranklist.transform.Find("hideinfo/frozenText").gameObject.SetActive(false);
            Ranklist.transform.Find("hideinfo/text").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Dispatches on GL.message. Most branches set a localized message and clear it after five
    /// seconds through ShowText. Only the Withdrawn and Promotion branches reset GL.message to 0.
    /// Every call ends by closing the info panel.
    /// </summary>
    public void ShowMessage()
    {
        float time = 5f;
        // Spectator entry resets the HUD: timers off, counts and tips blank, shape and baoZouTiShi
        // hidden, chat reset, health zeroed and icons destroyed. No ShowText is started, so the
        // message stays until something else clears it.
        if (GL.message == (int)EnumMessageCode.WatchMode)
        {
            message.GetComponent<UILocalize>().key = "03005";
            message.gameObject.GetComponent<UILocalize>().OnLocalize();
            if (frozenTime.activeSelf)
            {
                frozenTime.SetActive(false);
            }
            if (invincibleTime.activeSelf)
            {
                invincibleTime.SetActive(false);
            }
            hiderNum.text = string.Empty;
            seekerNum.text = string.Empty;
            tips.text = string.Empty;
            change.SetActive(false);
            baoZouTiShi.SetActive(false);
            UIMgr.GetInstance().uiChat.InitChat();
            oldPlayerBlood = playerBlood = 0;
            ShowBlood();
            ShowRankListText();
            if (UIMgr.GetInstance().OverPanel.activeSelf)
            {
                UIMgr.GetInstance().OverPanel.SetActive(false);
            }
            if (GL.isFirstLogin)
            {
                if (GL.isUseTD)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("观战模式-新", 1);
                    TalkingDataGA.OnEvent("观战模式-新", dic);
                }
            }
            else
            {
                if (GL.isUseTD)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("观战模式-老", 1);
                    TalkingDataGA.OnEvent("观战模式-老", dic);
                }
            }
        }
        else if (GL.message == (int)EnumMessageCode.RushMode)
        {
            message.GetComponent<UILocalize>().key = "03006";
            message.gameObject.GetComponent<UILocalize>().OnLocalize();
            if (frozenTime.activeSelf)
            {
                frozenTime.SetActive(false);
            }
            if (invincibleTime.activeSelf)
            {
                invincibleTime.SetActive(false);
            }
            hiderNum.text = string.Empty;
            seekerNum.text = string.Empty;
            tips.text = string.Empty;
            change.SetActive(false);
            baoZouTiShi.SetActive(false);
            UIMgr.GetInstance().uiChat.InitChat();
            ShowRankListText();
            oldPlayerBlood = playerBlood = 0;
            ShowBlood();
            if (UIMgr.GetInstance().OverPanel.activeSelf)
            {
                UIMgr.GetInstance().OverPanel.SetActive(false);
            }
            if (GL.isFirstLogin)
            {
                if (GL.isUseTD)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("开始游戏-新", 1);
                    TalkingDataGA.OnEvent("开始游戏-新", dic);
                }
            }
            else
            {
                if (GL.isUseTD)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("开始游戏-老", 1);
                    TalkingDataGA.OnEvent("开始游戏-老", dic);
                }
            }
        }
        else if (GL.message == (int)EnumMessageCode.AllocationType)
        {
            // Role allocation. Message and tips keys depend on mode and role, with only Normal and
            // Freezing handled. Only a Hider gets the shape-change button. ShowText later clears
            // the message but not the tips, which stay until GameStart blanks them.
            if (resultPanel.activeSelf)
            {
                resultPanel.SetActive(false);
            }
            if (frozenTime.activeSelf)
            {
                frozenTime.SetActive(false);
            }
            if (GameCtrlManager.gameMode == GameMode.Normal)
            {
                if (RoleType() == (int)global::RoleType.Hider)
                {
                    message.gameObject.GetComponent<UILocalize>().key = "03007";
                    message.gameObject.GetComponent<UILocalize>().OnLocalize();

                    tips.gameObject.GetComponent<UILocalize>().key = "03008";
                    tips.gameObject.GetComponent<UILocalize>().OnLocalize();
                    // Runs after OnLocalize has filled the tip, so the blank text wins while
                    // isInvincible is set.
                    if (isInvincible)
                    {
                        tips.text = string.Empty;
                    }
                    change.SetActive(true);
                }
                else if (RoleType() == (int)global::RoleType.Seeker)
                {
                    message.gameObject.GetComponent<UILocalize>().key = "03009";
                    message.gameObject.GetComponent<UILocalize>().OnLocalize();
                    tips.gameObject.GetComponent<UILocalize>().key = "03010";
                    tips.gameObject.GetComponent<UILocalize>().OnLocalize();
                    change.SetActive(false);
                }
            }
            if (GameCtrlManager.gameMode == GameMode.Freezing)
            {
                if (RoleType() == (int)global::RoleType.Hider)
                {
                    message.GetComponent<UILocalize>().key = "03007";
                    tips.GetComponent<UILocalize>().key = "03100";
                    message.gameObject.GetComponent<UILocalize>().OnLocalize();
                    tips.gameObject.GetComponent<UILocalize>().OnLocalize();
                    change.SetActive(true);
                }
                else if (RoleType() == (int)global::RoleType.Seeker)
                {
                    message.GetComponent<UILocalize>().key = "03009";
                    tips.GetComponent<UILocalize>().key = "03101";
                    message.gameObject.GetComponent<UILocalize>().OnLocalize();
                    tips.gameObject.GetComponent<UILocalize>().OnLocalize();
                    change.SetActive(false);
                }
            }
            baoZouTiShi.SetActive(false);
            StartCoroutine(ShowText(time));
            if (GL.isUseTD)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("分配角色", 1);
                TalkingDataGA.OnEvent("分配角色", dic);
            }
            if (GL.isFirstLogin)
            {
                if (GL.isUseTD)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("分配阵营-新", 1);
                    TalkingDataGA.OnEvent("分配阵营-新", dic);
                }
            }
            else
            {
                if (GL.isUseTD)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("分配阵营-老", 1);
                    TalkingDataGA.OnEvent("分配阵营-老", dic);
                }
            }
        }
        else if (GL.message == (int)EnumMessageCode.GameStart)
        {
            // Hider and Seeker get the same start key. A Default role leaves the message label as
            // it was.
            if (RoleType() == (int)global::RoleType.Hider)
            {
                message.GetComponent<UILocalize>().key = "03011";
                message.GetComponent<UILocalize>().OnLocalize();
            }
            else if (RoleType() == (int)global::RoleType.Seeker)
            {
                message.GetComponent<UILocalize>().key = "03011";
                message.GetComponent<UILocalize>().OnLocalize();
            }
            tips.text = string.Empty;
            tips.GetComponent<UILocalize>().key = null;
            ChangeHiderNumLanguage();
            // At start only a Seeker shows health icons, five of them. Hider, Default and unknown
            // roles get none, unlike FirstShowGameInfo, which gives non-hiders five.
            if (RoleType() == (int)global::RoleType.Default)
            {
                playerBlood = 0;
            }
            else if (RoleType() == (int)global::RoleType.Hider)
            {
                playerBlood = 0;
                if (AudioManger.Instance != null)
                {
                    AudioManger.Instance.PlayBackAudio(AudioCfg.BackMusic.RandomBG(), true);
                }
            }
            else if (RoleType() == (int)global::RoleType.Seeker)
            {
                playerBlood = 5;
                if (AudioManger.Instance != null)
                {
                    AudioManger.Instance.PlayBackAudio(AudioCfg.BackMusic.RandomBG(), true);
                }
            }
            else
            {
                playerBlood = 0;
            }
            oldPlayerBlood = playerBlood;
            ShowBlood();
            // Outside the teaching flow this calls the guide check, calls SetMaskUGUI(false), and
            // closes the guide panel.
            if (!User.Local.IsTeach)
            {
                User.Local.GuideCheck(null);
                if (GameCtrlManager.Instance != null)
                {
                    GameCtrlManager.Instance.ETCControl.SetMaskUGUI(false);
                }
                UIMgr.GetInstance().GuidePanel.SetActive(false);
            }
            change.SetActive(false);
            StartCoroutine(ShowText(time));
            if (GL.isFirstLogin)
            {
                if (GL.isUseTD)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("游戏正式开始-新", 1);
                    TalkingDataGA.OnEvent("游戏正式开始-新", dic);
                }
            }
            else
            {
                if (GL.isUseTD)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("游戏正式开始-老", 1);
                    TalkingDataGA.OnEvent("游戏正式开始-老", dic);
                }
            }
        }
        else if (GL.message == (int)EnumMessageCode.PropEffect)
        {
            // Replaces the five-second default with buff config entry 140001's duration, which
            // sets how long the prop hint stays up.
            time = GameSettings.DMMBuffCfg.GetData(140001).time;
            hint.SetActive(true);
            ShowProp3D(GameCtrlManager.propID);
            StartCoroutine(ShowProp(time));
        }
        else if (GL.message == (int)EnumMessageCode.PropAppear)
        {
            message.GetComponent<UILocalize>().key = "03013";
            message.GetComponent<UILocalize>().OnLocalize();
            StartCoroutine(ShowText(time));
        }
        else if (GL.message == (int)EnumMessageCode.HiderOver)
        {
            message.GetComponent<UILocalize>().key = "03014";
            message.GetComponent<UILocalize>().OnLocalize();
            StartCoroutine(ShowText(time));
        }
        else if (GL.message == (int)EnumMessageCode.Withdrawn)
        {
            // Shows the continueKill holder and spawns an effect into it, choosing the effect
            // variant by GL.Language.
            transform.Find("continueKill").gameObject.SetActive(true);
            if (GL.Language == 1)
            {
                UIMgr.GetInstance().uiEffect.CloneLiansha(transform.Find("continueKill"));
            }
            else
            {
                UIMgr.GetInstance().uiEffect.CloneLianshaEnglish(transform.Find("continueKill"));
            }
            // Reset so a later ShowMessage call without a new code does not replay this effect.
            GL.message = 0;
        }
        else if (GL.message == (int)EnumMessageCode.Promotion)
        {
            messageFirstWin.SetActive(true);
            StartCoroutine(ShowOver(5f));
            GL.message = 0;
        }
        if (UIMgr.GetInstance().InfoPanel.activeSelf)
        {
            UIMgr.GetInstance().InfoPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Moves baoZouTiShi under the "time" child at a fixed offset and unit scale, then shows it.
    /// </summary>
    private void PlayBaoZou()
    {
        baoZouTiShi.transform.parent = transform.Find("time").transform;
        baoZouTiShi.transform.localPosition = new Vector3(-181f, -1, 0);
        baoZouTiShi.transform.localScale = Vector3.one;
        baoZouTiShi.SetActive(true);
    }

    public void ShowHiderNum(int num)
    {
        hiderNum.text = string.Empty + num;
    }

    public void ShowSeekerNum(int num)
    {
        seekerNum.text = string.Empty + num;
    }

    /// <summary>
    /// Both language branches recount the teams from AllUsers, so the labels reflect the current
    /// list rather than the numbers last sent to ShowHiderNum and ShowSeekerNum.
    /// </summary>
    public void ChangeHiderNumLanguage()//改变语言
    {
        if (GL.Language == 1)
        {
            hiderNum.text = string.Empty + GetHiderNum();
            seekerNum.text = string.Empty + GetSeekerNum();
        }
        else
        {
            hiderNum.text = string.Empty + GetHiderNum();
            seekerNum.text = string.Empty + GetSeekerNum();
        }
    }

    /// <summary>
    /// Returns the roleType of the first AllUsers entry whose userId equals PrimaryKey. It returns
    /// Default when there is no match, for example before the user list arrives. Callers invoke it
    /// repeatedly, and each call rescans the list.
    /// </summary>
    public int RoleType()
    {
        for (int i = 0; i < User.Local.AllUsers.Count; i++)
        {
            if (User.Local.AllUsers[i].userInfo.userId == User.Local.PrimaryKey)
            {
                return User.Local.AllUsers[i].role.roleType;
            }
        }
        return (int)global::RoleType.Default;
    }

    /// <summary>
    /// Counts timeleft down while isCountDown is set, clamps it to 0 and stops. In the last ten
    /// seconds each new whole second restarts the alpha and scale tweens once. For example, going
    /// from 9.99 to 8.99 plays at 8, and the following frames at 8 re-arm isPlay. Above ten seconds
    /// the label is kept fully opaque.
    /// </summary>
    public void ShowCenterTimeLeft()
    {
        if (isCountDown)
        {
            timeleft -= Time.deltaTime;
            if (timeleft <= 0)
            {
                timeleft = 0;
                isCountDown = false;
            }
        }
        if (timeleft <= 10f)
        {
            // lastNum starts at 0, so a timer sitting at 0 before any countdown never triggers the
            // pulse.
            if (lastNum != (int)timeleft)
            {
                if (isPlay)
                {
                    lefttime.GetComponent<TweenAlpha>().ResetToBeginning();
                    lefttime.GetComponent<TweenAlpha>().PlayForward();
                    lefttime.GetComponent<TweenScale>().ResetToBeginning();
                    lefttime.GetComponent<TweenScale>().PlayForward();
                    isPlay = false;
                    lastNum = (int)timeleft;
                }
            }
            else
            {
                isPlay = true;
            }
            lefttime.text = string.Empty + (int)timeleft;
        }
        else
        {
            lefttime.GetComponent<UILabel>().alpha = 1f;
            lefttime.text = string.Empty + (int)timeleft;
        }
    }

    /// <summary>
    /// Forwards the attack button to the game controller when one exists, using Unity's
    /// object-to-bool check.
    /// </summary>
    public void Attack(GameObject go)
    {
        if (GameCtrlManager.Instance)
        {
            GameCtrlManager.Instance.ClickHit();
        }
    }

    /// <summary>
    /// Spawns the kill notice under the "tips" child with the seeker and hider names.
    /// </summary>
    public void ShowAttackInfo(string seek, string hide)
    {
        UIMgr.GetInstance().uiEffect.CloneJisha(transform.Find("tips"), seek, hide);
    }

    /// <summary>
    /// Spawns the rescue notice under the "tips" child with both hider names.
    /// </summary>
    public void ShowRescueInfo(string hide1, string hide2)
    {
        UIMgr.GetInstance().uiEffect.FrozenCloneJisha(transform.Find("tips"), hide1, hide2);
    }

    /// <summary>
    /// After the delay, only clears the tips label.
    /// </summary>
    private IEnumerator ShowAttcak(float time)
    {
        yield return new WaitForSeconds(time);
        tips.text = string.Empty;
    }

    public void OpenGuide(GameObject go)
    {
        UIMgr.GetInstance().GuidePanel.SetActive(true);
    }

    /// <summary>
    /// Hides every prop model, then shows the child whose name is the id's decimal text. If no
    /// child has that name, none is shown.
    /// </summary>
    private void ShowProp3D(int id)
    {
        for (int i = 0; i < prop.transform.childCount; i++)
        {
            prop.transform.GetChild(i).gameObject.SetActive(false);
        }
        if (prop.transform.FindChild(id.ToString()) != null)
        {
            prop.transform.FindChild(id.ToString()).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Destroys the old hider rows and builds one name and score pair per RankHideUsers entry, in
    /// list order. The score is killNum in Freezing mode and secondTotal otherwise. Rows step 25
    /// units down, so row 2 sits 50 below the template.
    /// </summary>
    private void RefreshRankHide()
    {
        for (int i = 0; i < hideName.Count; i++)
        {
            Destroy(hideName[i].gameObject);
        }
        for (int i = 0; i < hideScore.Count; i++)
        {
            Destroy(hideScore[i].gameObject);
        }
        hideName.Clear();
        hideScore.Clear();

        for (int i = 0; i < User.Local.RankHideUsers.Count; i++)
        {
            GameObject go = Instantiate(hideNameClone.gameObject) as GameObject;
            go.transform.parent = hideNameClone.transform.parent;
            go.transform.localScale = hideNameClone.transform.localScale;
            go.GetComponent<UILabel>().text = GL.GetNameColor(User.Local.RankHideUsers[i].userInfo.nickName, User.Local.RankHideUsers[i].userInfo.colorId);
            go.SetActive(true);
            hideName.Add(go);
            GameObject go2 = Instantiate(hideScoreClone.gameObject) as GameObject;
            go2.transform.parent = hideScoreClone.transform.parent;
            go2.transform.localScale = hideScoreClone.transform.localScale;
            if (GameCtrlManager.gameMode == GameMode.Freezing)
            {
                go2.GetComponent<UILabel>().text = (User.Local.RankHideUsers[i].killNum) + "";
            }
            else
            {
                go2.GetComponent<UILabel>().text = (User.Local.RankHideUsers[i].secondTotal) + "";
            }
            go2.SetActive(true);
            hideScore.Add(go2);
        }
        for (int i = 0; i < hideName.Count; i++)
        {
            hideName[i].transform.localPosition = new Vector3(hideNameClone.transform.localPosition.x, hideNameClone.transform.localPosition.y - 25 * i, hideNameClone.transform.localPosition.z);
        }
        for (int i = 0; i < hideScore.Count; i++)
        {
            hideScore[i].transform.localPosition = new Vector3(hideScoreClone.transform.localPosition.x, hideScoreClone.transform.localPosition.y - 25 * i, hideScoreClone.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Same rebuild for seekers. The mode test is different: Normal shows killNumTotal, and any
    /// other mode shows killNum.
    /// </summary>
    private void RefreshRankSeek()
    {
        for (int i = 0; i < seekName.Count; i++)
        {
            Destroy(seekName[i].gameObject);
        }
        for (int i = 0; i < seekScore.Count; i++)
        {
            Destroy(seekScore[i].gameObject);
        }
        seekName.Clear();
        seekScore.Clear();
        for (int i = 0; i < User.Local.RankSeekUsers.Count; i++)
        {
            GameObject go = Instantiate(seekNameClone.gameObject) as GameObject;
            go.transform.parent = seekNameClone.transform.parent;
            go.transform.localScale = seekNameClone.transform.localScale;
            go.GetComponent<UILabel>().text = GL.GetNameColor(User.Local.RankSeekUsers[i].userInfo.nickName, User.Local.RankSeekUsers[i].userInfo.colorId);
            go.SetActive(true);
            seekName.Add(go);
            GameObject go2 = Instantiate(seekScoreClone.gameObject) as GameObject;
            go2.transform.parent = seekScoreClone.transform.parent;
            go2.transform.localScale = seekScoreClone.transform.localScale;
            if (GameCtrlManager.gameMode == GameMode.Normal)
            {
                go2.GetComponent<UILabel>().text = (User.Local.RankSeekUsers[i].killNumTotal) + "";
            }
            else
            {
                go2.GetComponent<UILabel>().text = (User.Local.RankSeekUsers[i].killNum) + "";
            }
            go2.SetActive(true);
            seekScore.Add(go2);
        }
        for (int i = 0; i < seekName.Count; i++)
        {
            seekName[i].transform.localPosition = new Vector3(seekNameClone.transform.localPosition.x, seekNameClone.transform.localPosition.y - 25 * i, seekNameClone.transform.localPosition.z);
        }
        for (int i = 0; i < seekScore.Count; i++)
        {
            seekScore[i].transform.localPosition = new Vector3(seekScoreClone.transform.localPosition.x, seekScoreClone.transform.localPosition.y - 25 * i, seekScoreClone.transform.localPosition.z);
        }
    }


    /// <summary>
    /// Destroys all four rank-row lists. It runs before leaving a room, so the next round starts
    /// with empty lists.
    /// </summary>
    public void ClearRanklist()
    {
        for (int i = 0; i < hideName.Count; i++)
        {
            Destroy(hideName[i].gameObject);
        }
        for (int i = 0; i < hideScore.Count; i++)
        {
            Destroy(hideScore[i].gameObject);
        }
        hideName.Clear();
        hideScore.Clear();
        for (int i = 0; i < seekName.Count; i++)
        {
            Destroy(seekName[i].gameObject);
        }
        for (int i = 0; i < seekScore.Count; i++)
        {
            Destroy(seekScore[i].gameObject);
        }
        seekName.Clear();
        seekScore.Clear();
    }

    /// <summary>
    /// End-of-round panel. Old result rows are destroyed, then up to three seekers and three hiders
    /// are cloned from the templates, 55 units apart. Seekers start at y 112.5 and hiders at y
    /// -113.5. Both columns show killNum. The best player, title banner and own row are then
    /// filled.
    /// </summary>
    private void ShowResultList()
    {
        resultPanel.SetActive(true);
        if (resultList.Count > 0)
        {
            for (int i = 0; i < resultList.Count; i++)
            {
                Destroy(resultList[i]);
            }
        }
        resultList.Clear();
        MM.ShowAds360();
        // The two branches build the same rows, so the effect is min(count, 3) rows, for example
        // five seekers give rows at y 112.5, 57.5 and 2.5.
        if (User.Local.RankSeekUsers.Count > 3)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject go = Instantiate(resultSeek) as GameObject;
                go.transform.gameObject.SetActive(true);
                go.transform.parent = resultSeek.transform.parent;
                go.transform.localPosition = new Vector3(220f, 112.5f - i * 55, 0f);
                go.transform.localScale = Vector3.one;
                go.transform.Find("seekName").GetComponent<UILabel>().text = GL.GetNameColor(User.Local.RankSeekUsers[i].userInfo.nickName, User.Local.RankSeekUsers[i].userInfo.colorId);
                go.transform.Find("seekNum").GetComponent<UILabel>().text = User.Local.RankSeekUsers[i].killNum.ToString();
                resultList.Add(go);
            }
        }
        else
        {
            for (int i = 0; i < User.Local.RankSeekUsers.Count; i++)
            {
                GameObject go = Instantiate(resultSeek) as GameObject;
                go.transform.gameObject.SetActive(true);
                go.transform.parent = resultSeek.transform.parent;
                go.transform.localPosition = new Vector3(220f, 112.5f - i * 55, 0f);
                go.transform.localScale = Vector3.one;
                go.transform.Find("seekName").GetComponent<UILabel>().text = GL.GetNameColor(User.Local.RankSeekUsers[i].userInfo.nickName, User.Local.RankSeekUsers[i].userInfo.colorId);
                go.transform.Find("seekNum").GetComponent<UILabel>().text = User.Local.RankSeekUsers[i].killNum.ToString();
                resultList.Add(go);
            }
        }

        if (User.Local.RankHideUsers.Count > 3)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject go = Instantiate(resultHide) as GameObject;
                go.transform.gameObject.SetActive(true);
                go.transform.parent = resultHide.transform.parent;
                go.transform.localPosition = new Vector3(220f, -113.5f - i * 55, 0f);
                go.transform.localScale = Vector3.one;
                Debug.LogError(User.Local.RankHideUsers[i].userInfo.nickName);
                go.transform.Find("hideName").GetComponent<UILabel>().text = GL.GetNameColor(User.Local.RankHideUsers[i].userInfo.nickName, User.Local.RankHideUsers[i].userInfo.colorId);
                go.transform.Find("hideNum").GetComponent<UILabel>().text = User.Local.RankHideUsers[i].killNum.ToString();
                resultList.Add(go);
            }
        }
        else
        {
            for (int i = 0; i < User.Local.RankHideUsers.Count; i++)
            {
                GameObject go = Instantiate(resultHide) as GameObject;
                go.transform.gameObject.SetActive(true);
                go.transform.parent = resultHide.transform.parent;
                go.transform.localPosition = new Vector3(220f, -113.5f - i * 55, 0f);
                go.transform.localScale = Vector3.one;
                go.transform.Find("hideName").GetComponent<UILabel>().text = GL.GetNameColor(User.Local.RankHideUsers[i].userInfo.nickName, User.Local.RankHideUsers[i].userInfo.colorId);
                go.transform.Find("hideNum").GetComponent<UILabel>().text = User.Local.RankHideUsers[i].killNum.ToString();
                resultList.Add(go);
            }
        }

        // The best player's model id comes from the objects config for a Hider, which gives an
        // int, and from the skin config otherwise, which gives a string. The model child is
        // matched by name against it.
        if (GL.bestUser != null)
        {
            if (GL.bestUser.role.roleType == (int)global::RoleType.Hider)
            {
                int id = GameSettings.DMMObjectsCfg.GetData(GL.bestUser.role.cosPlayId).prefabName;
                ShowHideBest(id);
            }
            else
            {
                string id = GameSettings.DMMSkinCfg.GetData(GL.bestUser.role.cosPlayId).prefabName;
                ShowSeekBest(id);
            }
        }
        // Compares RoleType() with raw 0, 1 and 2. The player's own team won when whichWin is set
        // with role 2, or cleared with role 1. Role 0 sees the winning team's banner, and any
        // other role sees the loss banner.
        if ((GL.whichWin && RoleType() == 2) || (!GL.whichWin && RoleType() == 1))
        {
            resultTitle.transform.Find("win").gameObject.SetActive(true);
            resultTitle.transform.Find("loss").gameObject.SetActive(false);
            resultTitle.transform.Find("seekWin").gameObject.SetActive(false);
            resultTitle.transform.Find("hideWin").gameObject.SetActive(false);
        }
        else
        {
            if (RoleType() == 0)
            {
                if (GL.whichWin)
                {
                    resultTitle.transform.Find("win").gameObject.SetActive(false);
                    resultTitle.transform.Find("loss").gameObject.SetActive(false);
                    resultTitle.transform.Find("seekWin").gameObject.SetActive(true);
                    resultTitle.transform.Find("hideWin").gameObject.SetActive(false);
                }
                else
                {
                    resultTitle.transform.Find("win").gameObject.SetActive(false);
                    resultTitle.transform.Find("loss").gameObject.SetActive(false);
                    resultTitle.transform.Find("seekWin").gameObject.SetActive(false);
                    resultTitle.transform.Find("hideWin").gameObject.SetActive(true);
                }
            }
            else
            {
                resultTitle.transform.Find("win").gameObject.SetActive(false);
                resultTitle.transform.Find("loss").gameObject.SetActive(true);
                resultTitle.transform.Find("seekWin").gameObject.SetActive(false);
                resultTitle.transform.Find("hideWin").gameObject.SetActive(false);
            }
        }

        // Own row shows the name and colour from GetUserName and GetUserColorID, with GL.killNum
        // as the score. Role 0 hides both variants.
        if (RoleType() == 1)
        {
            resultSelf.transform.Find("hideSelf").gameObject.SetActive(true);
            resultSelf.transform.Find("seekSelf").gameObject.SetActive(false);
            resultSelf.transform.Find("hideSelf/name").GetComponent<UILabel>().text = GL.GetNameColor(GetUserName(), GetUserColorID());
            resultSelf.transform.Find("hideSelf/num").GetComponent<UILabel>().text = GL.killNum.ToString();
        }
        if (RoleType() == 2)
        {
            resultSelf.transform.Find("seekSelf").gameObject.SetActive(true);
            resultSelf.transform.Find("hideSelf").gameObject.SetActive(false);
            resultSelf.transform.Find("seekSelf/name").GetComponent<UILabel>().text = GL.GetNameColor(GetUserName(), GetUserColorID());
            resultSelf.transform.Find("seekSelf/num").GetComponent<UILabel>().text = GL.killNum.ToString();
        }
        if (RoleType() == 0)
        {
            resultSelf.transform.Find("seekSelf").gameObject.SetActive(false);
            resultSelf.transform.Find("hideSelf").gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Fills the best-player name and kills from GL.bestUser and switches best, crown and character
    /// to their seek variants. It then shows only the seek model whose child name equals cosplayID.
    /// </summary>
    private void ShowSeekBest(string cosplayID)
    {
        resultBest.transform.Find("name").GetComponent<UILabel>().text = GL.GetNameColor(GL.bestUser.userInfo.nickName, GL.bestUser.userInfo.colorId);
        resultBest.transform.Find("num").GetComponent<UILabel>().text = GL.bestUser.killNum.ToString();
        resultBest.transform.Find("hide").gameObject.SetActive(false);
        resultBest.transform.Find("seek").gameObject.SetActive(true);
        resultCrown.transform.Find("hide").gameObject.SetActive(false);
        resultCrown.transform.Find("seek").gameObject.SetActive(true);
        resultCharacter.transform.Find("hide").gameObject.SetActive(false);
        resultCharacter.transform.Find("seek").gameObject.SetActive(true);
        int num = resultCharacter.transform.Find("seek").childCount;
        for (int i = 0; i < num; i++)
        {
            if (resultCharacter.transform.Find("seek").GetChild(i).name.Equals(cosplayID))
            {
                resultCharacter.transform.Find("seek").GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                resultCharacter.transform.Find("seek").GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hide-side counterpart of ShowSeekBest. The int id is compared as its decimal string, for
    /// example 205 matches a child named "205".
    /// </summary>
    private void ShowHideBest(int cosplayID)
    {
        resultBest.transform.Find("name").GetComponent<UILabel>().text = GL.GetNameColor(GL.bestUser.userInfo.nickName, GL.bestUser.userInfo.colorId);
        resultBest.transform.Find("num").GetComponent<UILabel>().text = GL.bestUser.killNum.ToString();
        resultBest.transform.Find("hide").gameObject.SetActive(true);
        resultBest.transform.Find("seek").gameObject.SetActive(false);
        resultCrown.transform.Find("hide").gameObject.SetActive(true);
        resultCrown.transform.Find("seek").gameObject.SetActive(false);
        resultCharacter.transform.Find("hide").gameObject.SetActive(true);
        resultCharacter.transform.Find("seek").gameObject.SetActive(false);
        int num = resultCharacter.transform.Find("hide").childCount;
        for (int i = 0; i < num; i++)
        {
            if (resultCharacter.transform.Find("hide").GetChild(i).name.Equals(cosplayID + ""))
            {
                resultCharacter.transform.Find("hide").GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                resultCharacter.transform.Find("hide").GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Unlike RoleType, the scan does not stop at a match, so the last matching entry wins. It
    /// returns an empty string when PrimaryKey is not in AllUsers.
    /// </summary>
    private string GetUserName()
    {
        string name = string.Empty;
        for (int i = 0; i < User.Local.AllUsers.Count; i++)
        {
            if (User.Local.AllUsers[i].userInfo.userId == User.Local.PrimaryKey)
            {
                name = User.Local.AllUsers[i].userInfo.nickName;
            }
        }
        return name;
    }

    /// <summary>
    /// Same scan as GetUserName. It returns 0 when there is no matching entry.
    /// </summary>
    private int GetUserColorID()
    {
        int colorID = 0;
        for (int i = 0; i < User.Local.AllUsers.Count; i++)
        {
            if (User.Local.AllUsers[i].userInfo.userId == User.Local.PrimaryKey)
            {
                colorID = User.Local.AllUsers[i].userInfo.colorId;
            }
        }
        return colorID;
    }

    /// <summary>
    /// Result-panel back button. It closes the panel, leaves the room, marks the gameplay processor
    /// as over, and starts the reconnect-and-login coroutine. It then clears the rank lists, shows
    /// loading, resets controller state, sets the game state to GameOver, and plays music and the
    /// click sound.
    /// </summary>
    public void BackToMain(GameObject go)
    {
        if (resultPanel.activeSelf)
        {
            resultPanel.SetActive(false);
        }
        User.Local.ActiveLeaveRoom(null);
        MonoSingleton<MessageProcesser_GamePlay>.Instance.isGameOver = true;
        StartCoroutine(MessageManager.Instance.LoginConnectAndLoginAgain());
        UIMgr.GetInstance().uiGame.ClearRanklist();
        UIMgr.GetInstance().uiLoading.ShowLoading();

        if (GameCtrlManager.Instance != null)
        {
            GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
            GameCtrlManager.Instance.ResetAllGameState();
        }
        GameCtrlManager.gameState = GameCtrlManager.GameState.GameOver;
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayBackAudio(AudioCfg.BackMusic.RandomBG(), true);
        }
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton, false, false, 1f, false);
        }

    }

    /// <summary>
    /// Dismisses the warning, stops the countdown and refills warningTime from config entry 25,
    /// which is not the entry 26 Awake used. It then reports GL.pos through PositionChange and
    /// calls SetMaskUGUI(false).
    /// </summary>
    public void WarningConfirm(GameObject go)
    {
        warningPanel.SetActive(false);
        CanWarningCount = false;
        warningTime = GameSettings.DMMPropertyCfg.GetData(25).value;
        User.Local.PositionChange(GL.pos, null, null);
        GameCtrlManager.Instance.ETCControl.SetMaskUGUI(false);
    }

    /// <summary>
    /// Called by the RefreshCoin event and by name through Invoke in ShowTimeLeft. Unlike
    /// ShowGameUI, it reads PbCurrency without a null check.
    /// </summary>
    public void RefreshCoin()
    {
        moneyNum.text = string.Empty + User.Local.PbCurrency.gold;
    }

    /// <summary>
    /// Plays the throw sound on this object when the boom event fires and an audio manager exists.
    /// </summary>
    public void BoomAudio()
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.throwFrag, false, false, 1f, false);
        }
    }
}
