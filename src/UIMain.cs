/*
 * Runs the main menu screen. Awake looks up child objects by path and wires click and press
 * handlers. Start fills in currency, name, character and badges, and subscribes to User.Local
 * change events. Update counts down the frozen-mode timer and pops queued rank rewards. A start
 * button runs a coroutine chain: connect to matchmaking, request a match, then on the success
 * callback connect to the gameplay server and enter ready. Throughout, isplay and startGameTime
 * act as a one-second click guard. Shop and rank-list entry points hide the menu buttons through
 * HideAllButton, ShowAllButton restores them, and the gift button row is rebuilt from
 * GiftManager.currShowGiftId whenever gift state or prices change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIMain : MonoBehaviour
{
    #region UI组件
    private GameObject bg;
    private GameObject control;
    private GameObject classicalGame;
    private GameObject frozenGame;
    private GameObject customGame;
    private GameObject changeShape;

    /// <summary>
    /// Seconds left on the frozen-mode countdown, copied from GL.iceTimeLeft; -1 and 0 both mean no
    /// countdown, and IceGameTimeLeft decrements it once per accumulated second.
    /// </summary>
    private int iceTimeLeft;
    /// <summary>
    /// Rebuilt from iceTimeLeft on every countdown frame so the value can be split into hour,
    /// minute and second fields.
    /// </summary>
    private TimeSpan ts;
    /// <summary>
    /// Accumulates Time.deltaTime between countdown ticks; it is reset to 0 rather than reduced by
    /// 1, so any fraction over one second is dropped on each tick.
    /// </summary>
    private float time;

    //冰冻开始游戏按钮同父级的冰冻模式结束时间
    private GameObject iceTime;
    private GameObject iceState;

    private UILabel hour;
    private UILabel minutes;
    private UILabel seconds;

    private GameObject signIn;
    private GameObject signInPanel;
    private GameObject money;

    private GameObject diamond;

    private UIButton moneyButton;
    private UISprite expValue;

    private UILabel moneyNum;
    private UILabel diamondNum;
    private UILabel expNum;

    private UILabel info;
    private UILabel name;
    private GameObject notice;
    private GameObject noticePanel;
    private GameObject character3D;

    /// <summary>
    /// Passed unchanged to User.Local.StartMatching; nothing in this class assigns it.
    /// </summary>
    public int level;

    private GameObject waitMatchUI;
    /// <summary>
    /// Static, so it holds the object found by the most recently awakened UIMain and is shared by
    /// all instances.
    /// </summary>
    public static GameObject facebook;
    private GameObject suggest;
    private GameObject shareWechat;
    private GameObject wechat;
    private GameObject wechatText;

    //活动入口
    [HideInInspector]
    public GameObject activitiesBtn;

    /// <summary>
    /// Static because the static HideOrShowADButton needs to tint it without an instance.
    /// </summary>
    public static GameObject advertisement;
    public static GameObject advertisementText;

    /// <summary>
    /// Set true once OpenAdvertisement starts an ad; while true, further clicks do nothing, and
    /// this class never sets it back to false.
    /// </summary>
    public static bool isShowAD;
    public static bool canClickAD;

    /// <summary>
    /// Click guard for the start buttons: set when a match attempt begins and cleared by
    /// OnEnterReadySuccess or SetWaitMatchUI, together with startGameTime.
    /// </summary>
    private bool isplay;
    private GameObject RankList;
    /// <summary>
    /// OpenRankList adds ShowAllButton to this action on every open, so raising it brings the menu
    /// buttons back after the rank list closes.
    /// </summary>
    public static Action CloseList;
    public static GameObject RankHint;
    #endregion

    #region 实名认证
    private GameObject realName;
    private GameObject userXieYi;
    private GameObject jianHu;
    #endregion

    #region 礼包
    private GameObject giftParent;
    private GameObject gift_ProudGirl;
    private GameObject gift_LittleGirl;
    private GameObject gift_DoubleCoins;
    private GameObject gift_AdsRemove;
    private GameObject gift_FirstPack;
    private GameObject gift_SantaPack;
    #endregion

    #region 组队模式
    // 添加好友获得体力弹窗
    private Action<bool> FriendMessageDialogCall;
    private UITweener friendMessageDialogTween;
    private GameObject friendMessageBtn;
    private GameObject friendMessageDialog;
    private GameObject messageDialogCloseBtn;
    private GameObject messageDialogConfirmBtn;
    private UILocalize messageDialogConfirmBtnText;
    private UILabel messageDialogFriendName;
    private UILocalize messageDialogContent;

    #endregion

    #region 活动
    private GameObject activity;
    private GameObject redTip;
    #endregion

    private void Awake()
    {

        control = transform.Find("control").gameObject;
        notice = transform.Find("notice").gameObject;
        // The notice and sign-in panels are looked up under the parent, as siblings of this menu,
        // not as its children.
        noticePanel = transform.parent.transform.Find("NoticePanel").gameObject;
        signIn = transform.Find("signIn").gameObject;
        signInPanel = transform.parent.transform.Find("SignInPanel").gameObject;
        classicalGame = transform.Find("classicalGame").gameObject;
        advertisement = transform.Find("advertisement").gameObject;
        advertisementText = transform.Find("advertisement/title").gameObject;
        activitiesBtn = transform.Find("ActivitiesBtn").gameObject;
        customGame = transform.Find("customGame").gameObject;
        changeShape = transform.Find("changeShape").gameObject;
        frozenGame = transform.Find("frozenGame").gameObject;
        moneyNum = transform.Find("money/moneyNum").GetComponent<UILabel>();
        diamondNum = transform.Find("Diamond/moneyNum").GetComponent<UILabel>();
        money = transform.Find("money").gameObject;
        diamond = transform.Find("Diamond").gameObject;
        moneyButton = money.GetComponent<UIButton>();
        bg = transform.Find("mainBg").gameObject;
        name = transform.Find("changeShape/name").GetComponent<UILabel>();
        iceTime = transform.Find("frozenGame/close").gameObject;
        hour = transform.Find("frozenGame/close/timeLeft/hour").GetComponent<UILabel>();
        minutes = transform.Find("frozenGame/close/timeLeft/minutes").GetComponent<UILabel>();
        seconds = transform.Find("frozenGame/close/timeLeft/seconds").GetComponent<UILabel>();
        character3D = transform.Find("changeShape/character3D").gameObject;
        facebook = transform.Find("facebook").gameObject;
        UIEventListener.Get(facebook).onClick = OpenFacebook;

        waitMatchUI = transform.Find("waitmatching").gameObject;
        // The waiting-for-match overlay starts hidden; SetWaitMatchUI is the only place in this
        // class that shows it.
        waitMatchUI.SetActive(false);

        RankList = transform.Find("RankList").gameObject;
        RankHint = transform.Find("RankList/tishi").gameObject;

        UIEventListener.Get(transform.Find("waitmatching/CancelMatch").gameObject).onClick = CancelMatch;

        // Initial snapshot of the countdown; ShowIceGameState takes a fresh copy whenever the
        // IceGameState event fires.
        iceTimeLeft = GL.iceTimeLeft;

        UIEventListener.Get(control).onClick = OpenControl;
        UIEventListener.Get(classicalGame).onClick = StartGame;
        // The three mode buttons and the shape button share OnPress, which raises their sprite
        // depth while held down.
        UIEventListener.Get(classicalGame).onPress = OnPress;
        UIEventListener.Get(customGame).onClick = CreatRoom;
        UIEventListener.Get(customGame).onPress = OnPress;
        UIEventListener.Get(changeShape).onClick = OpenShop;
        UIEventListener.Get(changeShape).onPress = OnPress;
        UIEventListener.Get(frozenGame).onClick = StartGame;
        UIEventListener.Get(frozenGame).onPress = OnPress;
        UIEventListener.Get(signIn).onClick = OpenSignIn;
        UIEventListener.Get(advertisement).onClick = OpenAdvertisement;
        UIEventListener.Get(notice).onClick = OpenNoticePanel;
        UIEventListener.Get(RankList).onClick = OpenRankList;

        UIEventListener.Get(money).onClick = ShowChargePanel;
        UIEventListener.Get(diamond).onClick = ShowChargePanel;

        UIEventListener.Get(activitiesBtn).onClick = OpenActivitiesPanel;

        suggest = transform.Find("suggest").gameObject;
        UIEventListener.Get(suggest).onClick = OpenSuggest;
        shareWechat = transform.Find("shareWechat").gameObject;
        UIEventListener.Get(shareWechat).onClick = OpenShareWechat;
        // Hidden here, but SwitchButton at the end of Awake may turn it back on, depending on
        // GL.Language.
        shareWechat.SetActive(false);

        // 好友按鈕
        friendMessageBtn = transform.FindChild("FriendMessage").gameObject;
        UIEventListener.Get(friendMessageBtn).onClick = OpenFriendPanel;

        friendMessageDialog = transform.FindChild("FriendMessageDialog").gameObject;
        friendMessageDialogTween = transform.FindChild("FriendMessageDialog/Content").GetComponent<UITweener>();
        messageDialogCloseBtn = transform.FindChild("FriendMessageDialog/Content/close").gameObject;
        messageDialogConfirmBtn = transform.FindChild("FriendMessageDialog/Content/ConfirmBtn").gameObject;
        messageDialogConfirmBtnText = transform.FindChild("FriendMessageDialog/Content/ConfirmBtn/Label").GetComponent<UILocalize>();
        messageDialogFriendName = transform.FindChild("FriendMessageDialog/Content/friendName").GetComponent<UILabel>();
        messageDialogContent = transform.FindChild("FriendMessageDialog/Content/content").GetComponent<UILocalize>();
        UIEventListener.Get(messageDialogCloseBtn).onClick = CloseFriendMessageDialog;
        UIEventListener.Get(messageDialogConfirmBtn).onClick = ConfirmFriendMessageDialog;

        // If no SocialFriendsManager has registered itself yet, the component on the sibling
        // SocialFriendsPanel is stored as the instance, so later lookups through Instance find it.
        if (SocialFriendsManager.Instance == null)
        {
            SocialFriendsManager.Instance = transform.parent.FindChild("SocialFriendsPanel").GetComponent<SocialFriendsManager>();
        }

        if (MM.GetISShowAuthentication())
        {
            transform.Find("other").gameObject.SetActive(true);
            transform.Find("other").localScale = Vector3.one;
            realName = transform.Find("other/Name/button").gameObject;
            userXieYi = transform.Find("other/XieYi/button").gameObject;
            jianHu = transform.Find("other/JianHu/button").gameObject;
            UIEventListener.Get(realName).onClick = OpenRealName;
            UIEventListener.Get(userXieYi).onClick = OpenRealName;
            UIEventListener.Get(jianHu).onClick = OpenRealName;
        }
        else
        {
            transform.Find("other").gameObject.SetActive(false);
            transform.Find("other").localScale = Vector3.zero;
        }


        // The button-state setup runs in Awake, before Start; count is reset to 1 so that the
        // first ShowUI call after wake-up may open the notice panel.
        TurnADButtonColor();
        count = 1;
        SwitchButton();

        #region 礼包隐藏
        if (MM.getAppid().Equals("9667") || MM.getAppid().Equals("9668"))
        {
            transform.Find("copyrightContent").gameObject.SetActive(true);
            transform.Find("mainBg/title").localPosition = new Vector3(0, 240, 0);
        }
        else
        {
            transform.Find("copyrightContent").gameObject.SetActive(false);
            transform.Find("mainBg/title").localPosition = new Vector3(0, 255, 0);
        }
        giftParent = transform.Find("GiftBtnParent").gameObject;
        gift_ProudGirl = transform.Find("GiftBtnParent/ProudGirl").gameObject;
        gift_LittleGirl = transform.Find("GiftBtnParent/LittleGirl").gameObject;
        gift_DoubleCoins = transform.Find("GiftBtnParent/DoubleCoins").gameObject;
        gift_AdsRemove = transform.Find("GiftBtnParent/AdsRemove").gameObject;
        gift_FirstPack = transform.Find("GiftBtnParent/FirstPack").gameObject;
        gift_SantaPack = transform.Find("GiftBtnParent/SantaPack").gameObject;

        // All six gift buttons open the same gift panel; RefreshGiftBtn decides which one, if any,
        // is visible.
        UIEventListener.Get(gift_ProudGirl).onClick = OpenGiftPanel;
        UIEventListener.Get(gift_LittleGirl).onClick = OpenGiftPanel;
        UIEventListener.Get(gift_DoubleCoins).onClick = OpenGiftPanel;
        UIEventListener.Get(gift_AdsRemove).onClick = OpenGiftPanel;
        UIEventListener.Get(gift_FirstPack).onClick = OpenGiftPanel;
        UIEventListener.Get(gift_SantaPack).onClick = OpenGiftPanel;


        #endregion

        #region 活动入口

        activity = transform.Find("activity").gameObject;
        UIEventListener.Get(activity).onClick = OpenActivityPanel;
        // Red dot on the activity button, switched by IsShowRed in ShowUI and ShowRedTip.
        redTip = transform.Find("activity/red").gameObject;
        #endregion


    }

    /// <summary>
    /// Dispatches on the sender object. The handlers are only registered when authentication is
    /// shown, so the stored fields are set whenever this runs.
    /// </summary>
    private void OpenRealName(GameObject go)
    {
        if (go.Equals(realName))
        {
            MM.OpenName();
        }
        else if (go.Equals(userXieYi))
        {
            MM.OpenDisclaimer();
        }
        else if (go.Equals(jianHu))
        {
            MM.OpenJianHu();
        }
    }


    private void Start()
    {
        // ShowUI runs before the event subscriptions below, so its initial drawing does not depend
        // on any event having fired.
        ShowUI();

        User.Local.Changed += this.ShowMoney;
        User.Local.ColorChanged += this.ShowNameColor;
        User.Local.ModelChanged += this.ShowCharacter;
        User.Local.IceGameState += this.ShowIceGameState;
        // ChangeLanguage is subscribed twice, once with SwitchButton and again with ChangeLanguage
        // further down, and both run on each language change.
        User.Local.ChangeLanguage += SwitchButton;
        User.Local.ADClickChanged += TurnADButtonColor;

        ShowIceGameState();
        ShowSignUI();
        HideOrShowADButton();
        ShowRankHint();
        // The gift buttons are rebuilt when shop prices change and when GiftManager changes its
        // gift UI.
        UIShopCharge.Instance.ChangeShopItemPrice += RefreshGiftBtn;
        GiftManager.Instance.changeGiftUI += RefreshGiftBtn;

        User.Local.ChangeLanguage += ChangeLanguage;

        User.Local.ActivityChanged += ShowRedTip;
        // The friend red dot is only switched on here; when showRed is false its scene state is
        // left as it is.
        if (SocialFriendsManager.showRed)
        {
            transform.FindChild("FriendMessage/red").gameObject.SetActive(SocialFriendsManager.showRed);
        }

        // No activities hides the button. If activities exist, it is only forced on when the
        // Christmas activity id is among them; otherwise it keeps its current state.
        if (User.Local.ActivityListDict.Count == 0)
        {
            activitiesBtn.SetActive(false);
        }
        else
        {
            if (User.Local.ActivityListDict.ContainsKey(ActivitiesManager.christmasActivityID))
            {
                activitiesBtn.SetActive(true);
            }
        }
    }

    private void Update()
    {
        // The countdown and the reward queue are both polled every frame rather than driven by
        // events.
        IceGameTimeLeft();
        RewardPanel();
    }

    /// <summary>
    /// The name is Destroy, not OnDestroy, so Unity does not call it on its own; OnDestroy calls it.
    /// The gift refresh subscriptions are not removed here.
    /// </summary>
    void Destroy()
    {

        User.Local.Changed -= this.ShowMoney;
        User.Local.ColorChanged -= this.ShowNameColor;
        User.Local.ModelChanged -= this.ShowCharacter;
        User.Local.IceGameState -= this.ShowIceGameState;
        User.Local.ChangeLanguage -= SwitchButton;
        User.Local.ActivityChanged -= ShowRedTip;
        User.Local.ADClickChanged -= TurnADButtonColor;

        User.Local.ChangeLanguage -= ChangeLanguage;
    }

    private void OnDestroy()
    {
        Destroy();
    }
    //此方法需要在连服务器获取个人信息之后再调用
    public bool IsShowRed()
    {
        // Checks box indices 1 to 4. A box counts when it is not in GL.activeBoxList and the
        // user's active points reach that box's configured point. Example: activeBoxList {1,2},
        // active 50, box 3 needs 40, so the result is true at i=3. A null activeBoxList skips
        // every index and gives false. Missing user or config data at the first unclaimed box
        // returns false at once.
        for (int i = 1; i < 5; i++)
        {
            if (GL.activeBoxList != null && !GL.activeBoxList.Contains(i))
            {
                if (User.Local.UserActive == null || GameSettings.TORVATRAAcitveBoxCfg == null)
                    return false;
                if (User.Local.UserActive.active >= GameSettings.TORVATRAAcitveBoxCfg.GetData(i).point)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 排行榜参与奖励
    /// </summary>
    public void RewardPanel()
    {
        // Shows one queued reward at a time. A new entry is only taken when the pop-up is
        // inactive, and the head of the list is removed after Init. A list of three rewards
        // therefore appears as three pop-ups on later frames, each after the previous one has
        // closed.
        if (!UIMgr.GetInstance().PopWinPanel.activeSelf && User.Local.RankRewardList != null && User.Local.RankRewardList.Count > 0)
        {
            UIMgr.GetInstance().PopWinPanel.SetActive(true);
            UIMgr.GetInstance().uiPopWin.Init(User.Local.RankRewardList[0].id, User.Local.RankRewardList[0].count, null);

            User.Local.RankRewardList.RemoveAt(0);
        }
    }

    public void ShowUI()
    {
        if (User.Local.Notice != null && User.Local.Notice.Count > 0)
        {
            // The check uses the GL.isFirstPlay value left from earlier, because it is recomputed
            // only below. count is 1 only on the first call after Awake, since it is incremented
            // at the end of this block, so the notice opens at most once per wake-up.
            if (count == 1 && !GL.isFirstPlay && !TutorialManager.IsTutorial)
            {
                UIMgr.GetInstance().NoticePanel.SetActive(true);
            }
        }

        if (User.Local.PbCurrency != null)
        {
            moneyNum.text = "" + User.Local.PbCurrency.gold;
            diamondNum.text = "" + User.Local.PbCurrency.diamond;
        }

        // An empty or null nickname marks a first-time player, which opens the name panel instead
        // of showing the name label.
        GL.isFirstPlay = string.IsNullOrEmpty(User.Local.NickName);

        // Called directly, before NamePanel may be activated below.
        UIMgr.GetInstance().uiName.Awake();


        if (GL.isFirstPlay)
        {
            UIMgr.GetInstance().NamePanel.SetActive(true);
        }
        else
        {
            name.text = User.Local.NickName;
            if (TutorialManager.IsTutorial)
            {
                //冒泡提示氢气球 新手引导 第二步
                TutorialManager.Init();
                // Starts the tutorial step with the values given in the EventTutorial constructor;
                // this only happens for players who already have a nickname.
                GameEventDispatcher.Dispatch(EventTutorial.eventFlag, new EventTutorial(0, 2, 0.15f));
            }
        }


        ShowNameColor();

        ShowCharacter();

        count++;
        #region 统计

        // Login analytics are split on User.Local.IsNewUser and are only sent when GL.isUseTD is
        // set.
        GL.isFirstLogin = User.Local.IsNewUser;

        if (GL.isFirstLogin)
        {
            if (GL.isUseTD)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("玩家登陆-新", 1);
                TalkingDataGA.OnEvent("玩家登陆-新", dic);
            }
        }
        else
        {
            if (GL.isUseTD)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("玩家登陆-老", 1);
                TalkingDataGA.OnEvent("玩家登陆-老", dic);
            }
        }
        #endregion
        redTip.SetActive(IsShowRed());
    }

    public void ShowRedTip()
    {
        redTip.SetActive(IsShowRed());
    }

    public void ShowChargePanel(GameObject go)
    {
        if (go.Equals(money))
        {
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
            }

            UIMgr.GetInstance().ShopPanel.gameObject.SetActive(true);
            // OnClick selects the charge tab now, and startsActive also marks it as the toggle's
            // starting state.
            UIMgr.GetInstance().ShopPanel.gameObject.transform.FindChild("charge").GetComponent<UIToggle>().OnClick();
            UIMgr.GetInstance().ShopPanel.gameObject.transform.FindChild("charge").GetComponent<UIToggle>().startsActive = true;
            HideAllButton();

            string pageToOpen = GiftManager.FilterShowGift();

            GiftManager.Instance.ShowGiftPanel();


            UIShopCharge.Instance.SwitchSecondTabs("selectCoins");

            if (GL.isUseTD)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("购买金币", 1);
                TalkingDataGA.OnEvent("商城界面", dic);
            }
        }
        else
        if (go.Equals(diamond))
        {
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
            }

            UIMgr.GetInstance().ShopPanel.gameObject.SetActive(true);
            UIMgr.GetInstance().ShopPanel.gameObject.transform.FindChild("charge").GetComponent<UIToggle>().OnClick();
            UIMgr.GetInstance().ShopPanel.gameObject.transform.FindChild("charge").GetComponent<UIToggle>().startsActive = true;
            HideAllButton();

            UIShopCharge.Instance.SwitchSecondTabs("selectDiamond");

            if (GL.isUseTD)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("购买钻石", 1);
                TalkingDataGA.OnEvent("商城界面", dic);
            }
        }
    }

    public void ShowIceGameState()
    {
        iceTimeLeft = GL.iceTimeLeft;
        // A positive value shows the countdown and disables the frozen button's collider so it
        // cannot be clicked. Re-enabling is left to IceGameTimeLeft once the count reaches zero.
        if (iceTimeLeft == -1 || iceTimeLeft == 0)
        {
            iceTime.SetActive(false);
        }
        else
        {
            iceTime.SetActive(true);
            frozenGame.GetComponent<Collider>().enabled = false;
        }
    }

    public void IceGameTimeLeft()
    {
        // The labels are filled from ts before the decrement, so each tick shows the value it had
        // before counting down. Example: 3725 shows 01:02:05 and then becomes 3724. Until the
        // first full second passes, the labels keep whatever text they had.
        if (iceTimeLeft > 0)
        {
            if (!iceTime.activeSelf)
            {
                iceTime.SetActive(true);
                frozenGame.GetComponent<Collider>().enabled = false;
            }
            time += Time.deltaTime;
            ts = new TimeSpan(0, 0, iceTimeLeft);
            if (time >= 1)
            {
                time = 0;
                iceTimeLeft--;
                if (ts.Hours < 10)
                {
                    hour.text = "0" + ts.Hours.ToString();
                }
                else
                {
                    hour.text = ts.Hours.ToString();
                }
                if (ts.Minutes < 10)
                {
                    minutes.text = "0" + ts.Minutes.ToString();
                }
                else
                {
                    minutes.text = ts.Minutes.ToString();
                }
                if (ts.Seconds < 10)
                {
                    seconds.text = "0" + ts.Seconds.ToString();
                }
                else
                {
                    seconds.text = ts.Seconds.ToString();
                }
            }

        }
        else
        {
            // At zero or below, every frame hides the countdown and turns the frozen button's
            // collider back on.
            iceTime.SetActive(false);
            frozenGame.GetComponent<Collider>().enabled = true;
        }
    }

    public void SwitchButton()
    {
        // 1代表大陆.
        if (GL.Language == 1)
        {
            facebook.SetActive(false);
            suggest.SetActive(true);
            shareWechat.SetActive(true);
        }
        else
        {
            facebook.SetActive(true);
            suggest.SetActive(false);
            shareWechat.SetActive(false);
        }
    }

    public void OpenFacebook(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }

        if (GL.isUseTD)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("Facebook邀请面板", 1);
            TalkingDataGA.OnEvent("IOS-主界面", dic);
        }
    }

    /// <summary>
    /// Hides every menu entry, including the authentication group; panels such as the shop and rank
    /// list call this while they are open.
    /// </summary>
    public void HideAllButton()
    {
        facebook.SetActive(false);
        control.SetActive(false);
        notice.SetActive(false);
        signIn.SetActive(false);
        classicalGame.transform.gameObject.SetActive(false);
        advertisement.transform.gameObject.SetActive(false);
        changeShape.SetActive(false);
        frozenGame.transform.gameObject.SetActive(false);
        suggest.SetActive(false);
        shareWechat.SetActive(false);
        advertisement.SetActive(false);
        customGame.transform.gameObject.SetActive(false);
        RankList.SetActive(false);
        giftParent.SetActive(false);
        activity.SetActive(false);
        friendMessageBtn.SetActive(false);
        activitiesBtn.SetActive(false);
        transform.Find("other").gameObject.SetActive(false);
    }

    public void ShowAllButton()
    {
        // Repeats the language rule of SwitchButton so the language-dependent buttons come back in
        // the right state.
        if (GL.Language == 1)
        {
            facebook.SetActive(false);
            suggest.SetActive(true);
            shareWechat.SetActive(true);
        }
        else
        {
            facebook.SetActive(true);
            suggest.SetActive(false);
            shareWechat.SetActive(false);
        }
        control.SetActive(true);
        notice.SetActive(true);
        signIn.SetActive(true);
        classicalGame.transform.gameObject.SetActive(true);
        advertisement.transform.gameObject.SetActive(true);
        changeShape.SetActive(true);
        frozenGame.transform.gameObject.SetActive(true);
        advertisement.SetActive(true);
        customGame.transform.gameObject.SetActive(true);        
        RankList.SetActive(true);
        giftParent.SetActive(true);
        activity.SetActive(true);
        friendMessageBtn.SetActive(true);

        // The activities button comes back only when the Christmas activity is present; otherwise
        // it stays hidden from HideAllButton.
        if (User.Local.ActivityListDict.Count > 0)
        {
            if (User.Local.ActivityListDict.ContainsKey(ActivitiesManager.christmasActivityID))
            {
                activitiesBtn.SetActive(true);
            }
        }
        transform.Find("other").gameObject.SetActive(true);
    }

    public void OpenRankList(GameObject go)
    {
        // The rank request is sent with no callback, and the panel is opened through Invoke with
        // zero delay rather than called directly. ShowAllButton is added to CloseList on every
        // open.
        User.Local.RankSend(null);
        this.Invoke("WaitRankList", 0);

        CloseList += ShowAllButton;
    }

    public void WaitRankList()
    {
        NGUITools.SetActive(UIMgr.GetInstance().RankListPanel, true);
        HideAllButton();
    }

    public void ShowRankHint()
    {
        // Only ever turns the hint on; clearing it is not handled here.
        if (User.Local.CanRewardVictory || User.Local.CanRewardKill)
        {
            RankHint.SetActive(true);
        }
    }

    public void OnPress(GameObject go, bool state)
    {
        // While pressed, customGame draws at depth 5 and the other buttons at 4; on release every
        // button goes back to depth 2.
        if (state)
        {
            if (go.name.Equals("customGame"))
            {
                go.GetComponent<UIBasicSprite>().depth = 5;
            }
            else
            {
                go.GetComponent<UIBasicSprite>().depth = 4;
            }
        }
        else
        {
            go.GetComponent<UIBasicSprite>().depth = 2;
        }
    }

    public void ShowMoney()
    {
        if (User.Local.PbCurrency != null)
        {
            moneyNum.text = "" + User.Local.PbCurrency.gold;
            diamondNum.text = "" + User.Local.PbCurrency.diamond;
        }
    }

    //开始游戏
    public void StartGame(GameObject go)
    {
        // A second click within one second of the last accepted one is ignored while isplay is
        // set. Example: clicks at 10.0 and 10.6 give one start; a click at 11.2 passes. When
        // isplay is false the time check is skipped entirely.
        if (isplay)
        {
            if (Time.time < (startGameTime + 1))
                return;
        }

        isplay = true;
        startGameTime = Time.time;
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }

        //8为经典模式
        if (go.name.Equals("classicalGame"))
        {
            StartCoroutine(MatchMakingConnectAndStartMatching(8));
        }

        if (go.name.Equals("frozenGame"))
        {
            //9为冰冻模式
            StartCoroutine(MatchMakingConnectAndStartMatching(9));
        }

        if (GL.isUseTD)
        {
            // These two mission events are sent on every start click, in either mode.
            TDGAMission.OnBegin("新手引导-进入游戏");
            TDGAMission.OnCompleted("新手引导-开始游戏");
        }

        if (GL.isUseTD && go.name.Equals("classicalGame"))
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("点击开始游戏按钮", 1);
            TalkingDataGA.OnEvent("点击开始游戏按钮", dic);
        }

        if (GL.isUseTD && go.name.Equals("frozenGame"))
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("点击冰冻模式开始游戏按钮", 1);
            TalkingDataGA.OnEvent("点击冰冻模式开始游戏按钮", dic);
        }
    }
    //开始游戏
    public void StartGameForActivity()
    {
        // Same click guard as StartGame, but it always starts mode 8 and sends no analytics.
        if (isplay)
        {
            if (Time.time < (startGameTime + 1))
                return;
        }

        isplay = true;
        startGameTime = Time.time;
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }

        StartCoroutine(MatchMakingConnectAndStartMatching(8));
    }

    public void CreatRoom(GameObject go)
    {
        NGUITools.SetActive(UIMgr.GetInstance().RoomPanel, true);

        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }

        if (GL.isUseTD)
        {

            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("创建房间", 1);
            TalkingDataGA.OnEvent("主界面", dic);
        }
    }

    public void OpenControl(GameObject go)
    {
        NGUITools.SetActive(UIMgr.GetInstance().ControlPanel, true);
        UIMgr.GetInstance().uiControl.Init();
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }
        if (GL.isUseTD)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("控制面板", 1);
            TalkingDataGA.OnEvent("主界面", dic);
        }
    }

    public void OpenSignIn(GameObject go)
    {
        NGUITools.SetActive(UIMgr.GetInstance().SignInPanel, true);
        UISignIn.isOpenSignIn = true;

        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }
        if (GL.isUseTD)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("签到面板", 1);
            TalkingDataGA.OnEvent("主界面", dic);
        }
    }
    public void OpenSignInForActivity()
    {
        NGUITools.SetActive(UIMgr.GetInstance().SignInPanel, true);
        UISignIn.isOpenSignIn = true;

        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }
    }

    public void OpenNoticePanel(GameObject go)
    {
        NGUITools.SetActive(UIMgr.GetInstance().NoticePanel, true);

        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }
        if (GL.isUseTD)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("公告面板", 1);
            TalkingDataGA.OnEvent("主界面", dic);
        }
    }

    public void OpenAdvertisement(GameObject go)
    {
        // Checks run in order: ad availability, data readiness (NumAD and the static isInit), then
        // the daily cap. CountMainOpenAD above 9, for example 10, shows the limit toast before
        // isShowAD is even considered.
        if (!MM.getIsHaveAd(""))
        {
            Helper.ToastShow("敬请期待！");
            return;
        }

        if (User.Local.NumAD == null || !isInit)
        {
            Helper.ToastShow("正在为您准备金币,请稍后查收");
            return;
        }

        if (User.Local.CountMainOpenAD > 9)
        {
            Helper.ToastShow("今日已达到最大播放次数");
            return;
        }

        if (!isShowAD)
        {
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);

            }
            if (GL.isUseTD)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("广告", 1);
                TalkingDataGA.OnEvent("主界面", dic);
            }
            // isShowAD is set right after the ad is requested, so a second click cannot start
            // another one.
            YumiAdvertisement.uad.ShowMedia();
            isShowAD = true;
        }
    }

    /// <summary>
    /// 活动面板
    /// </summary>
    /// <param name="go"></param>
    public void OpenActivityPanel(GameObject go)
    {
        NGUITools.SetActive(UIMgr.GetInstance().ActivityPanel, true);

        //如果活跃度点击过则不显示红点
        if (User.Local.ActivityChanged != null)
        {
            // Raising ActivityChanged also runs this menu's ShowRedTip, which redraws the red dot
            // from IsShowRed.
            User.Local.ActivityChanged();
        }

        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }
        if (GL.isUseTD)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("活跃度界面", 1);
            TalkingDataGA.OnEvent("主界面", dic);
        }
    }


    public void TurnADButtonColor()
    {
        // Only grays the button once the count passes 9; nothing here restores the normal color.
        if (User.Local.CountMainOpenAD > 9)
        {
            advertisement.GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f);
            advertisementText.GetComponent<UILabel>().color = new Color(0.5f, 0.5f, 0.5f);
        }
    }

    public static void HideOrShowADButton()
    {
        // Every branch applies the same gray tint. Only the case where NumAD contains 1001 and
        // CountMainOpenAD is at most 9 also activates the button.
        if (User.Local.NumAD != null)
        {
            if (User.Local.NumAD.Contains(1001))
            {
                if (User.Local.CountMainOpenAD <= 9)
                {
                    advertisement.SetActive(true);
                    advertisement.GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f);
                    advertisementText.GetComponent<UILabel>().color = new Color(0.5f, 0.5f, 0.5f);
                }
            }
            else
            {
                advertisement.GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f);
                advertisementText.GetComponent<UILabel>().color = new Color(0.5f, 0.5f, 0.5f);
            }
        }
        else
        {
            advertisement.GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f);
            advertisementText.GetComponent<UILabel>().color = new Color(0.5f, 0.5f, 0.5f);
        }
    }

    public void ShowSignUI()
    {
        // Both branches need a non-first-time player with StepSever at 21 or more. An unconfirmed
        // sign-in opens the sign-in panel; otherwise the gift panel is shown and the gift buttons
        // are refreshed.
        if (!GL.isFirstPlay && !User.Local.IsConfirm && TutorialManager.StepSever >= 21)
        {
            signInPanel.SetActive(true);
        }
        else if (!GL.isFirstPlay && TutorialManager.StepSever >= 21)
        {
            GiftManager.Instance.ShowGiftPanel();
            RefreshGiftBtn();
        }
    }

    public void OpenSuggest(GameObject go)
    {
        NGUITools.SetActive(UIMgr.GetInstance().SuggestPanel, true);
        UIMgr.GetInstance().uiSuggest.InitData();

        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }
        if (GL.isUseTD)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("意见面板", 1);
            TalkingDataGA.OnEvent("主界面", dic);
        }
    }

    public void OpenShareWechat(GameObject go)
    {
        Debug.Log("------------点击ios分享");
        if (GL.isUseTD)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("IOS微信分享", 1);
            TalkingDataGA.OnEvent("IOS分享", dic);
        }
    }

    #region 组队模式
    public void OpenFriendPanel(GameObject go)
    {
        Debug.Log("------------点击 好友 ");
        transform.parent.FindChild("SocialFriendsPanel").gameObject.SetActive(true);
    }


    void CloseFriendMessageDialog(GameObject go)
    {
        friendMessageDialog.SetActive(false);
        // A pending callback receives false exactly once and is cleared, so a later close or
        // timeout cannot call it again.
        if (FriendMessageDialogCall != null)
        {
            FriendMessageDialogCall(false);
            FriendMessageDialogCall = null;
        }

        // Stops the four-second auto-close; stopping by name works because the coroutine is
        // started by the same string.
        StopCoroutine("CloseFriendMessageDialogCall");
    }

    void ConfirmFriendMessageDialog(GameObject go)
    {
        friendMessageDialog.SetActive(false);
        if (FriendMessageDialogCall != null)
        {
            // Confirming is the only path that gives the callback true.
            FriendMessageDialogCall(true);
            FriendMessageDialogCall = null;
        }

        StopCoroutine("CloseFriendMessageDialogCall");
    }

    public void ShowFriendMessageDialog(string friendName, int type, Action<bool> call = null)
    {
        // friendName：好友昵称

        StopCoroutine("CloseFriendMessageDialogCall");
        if (FriendMessageDialogCall != null)
        {
            FriendMessageDialogCall(false);
            FriendMessageDialogCall = null;
        }

        friendMessageDialogTween.ResetToBeginning();
        friendMessageDialogTween.PlayForward();
        messageDialogFriendName.text = friendName;
        // The localization key is built from type. Example: type 1 gives "0" + 7069, which is
        // "07069".
        messageDialogContent.key = "0" + (7068 + type);

        // The confirm label key depends on whether a callback was passed.
        if (call != null)
        {
            FriendMessageDialogCall = call;
            messageDialogConfirmBtnText.key = "07061";
        }
        else
        {
            FriendMessageDialogCall = null;
            messageDialogConfirmBtnText.key = "07067";
        }


        friendMessageDialog.SetActive(true);

        // Started by name so that StopCoroutine with the same string can cancel it.
        StartCoroutine("CloseFriendMessageDialogCall");
    }

    IEnumerator CloseFriendMessageDialogCall()
    {
        yield return new WaitForSeconds(4f);
        // The timeout is routed through the close handler, so an unanswered dialog counts as
        // declined.
        CloseFriendMessageDialog(messageDialogCloseBtn);
    }
    #endregion

    public void ChangeName(GameObject go)
    {
        NGUITools.SetActive(UIMgr.GetInstance().NamePanel, true);
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }
        if (GL.isUseTD)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("修改昵称", 1);
            TalkingDataGA.OnEvent("主界面", dic);
        }
    }

    public void OpenShop(GameObject go)
    {
        NGUITools.SetActive(UIMgr.GetInstance().ShopPanel, true);
        HideAllButton();
        // Opens the shop on the box tab and also shows the gift panel, unlike OpenShopForActivity,
        // which uses the change tab and shows no gift panel.
        UIMgr.GetInstance().ShopPanel.gameObject.transform.FindChild("box").GetComponent<UIToggle>().OnClick();
        UIMgr.GetInstance().ShopPanel.gameObject.transform.FindChild("box").GetComponent<UIToggle>().startsActive = true;
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }

        string pageToOpen = GiftManager.FilterShowGift();

        GiftManager.Instance.ShowGiftPanel();

        if (GL.isUseTD)
        {

            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("变身", 1);
            TalkingDataGA.OnEvent("主界面", dic);
        }
    }


    public void OpenShopForActivity()
    {
        NGUITools.SetActive(UIMgr.GetInstance().ShopPanel, true);
        HideAllButton();
        UIMgr.GetInstance().ShopPanel.gameObject.transform.FindChild("change").GetComponent<UIToggle>().OnClick();
        UIMgr.GetInstance().ShopPanel.gameObject.transform.FindChild("change").GetComponent<UIToggle>().startsActive = true;
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }
    }

    IEnumerator MatchMakingConnectAndStartMatching(int id)
    {
        // Polls isConnecting at the end of each frame until the attempt settles. On failure the
        // disconnect notice is shown and isplay stays set, so a retry only has to wait out the
        // one-second guard.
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

        if (GL.isUseTD)
        {
            var dic = new Dictionary<string, object>();
            dic.Add("匹配服务器开始匹配", 1);
            TalkingDataGA.OnEvent("匹配服务器开始匹配", dic);
        }

        // The game mode is set from the id, 8 or 9 from the callers here, before the match request
        // is sent.
        GameCtrlManager.gameMode = (GameMode)id;
        // OnStartMatchingSuccess is the continuation; it starts the second connection stage.
        User.Local.StartMatching(User.Local.PrimaryKey, id.ToString(), level, OnStartMatchingSuccess);

    }

    void OnStartMatchingSuccess()
    {
        // Logs the room id and gameplay address that GamePlayConnectAndEnterReady then uses.
        Debug.Log("返回匹配成功消息：startMatchingMsg.RoomId=======" + URLConfig.roomID +
         "        startMatchingMsg.FightIpPort======" + URLConfig.GamePlayURL);
        StartCoroutine(GamePlayConnectAndEnterReady());
    }

    IEnumerator GamePlayConnectAndEnterReady()
    {

        // Same polling pattern as the matchmaking stage, but against the gameplay server.
        MessageProcesser_GamePlay.Instance.Connect();

        while (MessageProcesser_GamePlay.Instance.isConnecting)
        {
            yield return new WaitForEndOfFrame();
        }

        if (!MessageProcesser_GamePlay.Instance.isConnected)
        {
            UIMgr.GetInstance().ShowDiscon();
            Debug.Log("MessageProcesser_GamePlay.Instance.isConnected=====" + MessageProcesser_GamePlay.Instance.isConnected);
            yield break;
        }
        if (GL.isUseTD)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("连接游戏服准备进入游戏", 1);
            TalkingDataGA.OnEvent("连接游戏服准备进入游戏", dic);
        }

        // Enters ready in the room from URLConfig.roomID; OnEnterReadySuccess finishes the flow.
        User.Local.EnterReady(User.Local.PrimaryKey, null, URLConfig.roomID, true, true, 1, false, OnEnterReadySuccess);


        if (GL.isUseTD)
        {
            TDGAMission.OnBegin("新手引导-引导界面");
            TDGAMission.OnCompleted("新手引导-进入游戏");
        }

    }

    public void OpenGamePanel()
    {
        // Swaps from the menu to the game: game and chat panels on, main, control and room panels
        // off, then the chat is set up.
        NGUITools.SetActive(UIMgr.GetInstance().GamePanel, true);
        NGUITools.SetActive(UIMgr.GetInstance().ChatPanel, true);
        NGUITools.SetActive(UIMgr.GetInstance().MainPanel, false);
        NGUITools.SetActive(UIMgr.GetInstance().ControlPanel, false);
        NGUITools.SetActive(UIMgr.GetInstance().RoomPanel, false);
        UIMgr.GetInstance().uiChat.InitChat();
        UIMgr.GetInstance().uiChat.InitUI();
    }

    void OnEnterReadySuccess()
    {
        Debug.Log("进入游戏成功··················································");
        // Clearing isplay lets the start buttons work again without waiting out the one-second
        // guard.
        isplay = false;
        #region  教案
        // Players with IsTeach false get the guide panel, with the control mask turned on when a
        // GameCtrlManager exists.
        if (!User.Local.IsTeach)
        {
            if (GameCtrlManager.Instance != null)
                GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
            UIMgr.GetInstance().GuidePanel.SetActive(true);
        }

        #endregion
        User.Local.EnterSceneComplete(null);

        if (GL.isUseTD)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("链接战斗服进入游戏", 1);
            TalkingDataGA.OnEvent("链接战斗服进入游戏", dic);
        }
    }

    public void ShowNameColor()
    {
        // Defaults to white; a configured color's 0–255 channels are scaled to 0–1. Example: 255,
        // 128, 0 gives 1, about 0.502, 0.
        float r = 1;
        float g = 1;
        float b = 1;
        if (User.Local.UserExtra != null && GameSettings.TORVATRAColorCfg.GetData(User.Local.UserExtra.nameColorId) != null)
        {
            r = GameSettings.TORVATRAColorCfg.GetData(User.Local.UserExtra.nameColorId).r / 255f;
            g = GameSettings.TORVATRAColorCfg.GetData(User.Local.UserExtra.nameColorId).g / 255f;
            b = GameSettings.TORVATRAColorCfg.GetData(User.Local.UserExtra.nameColorId).b / 255f;
        }
        name.color = new Color(r, g, b, 1);
    }

    public void ShowCharacter()
    {
        // Hides every model first, then shows the child named by the skin's prefabName; if no
        // child has that name, all models stay hidden.
        for (int i = 0; i < character3D.transform.childCount; i++)
        {
            character3D.transform.GetChild(i).gameObject.SetActive(false);
        }

        if (User.Local.UserCharacter != null && character3D.transform.Find(GameSettings.TORVATRASkinCfg.GetData(User.Local.UserCharacter.usingCharacterId).prefabName) != null)
            character3D.transform.Find(GameSettings.TORVATRASkinCfg.GetData(User.Local.UserCharacter.usingCharacterId).prefabName).gameObject.SetActive(true);
    }


    public void SetWaitMatchUI(bool isShow)
    {
        waitMatchUI.SetActive(isShow);
        // isplay is cleared whether the overlay is shown or hidden.
        isplay = false;
        //当显示马上匹配界面时,销毁界面上所有的tweenner组件

        if (isShow)
        {
            UITweener[] tweenners = waitMatchUI.GetComponentsInChildren<UITweener>();
            foreach (UITweener t in tweenners)
            {
                // The class's own Destroy takes no arguments, so this call resolves to
                // UnityEngine.Object.Destroy and removes the tween component.
                Destroy(t);
            }
        }
    }

    public void CancelMatch(GameObject go)
    {
        Debug.LogError("取消匹配");
        // Only sends the cancel request; the overlay is not hidden here.
        User.Local.CancelMatch(null);


    }

    private void OpenGiftPanel(GameObject go)
    {
        GiftManager.Instance.ShowGiftPanel();
    }

    public void OpenActivitiesPanel(GameObject go)
    {
        Debug.Log("打开活动界面，" + go.name, go);
        UIMgr.GetInstance().ActivitiesPanel.SetActive(true);
    }

    void OnEnable()
    {
        // Runs each time the menu is enabled; the first time is after Awake and before Start, when
        // the gift fields are already set.
        RefreshGiftBtn();

        if (mainShowCount > 1)
        {
            mainShowCount++;
            string pageToOpen = GiftManager.FilterShowGift();

            GiftManager.Instance.ShowGiftPanel();
        }
    }
    float startGameTime;
    /// <summary>
    /// Static gate checked by OpenAdvertisement; nothing in this class sets it to true.
    /// </summary>
    public static bool isInit = false;

    /// <summary>
    /// Notice-panel gate used by ShowUI: reset to 1 in Awake and incremented after each ShowUI
    /// call.
    /// </summary>
    private int count = 1;
    private int mainShowCount = 1;

    void RefreshGiftBtn()
    {
        // All gift buttons are hidden first, so at most one is visible afterwards.
        gift_ProudGirl.SetActive(false);
        gift_LittleGirl.SetActive(false);
        gift_DoubleCoins.SetActive(false);
        gift_AdsRemove.SetActive(false);
        gift_FirstPack.SetActive(false);
        gift_SantaPack.SetActive(false);

        // When the current id is "-1" or a gift already bought, an open gift panel is closed and
        // FilterShowGift is asked for a new choice. A non-empty id that is not a number makes
        // int.Parse throw FormatException.
        if (GiftManager.currShowGiftId.Equals("-1") ||
            (!string.IsNullOrEmpty(GiftManager.currShowGiftId) && User.Local.haveBuyChargeIds.Contains( int.Parse(GiftManager.currShowGiftId))))
        {
            if (GiftManager.Instance.gameObject.activeSelf)
            {
                GiftManager.Instance.CloseGiftPanel(null);
            }
            GiftManager.FilterShowGift();
        }

        string giftId = GiftManager.currShowGiftId;
        // Each listed id turns on one button; any other id, including "-1", leaves them all
        // hidden.
        if (giftId.Equals("6"))
        {
            gift_ProudGirl.SetActive(true);
        }
        else
        if (giftId.Equals("7"))
        {
            gift_LittleGirl.SetActive(true);
        }
        else
        if (giftId.Equals("5"))
        {
            gift_DoubleCoins.SetActive(true);
        }
        else 
        if (giftId.Equals("13"))
        {
            gift_FirstPack.SetActive(true);
        }
        else
        if (giftId.Equals("14"))
        {
            gift_SantaPack.SetActive(true);
        }
        else
        if (giftId.Equals("8"))
        {
            gift_AdsRemove.SetActive(true);
        }
    }

    void ChangeLanguage()
    {
        // Language 1 changes nothing. For language 2, gift "13" is re-filtered and the buttons
        // redrawn.
        if (GL.Language == 1)
        {
            //ChinaMainLand
        }
        else if (GL.Language == 2 && GiftManager.currShowGiftId.Equals("13"))
        {
            // firstpack 在台湾没有
            string pageToOpen = GiftManager.FilterShowGift();

            RefreshGiftBtn();
        }
    }
}
