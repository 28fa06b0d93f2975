using UnityEngine;
using System.Collections;
using MMOGameNetwork;
using ProtoBuf;
using DorsaVik;
using System;
using System.Collections.Generic;
using com.dorsavik.protobuf;

/// <summary>
/// A sealed MonoBehaviour whose most recently awakened copy is reached through GetInstance; the
/// public delegate fields below act as change notifications that handlers raise after they have
/// stored new data.
/// </summary>
public sealed class LocalUser : MonoBehaviour {
    /// <summary>
    /// These are public delegate fields rather than events, so any code holding the instance can
    /// assign or invoke them; assigning with = instead of += drops every earlier subscriber.
    /// </summary>
    public System.Action SignChanged;//签到
    public System.Action ChangeTitle;
    public Action ActionUpdateChangeCharacter;
    public System.Action ChangeTrack;//修改道具
    public System.Action ADChanged;//更新IOS广告
    public System.Action ShowInitInterstitialAd;//显示ios广告
    public System.Action ADClickChanged;//更新安卓广告
    public System.Action RefreshCoin;//钱币修改
    public System.Action PlayBoom;//炸弹
    public Action<string, string, int, string> ActionChatVoice;//接收聊天语音
    public Action<int, int> ActionPing;//ping
    public System.Action Changed;
    public System.Action ModelChanged;//形象修改
    public System.Action ColorChanged;//颜色修改
    public System.Action ShapeChanged;//形体
    /// <summary>
    /// Raised only by the reconnect handler, with the reply's second value, and only when that
    /// value is nonzero.
    /// </summary>
    public System.Action<int> TimeChanged;//时间更新
    public System.Action UserInfoChanged;//玩家属性
    public System.Action FirstPlayChanged;//进入开始界面
    public System.Action GameOverChanged;//游戏终止
    public System.Action MessageChanged;//进入游戏
    public System.Action<S2CChat> ChatMessageChanged;//聊天
    public System.Action<int> HiderChanged;//藏匿者
    public System.Action<int> SeekerChanged;//寻找者
    /// <summary>
    /// Raised by CoroutineAgainChange after its callback, with the cosplayId list from the reply.
    /// </summary>
    public System.Action<List<int>> PropChanged;//再次扮演
    public System.Action RankHideChanged;//躲藏者排行
    public System.Action RankSeekChanged;//寻找者排行
    public System.Action IceGameOverChanged;//冻伤结束
    public System.Action IceGameState;//冻伤状态
    public System.Action ChangeLanguage;//修改语言
    public System.Action ExchangeSuccess;//登录成功
    public System.Action ActivityChanged;//Activity广告位状态改变
    public System.Action BoxInfoChanged;//BoxInfo的内容改变
    public System.Action ActivityChangedEvent;//活动返回

    /// <summary>
    /// PrimaryKey returns this literal until Login succeeds and replaces it with the key from the
    /// login reply.
    /// </summary>
    private string m_PrimaryKey = "1111111";
    /// <summary>
    /// NickName returns this literal until Login, a successful CoroutineChangeName or any
    /// CoroutineRandomName reply overwrites it.
    /// </summary>
    private string m_NickName = "李大山";
    private string m_Matchurl;
    private bool m_IsTeach;
    private int m_suggestNum = 0;
    /// <summary>
    /// Private and never written in this class, so ChannelID always returns this value.
    /// </summary>
    private int m_channelId = 9535;
    /// <summary>
    /// Written only by Login, from the reply's SignDays; the sign-in reply and the sign push change
    /// m_ConfirmDays and m_IsConfirm instead.
    /// </summary>
    private int m_SignDay;//标识玩家未签到
    private int signType;//无广告签到方式  0代表双倍，1代表额外获得3天
    private int m_ConfirmDays;//累计签到
    /// <summary>
    /// Stays 1 until Login copies GoldMultiple from the reply; nothing else in the class changes
    /// it.
    /// </summary>
    private int m_goldMultiple = 1;
    private bool m_IsConfirm;//今天是否签到
    /// <summary>
    /// Login and the haveBuyChargeIds setter replace the whole list object, so a caller that kept
    /// the old list does not see the new contents.
    /// </summary>
    private List<int> m_chargeIds = new List<int>();
    /// <summary>
    /// This and the other profile objects below stay null until Login assigns them from the reply;
    /// the handlers that edit them assume Login has already run.
    /// </summary>
    private PbCurrency m_PbCurrency;
    private PbUserExtra m_UserExtra;
    private PbUserStatistics m_UserStatistics;
    private PbUserLevel m_UserLevel;
    private PbUserCharacter m_UserCharacter;
    private PbUserStorage m_UserStorage;
    private PBUserTrack m_UserTrack;
    private PBUserActive m_UserActive;
    private int m_FacebookInvite;
    /// <summary>
    /// Set from the login reply, and also writable from outside through the shieldAdvertisement
    /// property.
    /// </summary>
    private bool m_shieldAdvertisement = false;
    /// <summary>
    /// Stays empty until Login copies userStatistics.shareAddress.
    /// </summary>
    private string m_shareURL = string.Empty;
    private bool m_IsNewUser;
    /// <summary>
    /// Main and part advert counts are written both by Login, from userStatistics, and by each
    /// UpdateADChange push.
    /// </summary>
    private int countMainOpenAD;
    /// <summary>
    /// Null until the first PlayAdvertisement message arrives; that handler stores the message's
    /// own list.
    /// </summary>
    private List<int> numAD;
    private int countPartOpenAD;
    public PBUserFriendUpdate friendsUpdate = new PBUserFriendUpdate();
    public List<InviteFriendsInfo> inviteFriend = new List<InviteFriendsInfo>();//邀请队友需要的id和名称等
    /// <summary>
    /// Assigned from the login reply or from outside through the UserBarrage setter.
    /// </summary>
    private PBUserBarrage m_UserBarrage = null;//弹幕信息

    /// <summary>
    /// Filled only by Login in this class; public, so other code may replace it.
    /// </summary>
    public PBUserActivity UserActivity;//活动内容
    /// <summary>
    /// Keyed by each SimpleActivity's id and rebuilt from scratch whenever the ActivityList setter
    /// is used.
    /// </summary>
    public Dictionary<string, SimpleActivity> ActivityListDict = new Dictionary<string, SimpleActivity>();//活动列表
    #region
    /// <summary>
    /// Read-only view of the multiplier copied at login; it is 1 before Login.
    /// </summary>
    public int goldMultiple
    {
        get { return m_goldMultiple; }
    }
    public bool shieldAdvertisement
    {
        get { return m_shieldAdvertisement; }
        set { m_shieldAdvertisement = value; }
    }
    /// <summary>
    /// The setter swaps the list reference instead of copying items, so the caller's list becomes
    /// the stored one.
    /// </summary>
    public List<int> haveBuyChargeIds
    {
        get { return m_chargeIds; }
        set { m_chargeIds = value; }
    }
    public PBUserBarrage UserBarrage
    {
        get { return m_UserBarrage; }
        set { m_UserBarrage = value; }
    }
    /// <summary>
	/// Gets the primary key.
	/// </summary>
	/// <value>The primary key.</value>
	public string PrimaryKey
    {
        get { return m_PrimaryKey; }
    }
    /// <summary>
    /// Gets the name of the nick.
    /// </summary>
    /// <value>The name of the nick.</value>
    public string NickName
    {
        get { return m_NickName; }
    }
    /// <summary>
    /// Gets the name of the Matchurl.
    /// </summary>
    /// <value>The name of the Matchurl.</value>
    public string Matchurl
    {
        get { return m_Matchurl; }
    }
    /// <summary>
    /// Gets whether to trun on the tutorial
    /// </summary>
    public bool IsTeach
    {
        get { return m_IsTeach; }
    }
    /// <summary>
    /// 平台聊天对应ID
    /// </summary>
    /// <value>The channel identifier.</value>
    public int ChannelID
    {
        get { return m_channelId; }
    }
    /// <summary>
    /// 截图后的分享URL
    /// </summary>
    public string ShareURL
    {
        get { return m_shareURL; }
    }
    /// <summary>
    /// Gets whether the user will signed in
    /// </summary>
    public bool IsNewUser
    {
        get { return m_IsNewUser; }
    }
    /// <summary>
    /// Gets the consection sign of the user
    /// </summary>
    public int SignDay
    {
        get { return m_SignDay; }
    }
    /// <summary>
    /// Gets the cumulative sign of the user
    /// </summary>
    public int ConfirmDay
    {
        get { return m_ConfirmDays; }
    }
    /// <summary>
    /// Gets Whether the user sign in today
    /// </summary>
    public bool IsConfirm
    {
        get { return m_IsConfirm; }
    }
    /// <summary>
    /// Gets The free sign method
    /// </summary>
    public int SignType
    {
        get { return signType; }
    }

    /// <summary>
    /// Reward the number of wizards
    /// </summary>
    public int CountMainOpenAD
    {
        // Reflects whichever came last, the login reply or an advertisement-count push.
        get { return countMainOpenAD; }
    }
    /// <summary>
    /// Reward the number of interactions
    /// </summary>
    public int CountPartOpenAD
    {
        get { return countPartOpenAD; }
    }
    /// <summary>
    /// ID of the wizard
    /// </summary>
    public List<int> NumAD
    {
        // Returns null before any PlayAdvertisement message has been handled.
        get { return numAD; }
    }
    /// <summary>
    /// User's gold and diamonds
    /// </summary>
    public PbCurrency PbCurrency
    {
        // UpdateCurrency swaps in a new PbCurrency instead of editing this one, so a caller that
        // keeps the returned object sees old gold values after the next update; read the property
        // again instead.
        get { return m_PbCurrency; }
    }
    /// <summary>
    /// User's skill
    /// </summary>
    public PbUserExtra UserExtra
    {
        get { return m_UserExtra; }
    }
    /// <summary>
    /// User Game Statistics
    /// </summary>
    public PbUserStatistics UserStatistics
    {
        get { return m_UserStatistics; }
    }
    /// <summary>
    /// Player rating
    /// </summary>
    public PbUserLevel UserLevel
    {
        get { return m_UserLevel; }
    }
    /// <summary>
    /// Model of the player
    /// </summary>
    public PbUserCharacter UserCharacter
    {
        // UpdateUserCharacter edits this object in place, so a kept reference stays current;
        // Login, however, replaces it with a new object.
        get { return m_UserCharacter; }
    }
    /// <summary>
    /// Items that players buy
    /// </summary>
    public PbUserStorage UserStorage
    {
        get { return m_UserStorage; }
    }
    /// <summary>
    /// Track the bonus in the award time
    /// </summary>
    public PBUserTrack UserTrack
    {
        get { return m_UserTrack; }
    }
    /// <summary>
    /// Active rewards
    /// </summary>
    public PBUserActive UserActive
    {
        get { return m_UserActive; }
        set { m_UserActive = value; }
    }
    /// <summary>
    /// Number of bonus obtained by sharing Facebook today
    /// </summary>
    public int FacebookInvite
    {
        get { return m_FacebookInvite; }
    }

    #endregion

    /// <summary>
    /// Write-only: it clears ActivityListDict and re-adds every entry by id. Two entries with the
    /// same id make Dictionary.Add throw an ArgumentException, leaving the dictionary holding only
    /// the entries added before the duplicate.
    /// </summary>
    public S2CActivityList ActivityList
    {
        set
        {
            ActivityListDict.Clear();
            for (int i = 0; i < value.activityList.Count; i++)
            {
                ActivityListDict.Add(value.activityList[i].id, value.activityList[i]);
            }
        }
    }

    /// <summary>
    /// Overwritten by every Awake, so with several components the last one awakened wins; null
    /// before any Awake.
    /// </summary>
    private static LocalUser instance;
    public static LocalUser GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// Publishing the instance first and creating empty collections lets handlers and UI add or
    /// iterate before any server data arrives. Notice, NoticeEn, VictoryList, KillList and
    /// RankRewardList are not created here and stay null until something assigns them.
    /// </summary>
    private void Awake()
    {
        instance = this;
        Users = new List<PBHideUser>();
        SameCampUsers = new List<PBHideUser>();
        AllUsers = new List<PBHideUser>();
        DropBuffes = new List<PBBuffPosition>();
        InfoUsers = new List<PBHideUser>();
        RankHideUsers = new List<PBHideUser>();
        RankSeekUsers = new List<PBHideUser>();
        Buffers = new Dictionary<string, PBBuffPosition>();
        UsersDict = new Dictionary<string, PBHideUser>();
    }
    /// <summary>
    /// When go is active, Unity runs Awake inside AddComponent, so instance is already set by the
    /// time this returns; setting enabled to false afterwards does not undo that.
    /// </summary>
    public static LocalUser Construct(GameObject go)
    {
        LocalUser ret = go.AddComponent<LocalUser>();
        ret.enabled = false;
        return ret;
    }
    /// <summary>
    /// Public game-state fields, filled by the reconnect handler, by Login or by code outside this
    /// class.
    /// </summary>
    public bool IsGetRankReward;
    public List<PbItem> RankRewardList;
    /// <summary>
    /// Login sets this and CanRewardKill to true when the leaderboard state is 1 and never resets
    /// them to false, so a true from an earlier login stays.
    /// </summary>
    public bool CanRewardVictory;
    public bool CanRewardKill;
    public int LastKillRank;//上局击杀排名
    public int LastVictoryRank;//上局胜利排名
    public PBLeaderboardInfo UserVictoryLeaderboradInfos;
    public PBLeaderboardInfo UserKillLeaderboradInfos;
    /// <summary>
    /// After a successful reconnect, Users, AllUsers and InfoUsers all point to the same received
    /// list, so editing one edits the others.
    /// </summary>
    public List<PBHideUser> Users;
    public List<PBHideUser> SameCampUsers;
    public List<PBHideUser> AllUsers;
    /// <summary>
    /// Replaced on reconnect by a dictionary that CommonMethod.CopyListToDict builds from the
    /// received users.
    /// </summary>
    public Dictionary<string, PBHideUser> UsersDict;
    /// <summary>
    /// Replaced on reconnect by the room's roomBuff list from the reply.
    /// </summary>
    public List<PBBuffPosition> DropBuffes;
    public List<PBHideUser> InfoUsers;
    public List<PBHideUser> RankHideUsers;
    public List<PBHideUser> RankSeekUsers;
    public List<S2CNoticeMsg.PBNotice> Notice;
    public List<S2CNoticeMsg.PBNotice> NoticeEn;

    /// <summary>
    /// Created empty in Awake; nothing in this class fills it.
    /// </summary>
    public Dictionary<string, PBBuffPosition> Buffers;

    public List<PBLeaderboardInfo> VictoryList;
    public List<PBLeaderboardInfo> KillList;

    public PBFriend searchFriend;

    /// <summary>
    /// Push handler for the character list; msgId is part of the handler signature and the payload
    /// comes from buffer.
    /// </summary>
    public void UpdateUserCharacter(int msgId, MemoryStream_LittleEndian buffer)
    {
        PbUserCharacter msg = new PbUserCharacter();
        msg = PBMessagenHandle.Deserialize<PbUserCharacter>(buffer);
        // A buffer that deserializes to null leaves the profile unchanged and raises nothing.
        if (msg != null)
        {
            m_UserCharacter.usingCharacterId = msg.usingCharacterId;
            // Clearing and refilling the existing list, rather than assigning msg.characterList,
            // keeps the list object that other code may already hold; usingIndex is not part of
            // this update.
            m_UserCharacter.characterList.Clear();
            for (int i = 0; i < msg.characterList.Count; i++)
            {
                m_UserCharacter.characterList.Add(msg.characterList[i]);
            }
            // Raised only after both the using id and the list are replaced, so subscribers see a
            // consistent character state.
            OnModelChanged();
        }
    }

    public void UpdateUserSign(int msgId, MemoryStream_LittleEndian buffer)
    {
        PBUserSign msg = new PBUserSign();
        msg = PBMessagenHandle.Deserialize<PBUserSign>(buffer);
        if (msg != null)
        {
            // Only the cumulative count and today's flag change here; m_SignDay keeps its login
            // value.
            m_ConfirmDays = msg.signDays;
            m_IsConfirm = msg.sign;
            if (SignChanged != null)
            {
                SignChanged();
            }
        }
    }
    public void UpdateADChange(int msgId, MemoryStream_LittleEndian buffer)
    {
        S2CAdvertisementCount msg = new S2CAdvertisementCount();
        msg = PBMessagenHandle.Deserialize<S2CAdvertisementCount>(buffer);
        if (msg != null)
        {
            // Example: a push with count 3 and partCount 1 makes CountMainOpenAD 3 and
            // CountPartOpenAD 1, replacing whatever Login stored.
            countMainOpenAD = msg.count;
            countPartOpenAD = msg.partCount;
            // ADChanged is raised only while the advertisement panel is active, whereas
            // ADClickChanged is raised on every count update.
            if (UIMgr.GetInstance().AdvertisementPanel.activeSelf)
                ADChanged();
            ADClickChanged();
        }
    }
    //发送看广告成功消息
    /*************分享获取奖励、广告不需要发送msgid，广告是false：图片模式 true视频模式******/
    /***** <param name="type">广告类型</param>  <param name="callback">Callback.</param> *****/
    public void ADSend(int type,
                                  System.Action callback = null)
    {
        // Discards the returned coroutine; callers that need to wait should use CoroutineADSend.
        CoroutineADSend(type, callback);
    }
    /// <summary>
    /// The callback runs only after the server answers through Success; the MsgAD overload of
    /// DoAction passes true, so the check inside always passes once it is reached.
    /// </summary>
    public Coroutine CoroutineADSend(int type,
                                                     System.Action callback = null)
    {
        var action = new MsgAD(type);
        return DoAction(action, result =>
        {
            if (result == true)
            {
                Debug.LogError(type);
                if (callback != null) callback();
            }
        });
    }
    /// <summary>
    /// Adapts the parameterless Success event to a bool callback. The callback is only ever called
    /// with true, and a request that never succeeds never calls it. The MsgSignIn and MsgLogin
    /// overloads below do the same, chosen by the static type of the message.
    /// </summary>
    private static Coroutine DoAction(MsgAD action, System.Action<bool> callback)
    {
        action.Success += delegate
        {
            callback(true);
        };
        return action.Send();
    }
    /// <summary>
    /// Push handler telling the client which advertisement ids may be played.
    /// </summary>
    public void PlayAdvertisement(int msgId, MemoryStream_LittleEndian buffer)
    {
        PBAllowPlayAdvertisement msg = new PBAllowPlayAdvertisement();
        msg = PBMessagenHandle.Deserialize<PBAllowPlayAdvertisement>(buffer);
        if (msg != null)
        {
            // Stores the message's own list; a later message replaces it rather than merging ids.
            numAD = msg.id;
        }
    }

    public void RankSend(System.Action callback = null)
    {
        CoroutineRankMsg(callback);
    }
    /// <summary>
    /// Builds a RankList with no arguments and returns the coroutine from its Send; no Success
    /// handler is attached here, so this class's state does not change on reply.
    /// </summary>
    public Coroutine CoroutineRankMsg(System.Action callback = null)
    {
        var rankListMsg = new RankList();

        return rankListMsg.Send();
    }
    public void UnbindFacebook(System.Action callback = null)
    {
        CoroutineUnbindFacebook(callback);
    }
    /// <summary>
    /// Same shape as the rank request: build MsgUnbindFacebook, send it, return the coroutine.
    /// </summary>
    public Coroutine CoroutineUnbindFacebook(System.Action callback = null)
    {
        var UnBindFacebookMsg = new MsgUnbindFacebook();

        return UnBindFacebookMsg.Send();
    }
    public void FacebookShare(System.Action callback = null)
    {
        CoroutineFacebookShare(callback);
    }
    /// <summary>
    /// Sends MsgFacebookShare with no local follow-up on reply.
    /// </summary>
    public Coroutine CoroutineFacebookShare(System.Action callback = null)
    {
        var ShareFacebookMsg = new MsgFacebookShare();

        return ShareFacebookMsg.Send();
    }
    public void RewardRankList(int type, System.Action callback = null)
    {
        CoroutineRewardRankMsg(type, callback);
    }
    /// <summary>
    /// Forwards type unchanged to RewardRankList and returns its Send coroutine.
    /// </summary>
    public Coroutine CoroutineRewardRankMsg(int type, System.Action callback = null)
    {
        var rewardrankList = new RewardRankList(type);
        return rewardrankList.Send();
    }
    /// <summary>
    /// Push handler for the outcome of a character change or purchase.
    /// </summary>
    public void UpdateChangeCharacter(int msgId, MemoryStream_LittleEndian buffer)
    {
        S2CUpdateCharacter_Ret msg = new S2CUpdateCharacter_Ret();
        msg = PBMessagenHandle.Deserialize<S2CUpdateCharacter_Ret>(buffer);
        if (msg != null)
        {
            // Writes the same GL fields that CoroutineSendModelID writes, so whichever reply
            // arrives last decides GL.isBuySkin and GL.skinID.
            GL.isBuySkin = msg.success;
            GL.skinID = msg.characterId;
            if (ActionUpdateChangeCharacter != null)
                ActionUpdateChangeCharacter();
        }
    }

    /// <summary>
    /// Push handler for the player's gold and diamonds.
    /// </summary>
    public void UpdateCurrency(int msgId, MemoryStream_LittleEndian buffer)
    {
        PbCurrency msg = new PbCurrency();
        msg = PBMessagenHandle.Deserialize<PbCurrency>(buffer);
        if (msg != null)
        {
            // Plays the coin effect only when gold rises: 100 to 150 plays it, 150 to 120 or 150
            // to 150 does not. Diamonds are not compared.
            if (m_PbCurrency.gold < msg.gold)
            {
                UIMgr.GetInstance().uiEffect.CloneJinBi();
            }
            // The whole PbCurrency object is replaced, and Changed is raised only after the new
            // value is stored.
            m_PbCurrency = msg;
            OnChanged();
        }
    }
    /// <summary>
    /// These helpers wrap the null check around each delegate, so a notification with no
    /// subscribers does nothing instead of throwing.
    /// </summary>
    private void OnModelChanged()
    {
        if (ModelChanged != null)
            ModelChanged();
    }
    private void OnChanged()
    {
        if (Changed != null)
            Changed();
    }
    private void OnColorChanged()
    {
        if (ColorChanged != null)
            ColorChanged();
    }
    private void OnShapeChanged()
    {
        if (ShapeChanged != null)
            ShapeChanged();
    }

    //发送爆炸开始消息
    public void BombStartAction(PBPosition position = null,
                                     string attackerId = null, System.Action callback = null)
    {
        // Fire-and-forget form; the coroutine from CoroutineBombStartAction is dropped.
        CoroutineBombStartAction(position, attackerId, callback);
    }
    /// <summary>
    /// Success only forwards to callback; nothing local changes here, in contrast to handlers such
    /// as CoroutineChangeColor that store reply data before notifying.
    /// </summary>
    public Coroutine CoroutineBombStartAction(PBPosition position = null,
                                                          string attackerId = null, System.Action callback = null)
    {
        var action = new MsgBombStartAction(position, attackerId);
        action.Success += delegate
        {
            if (callback != null) callback();
        };
        return action.Send();
    }
    //发送爆炸范围内消息
    public void BombAction(string beAttackerId = null,
                                     string attackerId = null, System.Action callback = null)
    {
        // Fire-and-forget form of CoroutineBombAction.
        CoroutineBombAction(beAttackerId, attackerId, callback);
    }
    public Coroutine CoroutineBombAction(string beAttackerId = null,
                                                      string attackerId = null, System.Action callback = null)
    {
        // Both ids are passed straight into MsgBombAction; no local state is touched when the
        // reply arrives.
        var action = new MsgBombAction(beAttackerId, attackerId);
        action.Success += delegate
        {
            if (callback != null) callback();
        };
        return action.Send();
    }
    //使用道具
    public void CastBuffAction(PBPosition position = null,
                                     int buffId = 0, System.Action callback = null)
    {
        CoroutineCastBuffAction(position, buffId, callback);
    }
    public Coroutine CoroutineCastBuffAction(PBPosition position = null,
                                                      int buffId = 0, System.Action callback = null)
    {
        // buffId defaults to 0 when omitted and is passed straight into the message.
        var action = new MsgCastBuffAction(position, buffId);
        action.Success += delegate
        {
            if (callback != null) callback();
        };
        return action.Send();
    }
    /// <summary>
    /// 发送位置变化消息
    /// </summary>
    public void PositionChange(PBPosition position, string id = null, System.Action callback = null)
    {
        // Fire-and-forget form of CoroutinePositionChange.
        CoroutinePositionChange(position, id, callback);
    }
    public Coroutine CoroutinePositionChange(PBPosition position, string id = null, System.Action callback = null)
    {
        // position is required; id may be null and is passed into MsgPositionChange unchanged.
        var PositionChangeMsg = new MsgPositionChange(position, id);
        PositionChangeMsg.Success += delegate
        {
            if (callback != null) callback();
        };

        return PositionChangeMsg.Send();
    }
    //发送击中协议
    public void HitAction(string beAttackerId = null,
                                     string attackerId = null, int p1 = 0, int p2 = 0, int p3 = 0, System.Action callback = null)
    {
        CoroutineHitAction(beAttackerId, attackerId, p1, p2, p3, callback);
    }
    public Coroutine CoroutineHitAction(string beAttackerId = null,
                                      string attackerId = null, int p1 = 0, int p2 = 0, int p3 = 0, System.Action callback = null)
    {
        // p1, p2 and p3 default to 0 and are forwarded to MsgHitAction in order, uninterpreted
        // here.
        var action = new MsgHitAction(beAttackerId, attackerId, p1, p2, p3);
        action.Success += delegate
        {
            if (callback != null) callback();
        };
        return action.Send();
    }
    //发送抚摸协议
    public void UserAction(string userId = null,
                                    int type = 0, System.Action callback = null)
    {
        CoroutineUserAction(userId, type, callback);
    }
    public Coroutine CoroutineUserAction(string userId = null,
                                                     int type = 0, System.Action callback = null)
    {
        // userId and type go straight into MsgUserAction; reply handling only invokes callback.
        var action = new MsgUserAction(userId, type);
        action.Success += delegate
        {
            if (callback != null) callback();
        };
        return action.Send();
    }
    //发送心跳包
    public void Ping(int clientTime, int ping, System.Action<int, int> callback = null)
    {
        // Each call sends two things: a heartbeat on the game-play socket, then a MsgPing whose
        // reply carries back the client time and ping values.
        MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.SendHeartbeatMessage();
        CoroutinePing(clientTime, ping, callback);
    }
    public Coroutine CoroutinePing(int clientTime, int ping, System.Action<int, int> callback = null)
    {
        var enterReadyMsg = new MsgPing(clientTime, ping);
        enterReadyMsg.Success += delegate
        {
            // The values passed to callback are read from the message object after the reply, not
            // the clientTime and ping arguments given to CoroutinePing.
            if (callback != null) callback(enterReadyMsg.ClientTime, enterReadyMsg.Ping);
            Debug.LogError("心跳包返回" + "clientTime" + enterReadyMsg.ClientTime + "     " + "ping======" + enterReadyMsg.Ping);
        };
        return enterReadyMsg.Send();
    }


    //拾取道具消息协议
    public void PickUpDropItem(string userId, string buffId, System.Action callback = null)
    {
        CoroutinePickUpDropItem(userId, buffId, callback);
    }
    public Coroutine CoroutinePickUpDropItem(string userId, string buffId, System.Action callback = null)
    {
        // Logs both ids before the request goes out, so the log shows the attempt even if no
        // Success follows.
        Debug.Log("发送捡起buff消息" + "userId====" + userId + "     buffId======" + buffId);
        var action = new MsgPickUpDropItem(userId, buffId);
        action.Success += delegate
        {
            if (callback != null) callback();
        };
        return action.Send();
    }
    /// <summary>
    /// 上传新手引导步骤数
    /// </summary>
    /// <param name="step"></param>
    /// <param name="callback"></param>
    public void SendGuideStep(int step, System.Action callback = null)
    {
        CoroutineSendGuideStep(step, callback);
    }
    public Coroutine CoroutineSendGuideStep(int step, System.Action callback = null)
    {
        // Sends the tutorial step number to the server; Login later reads it back as guideStep.
        var enterReadyMsg = new MsgSendGuideStep(step);
        enterReadyMsg.Success += delegate
        {
            if (callback != null) callback();
        };
        return enterReadyMsg.Send();
    }

    //再次扮演
    public void ChangeCosPlay(System.Action callback = null)
    {
        CoroutineChangeCosPlay(callback);
    }
    public Coroutine CoroutineChangeCosPlay(System.Action callback = null)
    {
        // Takes no arguments; the new roles come back through CoroutineAgainChange rather than
        // this reply.
        var ChangeCosPlayMsg = new MsgChangeCosPlay();
        ChangeCosPlayMsg.Success += delegate
        {
            if (callback != null) callback();
        };
        return ChangeCosPlayMsg.Send();
    }
    /***主动离开***/
    public void ActiveLeaveRoom(System.Action callback = null)
    {
        CoroutineActiveLeaveRoom(callback);
    }
    public Coroutine CoroutineActiveLeaveRoom(System.Action callback = null)
    {
        // Sends MsgActiveLeaveRoom; callback runs only on Success.
        var activeLeaveRoomMsg = new MsgActiveLeaveRoom();
        activeLeaveRoomMsg.Success += delegate
        {
            if (callback != null) callback();
        };
        return activeLeaveRoomMsg.Send();
    }
    /***断线重连***/
    public void BreakReconnection(string userid, string roomid, System.Action callback = null)
    {
        CoroutineBreakReconnection(userid, roomid, callback);
    }
    public Coroutine CoroutineBreakReconnection(string userid, string roomid, System.Action callback = null)
    {
        // Rebuilds the whole game view from one server reply after a dropped connection.
        var breakReconnectionMsg = new MsgBreakReconnection(userid, roomid);
        breakReconnectionMsg.Success += delegate
        {
            // callback runs before any state below is updated, so it still sees the previous
            // GL.isReconnect and user lists.
            if (callback != null) callback();
            GL.isGameReconnect = false;
            // GL.isReconnect takes the server's result; together with activeSend it chooses
            // between rebuilding the game and showing the disconnect UI.
            GL.isReconnect = breakReconnectionMsg.RecvData.result;

            // The rebuild runs only when the server accepted the reconnect and activeSend is
            // false; every other combination takes the disconnect path.
            if (GL.isReconnect && !breakReconnectionMsg.RecvData.activeSend)
            {
                // All three lists receive the same list object from the reply.
                Users = breakReconnectionMsg.RecvData.users;
                AllUsers = breakReconnectionMsg.RecvData.users;
                InfoUsers = breakReconnectionMsg.RecvData.users;
                UsersDict = CommonMethod.CopyListToDict(breakReconnectionMsg.RecvData.users);

                // Copies isDeath, second and killNum by position into User.Local.InfoUsers, so
                // that list must hold at least as many entries as the reply's users or the indexer
                // throws.
                for (int i = 0; i < breakReconnectionMsg.RecvData.users.Count; i++)
                {
                    User.Local.InfoUsers[i].isDeath = breakReconnectionMsg.RecvData.users[i].isDeath;
                    User.Local.InfoUsers[i].second = breakReconnectionMsg.RecvData.users[i].second;
                    User.Local.InfoUsers[i].killNum = breakReconnectionMsg.RecvData.users[i].killNum;
                }
                // The flag stays true only while the map is rebuilt and the room-state messages
                // below are replayed, and is cleared again once they have run.
                GameCtrlManager.isReconnect = true;
                // The map is rebuilt from the reply's mapId and hideObjs before member lists are
                // cleared and the state messages are replayed.
                GameCtrlManager.Instance.InitMap(breakReconnectionMsg.RecvData.mapInfo.mapId, breakReconnectionMsg.RecvData.mapInfo.hideObjs);
                GameCtrlManager.Instance.ClearMemberLists();
                // Any roomState other than 1, 2 or 3 does nothing here, like 0.
                switch (breakReconnectionMsg.RecvData.roomState)
                {
                    case 0://成员状态
                        break;
                    case 1://倒计时状态
                        GL.isOpenChat = false;
                        // Replays the wait-for-users server message locally with a null payload so
                        // the normal handler restores the countdown view.
                        GameCtrlManager.SeverMSGListener.Invoke((int)ProtocolEnum.S2C_ROOM_WAIT_USER, null);
                        break;
                    case 2://匹配状态
                        GL.isOpenChat = true;
                        // FirstPlayChanged is raised before the role-allot message is replayed, so
                        // subscribers can set up the start screen first.
                        if (FirstPlayChanged != null)
                        {
                            FirstPlayChanged();
                        }
                        GameCtrlManager.SeverMSGListener.Invoke((int)ProtocolEnum.S2C_ROLE_ALLOT, null);
                        break;
                    case 3://游戏进行状态
                        // Teammates are generated from the received users before the game-start
                        // message is replayed.
                        GameCtrlManager.Instance.GenerateSearchTeamMate(breakReconnectionMsg.RecvData.users);
                        GameCtrlManager.SeverMSGListener.Invoke((int)ProtocolEnum.S2C_GAME_START, null);
                        // The explosion message is replayed only when the reply has explosion set
                        // and EventMg.RampageMSG has a subscriber.
                        if (breakReconnectionMsg.RecvData.explosion && EventMg.RampageMSG != null)
                            EventMg.RampageMSG((int)ProtocolEnum.S2C_EXPLOSION);
                        break;
                }
                // Replaces the dropped-item list with the room's current buffs from the reply.
                User.Local.DropBuffes = breakReconnectionMsg.RecvData.roomBuff;
                GameCtrlManager.Instance.ListenerPickAction(ProtocolEnum.S2C_SEEKER_DEATH_BALANCE, 1);
                GameCtrlManager.isReconnect = false;
                if (UserInfoChanged != null)
                {
                    UserInfoChanged();
                }
                // Example: second 0 raises no TimeChanged; second 90 raises TimeChanged(90).
                if (breakReconnectionMsg.RecvData.second != 0)
                {
                    if (TimeChanged != null)
                    {
                        TimeChanged(breakReconnectionMsg.RecvData.second);
                    }
                }

            }
            else
            {
                // Hides the reconnect panel before showing the disconnect UI, so only the
                // disconnect UI remains.
                UIMgr.GetInstance().ReconnectPanel.SetActive(false);
                UIMgr.GetInstance().ShowDiscon();
            }
            // Hider and seeker counts are shown on both branches, whether or not the rebuild ran.
            UIMgr.GetInstance().uiGame.ShowHiderNum(breakReconnectionMsg.RecvData.hiderNum);
            UIMgr.GetInstance().uiGame.ShowSeekerNum(breakReconnectionMsg.RecvData.seekerNum);
        };

        return breakReconnectionMsg.Send();
    }


    //发送进入房间消息  1003
    public void EnterReady(string userId, List<int> mapIds, string roomId,
                                    bool isAI, bool isVoice, int ratioType, bool isDefine, System.Action callback = null)
    {
        // Fire-and-forget form of CoroutineEnterReady.
        CoroutineEnterReady(userId, mapIds, roomId, isAI, isVoice, ratioType, isDefine, callback);
    }
    public Coroutine CoroutineEnterReady(string userId, List<int> mapIds, string roomId,
                                                     bool isAI, bool isVoice, int ratioType, bool isDefine, System.Action callback = null)
    {
        // Logs the request with the map id list serialized to JSON.
        Debug.Log("userId=====" + userId + "     roomId=========" + roomId + " , ratioType == " + ratioType +
            " , mapId=====" + CommonMethod.DbgToJson(mapIds));
        var enterReadyMsg = new MsgEnterReady(userId, mapIds, roomId, isAI, isVoice, ratioType, isDefine);
        enterReadyMsg.Success += delegate
        {
            Debug.Log("返回准备消息：enterReadyMsg.MapId=======" + enterReadyMsg.MapId + "\n" +
                "返回准备消息：enterReadyMsg.HideObjs.Count=======" + enterReadyMsg.HideObjs.Count);
            // The waiting-for-match UI is turned off first, then callback runs, then GL.mapID is
            // stored, so callback still sees the previous GL.mapID.
            UIMgr.GetInstance().uiMain.SetWaitMatchUI(false);
            if (callback != null) callback();
            GL.mapID = enterReadyMsg.MapId;
            // When GameCtrlManager.Instance tests false, map setup is skipped but GL.mapID is
            // still stored.
            if (GameCtrlManager.Instance)//发送completeMsg在EnterSceneComplete中
                GameCtrlManager.Instance.InitMap(enterReadyMsg.MapId, enterReadyMsg.HideObjs);

        };
        return enterReadyMsg.Send();
    }
    //发送1011匹配消息
    public void StartMatching(string primaryKey, string matchId, int level, System.Action callback = null)
    {
        // Fire-and-forget form of CoroutineStartMatching.
        CoroutineStartMatching(primaryKey, matchId, level, callback);
    }

    public Coroutine CoroutineStartMatching(string primaryKey, string matchId, int level, System.Action callback = null)
    {
        Debug.Log("primaryKey=====" + primaryKey + "     matchId=========" + matchId);
        var startMatchingMsg = new MsgStartMatching(primaryKey, matchId, level);
        startMatchingMsg.Success += delegate
        {
            if (callback != null) callback();
            // Once the server confirms the match, the matchmaking connection is closed if it is
            // still open; callback has already run by then.
            if (MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.IsConnected ())
            {
                Debug.Log ("断开匹配服务器··················································");
                MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.CloseNetwork(true);
            }

        };
        return startMatchingMsg.Send();
    }
    //2001
    public void EnterSceneComplete(System.Action callback = null)
    {
        // The login connection is closed before the scene-complete message is sent; this message
        // goes out through CoroutineEnterSceneComplete either way.
        if (MonoSingleton<MMOGameSocketManager>.Instance.Login.IsConnected())
        {
            Debug.Log ("断开登录服务器··················································");
            MonoSingleton<MMOGameSocketManager>.Instance.Login.CloseNetwork(true);
        }

        CoroutineEnterSceneComplete(callback);
    }

    public Coroutine CoroutineEnterSceneComplete(System.Action callback = null)
    {
        // Sends the scene-complete message; Success only forwards to callback.
        var enterSceneCompleteMsg = new EnterSceneComplete();
        enterSceneCompleteMsg.Success += delegate
        {
            if (callback != null) callback();

        };
        return enterSceneCompleteMsg.Send();
    }
    /// <summary>
    /// 昵称改变
    /// </summary>
    /// <param name="changeName"></param>
    /// <param name="callback"></param>
    public void ChangeName(string changeName, System.Action callback = null)
    {
        CoroutineChangeName(changeName, callback);
    }
    public Coroutine CoroutineChangeName(string changeName, System.Action callback = null)
    {
        var changeNameMsg = new MsgChangeName(changeName);
        changeNameMsg.Success += delegate
        {
            // GL.isChangeName records the outcome whether the change succeeded or not.
            GL.isChangeName = changeNameMsg.IsSuccess;
            if (GL.isChangeName)
            {
                // The nickname changes only on success, and the tutorial is restarted and its
                // event dispatched only when TutorialManager.IsTutorial is true.
                m_NickName = changeNameMsg.NickName;
                if (TutorialManager.IsTutorial)
                {
                    TutorialManager.Init();

                    GameEventDispatcher.Dispatch(EventTutorial.eventFlag, new EventTutorial(0, 2, 0.15f));
                }
            }
            // callback runs last in every case, so it can read GL.isChangeName and the new
            // nickname.
            if (callback != null) callback();
        };

        return changeNameMsg.Send();
    }
    /// <summary>
    /// 随机昵称
    /// </summary>
    /// <param name="type"></param>
    /// <param name="callback"></param>
    public void RandomName(int type, System.Action callback = null)
    {
        CoroutineRandomName(type, callback);
    }
    public Coroutine CoroutineRandomName(int type, System.Action callback = null)
    {
        var randomNameMsg = new MsgRandomName(type);
        randomNameMsg.Success += delegate
        {
            // Unlike CoroutineChangeName, no success flag is checked: whatever RandomName the
            // reply carries becomes the nickname before callback runs.
            m_NickName = randomNameMsg.RandomName;
            if (callback != null) callback();
        };

        return randomNameMsg.Send();
    }
    /// <summary>
    /// vivo分享送礼券
    /// </summary>
    /// <param name="type"></param>
    /// <param name="callback"></param>
    public void SendVoucherID(string id, System.Action callback = null)
    {
        CoroutineSendVoucherID(id, callback);
    }
    public Coroutine CoroutineSendVoucherID(string id, System.Action callback = null)
    {
        // Builds MsgSendVoucherID from id and returns its Send coroutine; no Success handler is
        // attached.
        var SendVoucherIDMsg = new MsgSendVoucherID(id);

        return SendVoucherIDMsg.Send();
    }

    /// <summary>
    /// Facebook绑定
    /// </summary>
    public void SendFacebookID(string id, string friendsID, System.Action callback = null)
    {
        CoroutineSendFacebookID(id, friendsID, callback);
    }
    public Coroutine CoroutineSendFacebookID(string id, string friendsID, System.Action callback = null)
    {
        // Passes the account id and the friends id string to MsgBindFacebook and returns its Send
        // coroutine.
        var SendFacebookIDMsg = new MsgBindFacebook(id, friendsID);

        return SendFacebookIDMsg.Send();
    }

    /// <summary>
    /// Facebook邀请
    /// </summary>
    public void SendInviteFacebookID(string id, System.Action callback = null)
    {
        CoroutineSendInviteFacebookID(id, callback);
    }
    public Coroutine CoroutineSendInviteFacebookID(string id, System.Action callback = null)
    {
        // Builds MsgInviteFacebook from id with no local follow-up.
        var SendInviteFacebookIDMsg = new MsgInviteFacebook(id);

        return SendInviteFacebookIDMsg.Send();
    }

    /// <summary>
    /// 使用头衔
    /// </summary>
    public void SendUseTitleID(int id, System.Action callback = null)
    {
        CoroutineSendUseTitleIDID(id, callback);
    }
    /// <summary>
    /// Sends the chosen title id; the GL title fields set at login are not updated here.
    /// </summary>
    public Coroutine CoroutineSendUseTitleIDID(int id, System.Action callback = null)
    {
        var SendUseTitleIDMsg = new MsgSendUseTitleID(id);

        return SendUseTitleIDMsg.Send();
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void SendReceiveActivityReward(System.Action callback = null)
    {
        CoroutineSendReceiveActivityReward(callback);
    }
    public Coroutine CoroutineSendReceiveActivityReward(System.Action callback = null)
    {
        // Sends MsgSendReceiveActivityReward with no arguments and no local follow-up.
        var SendReceiveActivityRewardMsg = new MsgSendReceiveActivityReward();

        return SendReceiveActivityRewardMsg.Send();
    }





    /// <summary>
    /// 弹幕修改
    /// </summary>
    public void SendUseBarrageID(int id, System.Action callback = null)
    {
        CoroutineSendUseBarrageID(id, callback);
    }
    public Coroutine CoroutineSendUseBarrageID(int id, System.Action callback = null)
    {
        // Sends the barrage id; m_UserBarrage is not updated here.
        var SendUseBarrageIDMsg = new MsgSendUseBarrageID(id);

        return SendUseBarrageIDMsg.Send();
    }

    /// <summary>
    /// 选择角色
    /// </summary>
    /// <param name="charaterId"></param>
    /// <param name="callback"></param>
    public void ChooseCharacter(int index, System.Action callback = null)
    {
        CoroutineChooseCharacter(index, callback);
    }
    public Coroutine CoroutineChooseCharacter(int index, System.Action callback = null)
    {
        // index is passed to MsgChooseCharacter as is.
        var chooseCharacterMsg = new MsgChooseCharacter(index);
        chooseCharacterMsg.Success += delegate
        {
            // The stored index comes from the reply's GetIndex, not from the index argument, so
            // the server's value wins if they differ.
            m_UserCharacter.usingIndex = chooseCharacterMsg.GetIndex;
            if (callback != null) callback();
        };
        return chooseCharacterMsg.Send();
    }

    /*******宝箱相关************/
    /// <summary>
    /// /购买解锁
    /// </summary>
    /// <param name="charaterId"></param>
    /// <param name="callback"></param>
    public void BuyBox(int index, System.Action callback = null)
    {
        CoroutineBuyBox(index, callback);
    }
    public Coroutine CoroutineBuyBox(int index, System.Action callback = null)
    {
        // Sends the box index for purchase; Success only forwards to callback.
        var buyBoxMsg = new MsgBuyBox(index);
        buyBoxMsg.Success += delegate
        {
            if (callback != null) callback();
        };

        return buyBoxMsg.Send();
    }
    /// <summary>
    /// 开始开锁
    /// </summary>
    /// <param name="charaterId"></param>
    /// <param name="callback"></param>
    public void StartOpenBox(int index, System.Action callback = null)
    {
        CoroutineStartOpenBox(index, callback);
    }
    public Coroutine CoroutineStartOpenBox(int index, System.Action callback = null)
    {
        // Sends the box index to start unlocking.
        var startOpenBoxMsg = new MsgStartOpenBox(index);
        startOpenBoxMsg.Success += delegate
        {
            if (callback != null) callback();
        };
        return startOpenBoxMsg.Send();
    }
    //开锁
    public void OpenBox(int index, System.Action callback = null)
    {
        CoroutineOpenBox(index, callback);
    }
    public Coroutine CoroutineOpenBox(int index, System.Action callback = null)
    {
        // Sends the box index to open it.
        var openBoxMsg = new MsgOpenBox(index);
        openBoxMsg.Success += delegate
        {
            if (callback != null) callback();
        };
        return openBoxMsg.Send();
    }
    /// <summary>
    /// ADBox
    /// </summary>
    /// <param name="callback"></param>
    public void PlayADBox(System.Action callback = null)
    {
        CoroutinePlayADBox(callback);
    }
    public Coroutine CoroutinePlayADBox(System.Action callback = null)
    {
        // Sends MsgPlayADBox with no arguments.
        var playADBox = new MsgPlayADBox();
        playADBox.Success += delegate
        {
            if (callback != null) callback();
        };
        return playADBox.Send();
    }
    /**********end***********/

    /// <summary>
    /// 签到
    /// </summary>
    /// <param name="callback"></param>
    public void SendSign(System.Action callback = null)
    {
        CoroutineSignIn(callback);
    }
    public Coroutine CoroutineSignIn(System.Action callback = null)
    {
        // Sent through the MsgSignIn overload of DoAction, so the lambda runs only on Success and
        // always with true.
        var SignMsg = new MsgSignIn();
        return DoAction(SignMsg, result =>
        {
            if (result == true)
            {
                Debug.Log(" SignMsg.SignDays=======" + SignMsg.SignDays);
                // Updates the same fields as UpdateUserSign but does not raise SignChanged;
                // callers that need a UI refresh must rely on callback.
                m_ConfirmDays = SignMsg.SignDays;
                m_IsConfirm = SignMsg.IsSign;
                if (callback != null) callback();
            }
        });
    }

    /// <summary>
    /// Same adapter as the MsgAD overload, chosen here because SignMsg is typed as MsgSignIn.
    /// </summary>
    private static Coroutine DoAction(MsgSignIn action, System.Action<bool> callback)
    {
        action.Success += delegate
        {
            callback(true);
        };

        return action.Send();
    }
    /// <summary>
    /// 形体修改
    /// </summary>
    /// <param name="sceneid"></param>
    /// <param name="buytype"></param>
    /// <param name="callback"></param>
    public void ChangeShape(int sceneid, bool type, System.Action callback = null)
    {
        CoroutineChangeShape(sceneid, type, callback);
    }
    public Coroutine CoroutineChangeShape(int sceneid, bool type, System.Action callback = null)
    {
        // sceneid and type are passed to MsgChangeShape unchanged.
        var changeShapeMsg = new MsgChangeShape(sceneid, type);
        changeShapeMsg.Success += delegate
        {
            // showList is overwritten with the reply's ObjID as a string, replacing any earlier
            // value rather than appending.
            m_UserStorage.showList = changeShapeMsg.ObjID.ToString();
            // The purchase flag and map id go into GL before callback runs, so callback can read
            // them.
            GL.isBuyProp = changeShapeMsg.IsSuccess;
            GL.objectMapID = changeShapeMsg.MapID;
            if (callback != null) callback();
        };
        return changeShapeMsg.Send();
    }

    /// <summary>
    /// 形象修改
    /// </summary>
    /// <param name="id"></param>
    /// <param name="callback"></param>
    public void ChangeModel(int id, System.Action callback = null)
    {
        CoroutineChangeModel(id, callback);
    }
    public Coroutine CoroutineChangeModel(int id, System.Action callback = null)
    {
        // Sends the model id with no local follow-up; see CoroutineSendModelID for the variant
        // that records the result.
        var ChangeModelMsg = new MsgChangeModel(id);

        return ChangeModelMsg.Send();
    }

    /// <summary>
    /// 礼包商城购买钻石
    /// </summary>
    /// <param name="id"></param>
    /// <param name="callback"></param>
    public void BuyGiftDiamond(int id, System.Action callback = null)
    {
        CoroutineBuyGiftDiamond(id, callback);
    }
    public Coroutine CoroutineBuyGiftDiamond(int id, System.Action callback = null)
    {
        // Sends MsgBuyGiftDiamond for the given id; currency changes arrive later through
        // UpdateCurrency, not here.
        var buyGiftMsg = new MsgBuyGiftDiamond(id);

        return buyGiftMsg.Send();
    }

    /// <summary>
    /// 猎人奖励系统
    /// </summary>
    /// <param name="id"></param>
    /// <param name="callback"></param>
    public void CheckReward(int id, System.Action callback = null)
    {
        CoroutineCheckReward(id, callback);
    }
    public Coroutine CoroutineCheckReward(int id, System.Action callback = null)
    {
        // Sends MsgCheckReward for id with no Success handler.
        var buyGiftMsg = new MsgCheckReward(id);

        return buyGiftMsg.Send();
    }

    /// <summary>
    /// 形象修改
    /// </summary>
    /// <param name="id"></param>
    /// <param name="callback"></param>
    public void SendModelID(int id, int type, System.Action callback = null)
    {
        CoroutineSendModelID(id, type, callback);
    }
    public Coroutine CoroutineSendModelID(int id, int type, System.Action callback = null)
    {
        // id and type go into MsgSendModelID unchanged.
        var changeModelMsg = new MsgSendModelID(id, type);
        changeModelMsg.Success += delegate
        {
            // The result flag and the character id from RecvData are stored before callback runs;
            // UpdateChangeCharacter writes the same two GL fields.
            GL.isBuySkin = changeModelMsg.IsSuccess;
            GL.skinID = changeModelMsg.RecvData.characterId;
            if (callback != null) callback();
        };

        return changeModelMsg.Send();
    }


    /// <summary>
    /// 加好友
    /// </summary>
    /// <param name="charaterId"></param>
    /// <param name="callback"></param>
    public void AddFriend(string friendId, System.Action callback = null)
    {
        CoroutineAddFriend(friendId, callback);
    }
    public Coroutine CoroutineAddFriend(string friendId, System.Action callback = null)
    {
        // Sends a friend request for friendId; the friend list itself is not changed here.
        var addFriendMsg = new MsgAddFriend(friendId);
        addFriendMsg.Success += delegate
        {
            if (callback != null) callback();
        };

        return addFriendMsg.Send();
    }

    /// <summary>
    /// 接受拒绝好友邀请
    /// </summary>
    /// <param name="charaterId"></param>
    /// <param name="callback"></param>
    public void AddFriendReply(string friendId, bool isAgree, System.Action callback = null)
    {
        CoroutineAddFriendReply(friendId, isAgree, callback);
    }
    public Coroutine CoroutineAddFriendReply(string friendId, bool isAgree, System.Action callback = null)
    {
        // isAgree carries the accept or reject choice to the server.
        var addFriendReMsg = new MsgAddFriendReply(friendId, isAgree);
        addFriendReMsg.Success += delegate
        {
            if (callback != null) callback();
        };

        return addFriendReMsg.Send();
    }

    /// <summary>
    /// 删除好友
    /// </summary>
    /// <param name="charaterId"></param>
    /// <param name="callback"></param>
    public void DelFriend(string friendId, System.Action callback = null)
    {
        CoroutineDelFriend(friendId, callback);
    }
    public Coroutine CoroutineDelFriend(string friendId, System.Action callback = null)
    {
        // Sends the removal; local friend data is not touched.
        var delFriendMsg = new MsgDelFriend(friendId);
        delFriendMsg.Success += delegate
        {
            if (callback != null) callback();
        };

        return delFriendMsg.Send();
    }

    /// <summary>
    /// 搜索好友
    /// </summary>
    /// <param name="friendId"></param>
    /// <param name="callback"></param>
    public void SearchFriend(string friendId, System.Action callback = null)
    {
        CoroutineSearchFriend(friendId, callback);
    }
    public Coroutine CoroutineSearchFriend(string friendId, System.Action callback = null)
    {
        // searchFriend here is a local variable that shadows the public field of the same name;
        // the field is not set by this method.
        var searchFriend = new MsgSearchFriend(friendId);
        searchFriend.Success += delegate
        {
            if (callback != null) callback();
        };

        return searchFriend.Send();
    }

    /// <summary>
    /// 刷新好友
    /// </summary>
    /// <param name="charaterId"></param>
    /// <param name="callback"></param>
    public void RefreshFriend(System.Action callback = null)
    {
        CoroutineRefreshFriend(callback);
    }
    public Coroutine CoroutineRefreshFriend(System.Action callback = null)
    {
        // Sends MsgRefreshFriend; callback runs on Success.
        var refreshFriendMsg = new MsgRefreshFriend();
        refreshFriendMsg.Success += delegate
        {
            if (callback != null) callback();
        };

        return refreshFriendMsg.Send();
    }

    /// <summary>
    /// 邀请好友玩游戏
    /// </summary>
    /// <param name="charaterId"></param>
    /// <param name="callback"></param>
    public void InvitFriends(string fightServer, string roomId, int ratioType, List<PBFriend> friends, System.Action callback = null)
    {
        CoroutineInvitFriends(fightServer, roomId, ratioType, friends, callback);
    }
    public Coroutine CoroutineInvitFriends(string fightServer, string roomId, int ratioType, List<PBFriend> friends, System.Action callback = null)
    {
        // Logs the invite with the friend list serialized to JSON before sending.
        Debug.Log("邀请好友：fightServer = " + fightServer + " , roomId = " + roomId + " , ratioType = " + ratioType +
            " , friends = " + CommonMethod.DbgToJson(friends));

        // fightServer, roomId, ratioType and friends go into MsgInvitFriends unchanged.
        var InvitFriendMsg = new MsgInvitFriends(fightServer, roomId, ratioType, friends);
        InvitFriendMsg.Success += delegate
        {
            if (callback != null) callback();

        };

        return InvitFriendMsg.Send();
    }
    public void SendTrackID(int id, System.Action callback = null)
    {
        CoroutineSendTrackID(id, callback);
    }
    public Coroutine CoroutineSendTrackID(int id, System.Action callback = null)
    {
        // Sends the track id with no local follow-up; GL.userTrackId keeps its login value here.
        var TrackMsg = new MsgSendTrackID(id);

        return TrackMsg.Send();
    }

    public void SendUseTrackID(int id, System.Action callback = null)
    {
        CoroutineSendUseTrackID(id, callback);
    }
    public Coroutine CoroutineSendUseTrackID(int id, System.Action callback = null)
    {
        // Sends MsgUseTrackID for id; no Success handler is attached.
        var TrackMsg = new MsgUseTrackID(id);

        return TrackMsg.Send();
    }
    /// <summary>
    /// 领取箱子奖励
    /// </summary>
    /// <param name="boxid"></param>
    /// <param name="callback"></param>
    public void OpenAward(int boxid, System.Action callback = null)
    {
        CoroutineOpenAward(boxid, callback);
    }
    public Coroutine CoroutineOpenAward(int boxid, System.Action callback = null)
    {
        // Sends the box id whose reward is claimed; callback runs on Success.
        var OpenAwardMsg = new MsgOpenAward(boxid);
        OpenAwardMsg.Success += delegate
        {
            if (callback != null) callback();
        };
        return OpenAwardMsg.Send();
    }

    /// <summary>
    /// 提交建议
    /// </summary>
    /// <param name="adviceType"></param>
    /// <param name="advice"></param>
    /// <param name="contactWay"></param>
    /// <param name="version"></param>
    /// <param name="callback"></param>
    public void SubmitIdea(int adviceType, string advice,
                                     string contactWay, string version, System.Action callback = null)
    {
        CoroutineSubmitIdea(adviceType, advice, contactWay, version, callback);
    }
    public Coroutine CoroutineSubmitIdea(int adviceType, string advice,
                                                      string contactWay, string version, System.Action callback = null)
    {
        // The four fields are passed to MsgSubmitIdea in order; version is supplied by the caller.
        var SuggestMsg = new MsgSubmitIdea(adviceType, advice, contactWay, version);
        SuggestMsg.Success += delegate
        {
            if (callback != null) callback();
        };
        return SuggestMsg.Send();
    }

    /// <summary>
    /// 向服务器发送聊天消息
    /// </summary>
    /// <param name="Content"></param>
    /// <param name="callback"></param>
    public void SendChatMessage(string message, System.Action callback = null)
    {
        CoroutineSendChatMessage(message, callback);
    }
    public Coroutine CoroutineSendChatMessage(string message, System.Action callback = null)
    {
        // Sends the chat text; received chat arrives through ChatMessageChanged, not this reply.
        var chatMsg = new MsgSendChatMessage(message);
        chatMsg.Success += delegate
        {
            if (callback != null) callback();
        };
        return chatMsg.Send();
    }

    /// <summary>
    /// 创建房间
    /// </summary>
    /// <param name="roomid"></param>
    /// <param name="isAi"></param>
    /// <param name="callback"></param>
    public void CreatRoom(string roomid, bool isAi, System.Action callback = null)
    {
        // Logs the room id before delegating to CoroutineCreatRoom.
        Debug.Log("CreatRoom====roomid=" + roomid);
        CoroutineCreatRoom(roomid, isAi, callback);
    }
    public Coroutine CoroutineCreatRoom(string roomid, bool isAi, System.Action callback = null)
    {
        // roomid and isAi go into MsgCreatRoom unchanged; callback runs on Success.
        var creatRoomMsg = new MsgCreatRoom(roomid, isAi);
        creatRoomMsg.Success += delegate
        {
            if (callback != null) callback();
        };
        return creatRoomMsg.Send();
    }

    /// <summary>
    /// 加入房间
    /// </summary>
    /// <param name="roomid"></param>
    /// <param name="callback"></param>
    public void JoinRoom(string roomid, System.Action callback = null)
    {
        Debug.Log("JoinRoom====roomid=" + roomid);
        CoroutineJoinRoom(roomid, callback);
    }
    public Coroutine CoroutineJoinRoom(string roomid, System.Action callback = null)
    {
        // Sends MsgJoinRoom; JoinFriendRoom relies on this callback to continue with the game-play
        // connect.
        var joinRoomMsg = new MsgJoinRoom(roomid);
        joinRoomMsg.Success += delegate
        {
            if (callback != null) callback();
        };
        return joinRoomMsg.Send();
    }

    /// <summary>
    /// 修改颜色
    /// </summary>
    /// <param name="id"></param>
    /// <param name="callback"></param>
    public void ChangeColor(System.Action callback = null)
    {
        CoroutineChangeColor(callback);
    }
    public Coroutine CoroutineChangeColor(System.Action callback = null)
    {
        var changeColorMsg = new MsgChangeColor();
        changeColorMsg.Success += delegate
        {
            Debug.Log(" m_UserExtra.nameColorId 11111==" + m_UserExtra.nameColorId);
            // nameColorId takes the reply's ColorId; both log lines show the old and new values
            // around this write.
            m_UserExtra.nameColorId = changeColorMsg.ColorId;
            Debug.Log(" m_UserExtra.nameColorId ==" + m_UserExtra.nameColorId);
            if (callback != null) callback();
            // callback runs before ColorChanged, so the caller reacts before other subscribers do.
            OnColorChanged();
        };
        return changeColorMsg.Send();
    }

    /// <summary>
    /// 微信分享
    /// </summary>
    /// <param name="index">Index.</param>
    /// <param name="callback">Callback.</param>
    public void WechatShare(int index, System.Action callback = null)
    {
        CoroutineWechatShare(index, callback);
    }
    public Coroutine CoroutineWechatShare(int index, System.Action callback = null)
    {
        // index goes into MsgWechatShare unchanged.
        var wechatMsg = new MsgWechatShare(index);
        wechatMsg.Success += delegate
        {
            if (callback != null) callback();
        };
        return wechatMsg.Send();
    }


    /// <summary>
    /// 主界面分享
    /// </summary>
    /// <param name="callback"></param>
    public void MainShare(System.Action callback = null)
    {
        CoroutineMainShare(callback);
    }
    public Coroutine CoroutineMainShare(System.Action callback = null)
    {
        var mainshareMsg = new MsgMainShare();
        mainshareMsg.Success += delegate
        {
            // callback runs before GL.shareToday and GL.shareTotal are stored, so it still sees
            // the previous share counts.
            if (callback != null) callback();
            GL.shareToday = mainshareMsg.Today;
            GL.shareTotal = mainshareMsg.Total;
        };
        return mainshareMsg.Send();
    }

    /// <summary>
    /// 引导校验
    /// </summary>
    /// <param name="callback"></param>
    public void GuideCheck(System.Action callback = null)
    {
        CoroutineGuideCheck(callback);
    }
    public Coroutine CoroutineGuideCheck(System.Action callback = null)
    {
        // Sends MsgGuide with no arguments; callback runs on Success.
        var GuideMsg = new MsgGuide();
        GuideMsg.Success += delegate
        {
            if (callback != null) callback();
        };
        return GuideMsg.Send();
    }
    //再次变身
    public void AgainChange(System.Action callback = null)
    {
        CoroutineAgainChange(callback);
    }
    public Coroutine CoroutineAgainChange(System.Action callback = null)
    {
        var againMsg = new MsgAgainChange();
        againMsg.Success += delegate
        {
            // callback runs first, then PropChanged receives the cosplayId list from RecvData.
            if (callback != null) callback();
            if (PropChanged != null)
            {
                PropChanged(againMsg.RecvData.cosplayId);
            }
        };
        return againMsg.Send();
    }


    //确认变身
    public void ConfirmChange(int id, System.Action callback = null)
    {
        CoroutineConfirmChange(id, callback);
    }
    public Coroutine CoroutineConfirmChange(int id, System.Action callback = null)
    {
        // Sends the chosen id; callback runs on Success.
        var againMsg = new MsgConfirmChange(id);
        againMsg.Success += delegate
        {
            if (callback != null) callback();
        };
        return againMsg.Send();
    }

    //解救伙伴
    public void RescueIceUser(string goodId, string deathId, System.Action callback = null)
    {
        CoroutineRescueIceUser(goodId, deathId, callback);
    }
    public Coroutine CoroutineRescueIceUser(string goodId, string deathId, System.Action callback = null)
    {
        // Both ids go into MsgRescueIceUser; nothing local changes on reply.
        var againMsg = new MsgRescueIceUser(goodId, deathId);
        againMsg.Success += delegate
        {
            if (callback != null) callback();
        };
        return againMsg.Send();
    }


    // 5004 ,取消匹配
    public void CancelMatch(System.Action callback = null)
    {
        CoroutineCancelMatch(callback);
    }

    public Coroutine CoroutineCancelMatch(System.Action callback = null)
    {
        var cancleMatchMsg = new MsgCancelMatch();
        cancleMatchMsg.Success += delegate
        {
            Debug.Log(CommonMethod.getHead() + "  取消匹配  成功 : " + 5004);
            // After the cancel is confirmed, the matchmaking and game-play connections are closed
            // and the waiting-for-match UI is reset, all before callback runs.
            if (MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.IsConnected() ||
                MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking != null)//匹配服务器
            {
                MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.CloseNetwork(true);
            }
            if (MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.IsConnected() ||
                 MonoSingleton<MMOGameSocketManager>.Instance.GamePlay != null)//游戏服务器
            {
                MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.CloseNetwork(true);
            }

            #region 重置匹配界面UI 标志位
            UIMgr.GetInstance().uiMain.SetWaitMatchUI(false);
            #endregion

            if (callback != null) callback();
        };
        return cancleMatchMsg.Send();
    }

    /// <summary>
    /// 清除爆炸CD
    /// </summary>
    public void ClearBombCD(System.Action callback = null)
    {
        CoroutineClearBombCD(callback);
    }
    public Coroutine CoroutineClearBombCD(System.Action callback = null)
    {
        // Sends MsgClearBombCD; callback runs on Success.
        var againMsg = new MsgClearBombCD();
        againMsg.Success += delegate
        {
            Debug.LogError("1111111111");
            if (callback != null) callback();
        };
        return againMsg.Send();
    }

    /// <summary>
    /// 活动页领取奖励
    /// </summary>
    /// <param name="callback"></param>
    public void SendRewardActivity(string activityId, int index, System.Action callback = null)
    {
        CoroutineRewardActivity(activityId, index, callback);
    }
    public Coroutine CoroutineRewardActivity(string activityId, int index, System.Action callback = null)
    {
        // activityId and index go into MsgRewardActivity; the activity data stored here is not
        // updated on reply.
        var rewardRewardActivityRewardActivityMsg = new MsgRewardActivity(activityId, index);
        rewardRewardActivityRewardActivityMsg.Success += delegate
        {
            Debug.LogError("1111111111");
            if (callback != null) callback();
        };
        return rewardRewardActivityRewardActivityMsg.Send();
    }



    /// <summary>
    /// 完成登录
    /// </summary>
    /// <param name="loginResultCallback">登录服务器返回信息.</param>
    public Coroutine Login(UserIdentityDelegate callback = null)
    {
        // Unlike the other requests there is no void wrapper; the login coroutine is returned
        // directly.
        Debug.Log(CommonMethod.getHead() + "开始登陆···············");
        var userId = MM.getUserId();
        // The app id is parsed with int.Parse, which throws FormatException before anything is
        // sent if the value is not a plain integer.
        var loginMsg = new MsgLogin(userId, int.Parse(MM.getAppid()), MessageManager.Instance.VCode, MessageManager.Instance.LoginType);
        // Uses the MsgLogin overload of DoAction, so everything below runs only on Success and
        // result is always true.
        return DoAction(loginMsg, result =>
        {
            if (result == true)
            {
                m_SignDay = loginMsg.SignDays;
                m_IsConfirm = loginMsg.IsSign;
                TutorialManager.StepSever = loginMsg.userStatistics.guideStep;
                // Example: a guideStep of 20 leaves IsTutorial true, and 21 makes it false.
                TutorialManager.IsTutorial = TutorialManager.StepSever < 21;//21为完成所有引导
                // repeatTutorial forces the server step to 0, which always makes IsTutorial true.
                if (TutorialManager.repeatTutorial)
                {
                    TutorialManager.StepSever = 0;
                    TutorialManager.IsTutorial = TutorialManager.StepSever < 21;//21为完成所有引导
                }
                m_UserBarrage = loginMsg.UserBarrage;
                UserActivity = loginMsg.UserActivity;
                m_PrimaryKey = loginMsg.PrimaryKey;
                m_NickName = loginMsg.NickName;
                m_Matchurl = loginMsg.Mtchurl;
                // The profile fields that later handlers edit in place (currency, extra,
                // character, storage) are first assigned here.
                m_PbCurrency = loginMsg.pbCurrency;
                countMainOpenAD = loginMsg.userStatistics.mainAdvertisementCount;
                countPartOpenAD = loginMsg.userStatistics.partAdvertisementCount;
                m_UserExtra = loginMsg.userExtra;
                m_UserStatistics = loginMsg.userStatistics;
                m_UserLevel = loginMsg.userLevel;
                m_UserCharacter = loginMsg.userCharacter;
                m_UserStorage = loginMsg.userserStorage;

                // Title and track data are also mirrored into GL fields, which the title and track
                // requests in this class do not update.
                GL.userTitles = loginMsg.userTitles.titles;
                GL.userTitleId = loginMsg.userTitles.usingId;
                GL.userTrackId = loginMsg.userTrack.usingId;
                GL.userTracks = loginMsg.userTrack.tracks;
                m_IsTeach = loginMsg.IsTeach;
                m_UserTrack = loginMsg.userTrack;
                m_shareURL = loginMsg.userStatistics.shareAddress;
                m_IsNewUser = loginMsg.IsNewUser;
                m_goldMultiple = loginMsg.GoldMultiple;
                m_shieldAdvertisement = loginMsg.ShieldAdvertisement;
                m_chargeIds = loginMsg.HaveBuyChargeIds;
                signType = loginMsg.SignType;
                // Only a state of 1 sets a flag; any other value leaves CanRewardVictory and
                // CanRewardKill as they were.
                if (loginMsg.userLeaderboard.victoryState == 1)
                {
                    CanRewardVictory = true;
                }
                if (loginMsg.userLeaderboard.killState == 1)
                {
                    CanRewardKill = true;
                }
                m_UserActive = loginMsg.userserActive;
                GL.userActiveTask = loginMsg.userserActive.activeTasks;
                GL.activeBoxList = loginMsg.userserActive.boxList;

                Debug.Log("User.Local.PrimaryKey=======" + User.Local.PrimaryKey);

                // callback runs after all state is stored and before the player message is sent.
                if (callback != null) callback(this, result);

                /******通知原生服务器可以发送数据了***********/
                Hashtable beginBtn = new Hashtable();
                beginBtn.Add("UserID", User.Local.PrimaryKey);
                beginBtn.Add("UserName", User.Local.NickName);
                beginBtn.Add("UserLevel", User.Local.UserLevel);
                beginBtn.Add("serverId", "1");
                // DateTime ticks are 100-nanosecond units, so subtracting the tick count of the
                // Unix epoch and dividing by 10,000,000 gives whole seconds since 1970 in UTC.
                beginBtn.Add("time", System.Convert.ToString(((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000)));
                // The table, including the PbUserLevel object under UserLevel, is encoded to JSON
                // with JsonParser and passed to MM.SendPlayerMessage.
                string jsonStr = JsonParser.jsonEncode(beginBtn);
                MM.SendPlayerMessage(jsonStr);
            }


        });
    }
    //接受 游戏邀请 站队游戏，即游戏开始前，
    public void JoinFriendRoom(string fightServer, string roomId, UserIdentityDelegate callback = null)
    {
        // fightServer appears only in this log; the join itself goes by room id, and the game-play
        // address is read later from URLConfig.
        Debug.LogError("点击 接受 好友游戏邀请：" + fightServer + " , roomId = " + roomId);
        // The join reply continues in OnStartMatchingSuccess.
        this.JoinRoom(roomId, OnStartMatchingSuccess);
    }

    private void OnStartMatchingSuccess()
    {
        Debug.LogError("返回匹配成功消息：startMatchingMsg.RoomId=======" + URLConfig.roomID + "        startMatchingMsg.FightIpPort======" + URLConfig.GamePlayURL);
        // A GamePlayURL of "-1" means the room does not exist, so the user gets a toast and no
        // connection is tried.
        if (URLConfig.GamePlayURL.Equals("-1"))
        {
            Debug.LogError("房间不存在");
            ToastHelper.ToastShow("房间不存在");
            return;
        }
        // StartCoroutine runs the iterator up to its first yield at once, so Connect, and
        // EnterReady too if no wait is needed, happen before GL.isCustomRoom is set.
        StartCoroutine(GamePlayConnectAndEnterReady());
        GL.isCustomRoom = true;
    }
    private IEnumerator GamePlayConnectAndEnterReady()
    {
        MonoSingleton<MessageProcesser_GamePlay>.Instance.Connect();
        // Polls once per frame until the connect attempt finishes, then checks whether it
        // succeeded.
        while (MonoSingleton<MessageProcesser_GamePlay>.Instance.isConnecting)
        {
            yield return new WaitForEndOfFrame();
        }
        if (MonoSingleton<MessageProcesser_GamePlay>.Instance.isConnected)
        {


            // Joins the room from URLConfig with an empty map list, no AI, no voice, ratio type 0
            // and isDefine true.
            User.Local.EnterReady(User.Local.PrimaryKey, new List<int>(), URLConfig.roomID, false, false, 0, true,
                                               OnEnterReadySuccess);
            
 
           
        }
        else
        {
            // A failed connect shows the disconnect UI instead of entering the room.
            UIMgr.GetInstance().ShowDiscon();
            Debug.Log("MessageProcesser_GamePlay.Instance.isConnected=====" + MonoSingleton<MessageProcesser_GamePlay>.Instance.isConnected);
        }
    }
    private void OnEnterReadySuccess()
    {
        Debug.Log("进入游戏成功··················································");
        // Switches from the main and room panels to the game and chat panels, hides the social
        // panel and starts the background music, then reports scene completion, which also closes
        // the login connection.
        NGUITools.SetActive(UIMgr.GetInstance().GamePanel, true);
        NGUITools.SetActive(UIMgr.GetInstance().ChatPanel, true);
        NGUITools.SetActive(UIMgr.GetInstance().MainPanel, false);
        NGUITools.SetActive(UIMgr.GetInstance().RoomPanel, false);
        if (SocialFriendsManager.Instance != null)
        {
            SocialFriendsManager.Instance.gameObject.SetActive(false);
        }
        //游戏开始背景音乐
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayBackAudio("人类背景音乐02", true);
        }
        //进入游戏成功后设置

        User.Local.EnterSceneComplete();

    }
    /// <summary>
    /// The MsgLogin overload of DoAction; like the others, it calls back only on Success and always
    /// with true.
    /// </summary>
    private static Coroutine DoAction(MsgLogin action, System.Action<bool> callback)
    {
        action.Success += delegate
        {
            callback(true);
        };

        return action.Send();
    }
    /// <summary>
    /// Receives this LocalUser and the login result; Login calls it only after a successful login.
    /// </summary>
    public delegate void UserIdentityDelegate(LocalUser identity, bool result);
    #region 活动推广相关

    /// <summary>
    /// Public hook taking an int and a protobuf-net IExtensible message; nothing in this class
    /// invokes it.
    /// </summary>
    public Action<int, IExtensible> ServerMSGAction;

    #endregion



}
