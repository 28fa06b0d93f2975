/*
 * Handles the messages that come over the login socket connection. Connect starts the socket and
 * waits for a status event. On success, onConnectStatus switches to watching for a disconnect and
 * registers the handlers in AddListener. Each handler deserializes its protobuf payload from the
 * little-endian stream with PBMessagenHandle. It writes the fields into shared state in
 * User.Local, GL or static UI members, then invokes whichever change callback or UI method watches
 * that state. Outgoing messages go through SendMessage to the same login socket. The dataInvit
 * field carries a game invitation from its handler to the dialog callback that answers it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using MMOGameNetwork;
using ProtoBuf;

using com.dorsavik.protobuf;

public class MessageProcesser_Login : MessageProcesserBase<MessageProcesser_Login>
{
    /// <summary>
    /// Last invitation received by MSG_S2C_InvitFriends; CallbackFriendInvitDialog reads it when
    /// the player answers. Each new invitation overwrites it, so an answer applies to the most
    /// recent invitation received.
    /// </summary>
    private S2CInviteFriends dataInvit;

    /// <summary>
    /// Optional hook invoked from onDisableConnect after the base handler runs and before this
    /// object's socket events are deregistered; left null, nothing extra happens on disconnect.
    /// </summary>
    public Action ActionOnDisableConnect;

    /// <summary>
    /// Binds message ids to handlers on the shared EventDispatcher; this class calls it from
    /// onConnectStatus once a connection succeeds. Client-to-server ids all go to the shared
    /// MSG_C2S_RECV_COMMON handler. MSG_S2C_CHARGE_SUC and MSG_S2C_DISCOUNT_CHARGE_SUC share
    /// MSG_S2C_Charge_Suc, which branches on msgID.
    /// </summary>
    protected override void AddListener()
    {
        // 帐号停封
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_C2S_ACCOUNT_LOCK, MSG_C2S_RECV_COMMON);
        // 帐号解封
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_C2S_ACCOUNT_UNLOCK, MSG_C2S_RECV_COMMON);
        // 用户货币改变
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_CURRENCY_UPDATE, MSG_S2C_Currency_Update);
        // 用户修改角色
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_CHANGE_CHARACTER_RET, MSG_S2C_ChangeCharacter_Ret);
        // 用户增加角色
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_USETR_CHARACTER_UPDATE, MSG_S2C_UserCharacter_Update);
		// facebook分享
		EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_FACEBOOK_SHARE, MSG_S2C_Facebook_Share);
        // 冰战模式剩余时间
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_MATCHPATTERN_SECONDS, MSG_S2C_MatchPattern_Seconds);
        // 战斗准备界面点击进入按钮
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_C2S_ENTER_READY, MSG_C2S_RECV_COMMON);
        // 请求商店列表
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_C2S_StoreSell_List, MSG_C2S_RECV_COMMON);
        // 更新成功
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_C2S_Update_Success, MSG_C2S_RECV_COMMON);
        // 服务器发生错误
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_ERROR_MSG, MSG_S2C_ErrorMsg);
        // 创建或者加入房间
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_C2S_CREATE_OR_JOIN_ROOM, MSG_C2S_RECV_COMMON);
        // 更新
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_UPDATE_INFO, MSG_S2C_Upgrade_Info);
        // 领取邮件奖励
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_C2S_GET_EMAIL_AWARD, MSG_C2S_RECV_COMMON);
        // 互动大厅
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_C2S_ENTERHALL, MSG_C2S_RECV_COMMON);
        // 获取商品详情
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_C2S_GET_STORE_INFO, MSG_C2S_RECV_COMMON);
        // 更新商品
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_CHARGE_SUC, MSG_S2C_Charge_Suc);
        // 新手引导
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_GUIDE_RET, MSG_S2C_Guide_Ret);
        // 获取奖励下发
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_CHECK_REWARD, MSG_S2C_CheckReward);
        // 签到
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_SIGN, MSG_S2C_Sign);
        // 是否允许播放广告
		EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_ADVERTISEMENT_COUNT, MSG_S2C_ADVERTISEMENT_COUNT);
        // 用户系统公告
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_NOTICE, MSG_S2C_NOTICE);
        // 兑换结果
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_VOUCHER, MSG_S2C_Voucher);
        // 称号通知
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_TITLE_CHANGE, MSG_S2C_TITLE_CHANGE);
        // 邀请通知
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_INVITE_CHANGE, MSG_S2C_INVITE_CHANGE);
        // 切换曲目通知
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_TRACK_CHANGE, MSG_S2C_TRACK_CHANGE);
        // 服务器添加匹配结果
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_ADD_MATCH_RESULT, MSG_S2C_ADD_MATCH_RESULT);

        // 用户广告次数变化通知协议：成功看完广告后推送
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_ALLOW_PLAY_ADVERTISEMENT, MSG_S2C_ALLOW_PLAY_ADVERTISEMENT);
        // 获取战斗排行榜数据
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_RANKING, MSG_S2C_RANKING);
        // 领取杀敌或者积分激励  
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_RECEIVE_LEADERBOARD_REWARD, MSG_S2C_RECEIVE_LEADERBOARD_REWARD);
        // 用户荣耀排行前三名次发生改变，通知客房端
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_LEADERBOARD_CHANGE, MSG_S2C_LEADERBOARD_CHANGE);
        // 用户购买计费  
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_CHARGE_CHANGE, MSG_S2C_CHARGE_CHANGE);

        // 用户活跃度任务数据改变
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_ACTIVE_CHANGE, MSG_S2C_ACTIVE_CHANGE);
        // 用户活跃度开启宝箱
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_OPEN_AWARD, MSG_S2C_OPEN_AWARD);
        // 用户选择折扣礼包
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_DISCOUNT_CHARGE_SUC, MSG_S2C_Charge_Suc);

        // 弹幕改变通知   
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_BARRAGE_CHANGE, MSG_S2C_BARRAGE_CHANGE);
        // 活动改变
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_ACTIVITY_CHANGE, MSG_S2C_ACTIVITY_CHANGE);
        // S2CUserBox  同步用户宝箱数据
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_USERBOX_UPDATE, MSG_S2C_USERBOX_UPDATE);
        // S2COpenBox 用户开宝箱接口；
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_USERBOX_SHOW, MSG_S2C_USERBOX_SHOW);
        // Id 1089 is routed to the same open-box handler as MSG_S2C_USERBOX_SHOW, so both ids
        // overwrite the same reward list and fire the same callback.
        EventDispatcher.Instance.AddEventListener(1089, MSG_S2C_USERBOX_SHOW);
        // GuildDonate  公会捐赠
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_C2S_GUILD_DONATE, MSG_C2S_RECV_COMMON);

		//请求添加好友
		EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_ADD_FRIEND_RET, MSG_S2C_Add_Friend_RET);
		//好友离线/在线通知
		EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_FRIEND_LEAVE, MSG_S2C_Friend_Leave);
		//好友在线通知
		EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_FRIEND_ONLINE, MSG_S2C_Friend_Online);
		//好友列表刷新
		EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_FRIEND_UPDATE, MSG_S2C_Friend_Update);
		//处理好友申请
		EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_ADD_FRIEND_REPLY, MSG_S2C_Add_Friend_Reply);
		//删除好友
		EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_DEL_FRIEND_RET, MSG_S2C_Del_Friend_RET);
        //搜索好友
		EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_SEARCH_FRIEND_RET, MSG_S2C_Search_Friend_RET);
        
        // Listeners for achievement completion, room invitations from friends and login-elsewhere
        // notices.
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_COMPLETE_ACHIEVEMENT, MSG_S2C_Complete_Achievement);

		EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_INVITE_FRIENDS_ROOM_INFO, MSG_S2C_InvitFriends);
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_LOGIN_OTHER, MSG_S2C_LOGIN_OTHER);


        // 活动
        EventDispatcher.Instance.AddEventListener(GGConstant.MSG_S2C_ACTIVITY_LIST, MSG_S2C_ActivityList);
    }

    /// <summary>
    /// Undoes AddListener: every registration made there has a removal here with the same id and
    /// handler, including the raw id 1089. Any handler added to AddListener needs a matching line
    /// here, or it keeps receiving messages after the listeners are removed.
    /// </summary>
    protected override void RemoveListener()
    {

        // 帐号停封
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_C2S_ACCOUNT_LOCK, MSG_C2S_RECV_COMMON);
        // 帐号解封
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_C2S_ACCOUNT_UNLOCK, MSG_C2S_RECV_COMMON);
        // 货币改变
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_CURRENCY_UPDATE, MSG_S2C_Currency_Update);
        // 用户修改角色
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_CHANGE_CHARACTER_RET, MSG_S2C_ChangeCharacter_Ret);
        // 用户增加角色
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_USETR_CHARACTER_UPDATE, MSG_S2C_UserCharacter_Update);
		// facebook分享
		EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_FACEBOOK_SHARE, MSG_S2C_Facebook_Share);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_MATCHPATTERN_SECONDS, MSG_S2C_MatchPattern_Seconds);
        // 战斗准备界面点击进入按钮
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_C2S_ENTER_READY, MSG_C2S_RECV_COMMON);
        // 请求商店列表
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_C2S_StoreSell_List, MSG_C2S_RECV_COMMON);
        // 更新成功
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_C2S_Update_Success, MSG_C2S_RECV_COMMON);
        // 服务器发生错误
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_ERROR_MSG, MSG_S2C_ErrorMsg);
        // 创建或者加入房间
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_C2S_CREATE_OR_JOIN_ROOM, MSG_C2S_RECV_COMMON);
        // 更新
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_UPDATE_INFO, MSG_S2C_Upgrade_Info);

        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_C2S_GET_EMAIL_AWARD, MSG_C2S_RECV_COMMON);

        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_C2S_ENTERHALL, MSG_C2S_RECV_COMMON);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_C2S_GET_STORE_INFO, MSG_C2S_RECV_COMMON);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_CHARGE_SUC, MSG_S2C_Charge_Suc);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_GUIDE_RET, MSG_S2C_Guide_Ret);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_CHECK_REWARD, MSG_S2C_CheckReward);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_SIGN, MSG_S2C_Sign);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_ADVERTISEMENT_COUNT, MSG_S2C_ADVERTISEMENT_COUNT);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_NOTICE, MSG_S2C_NOTICE);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_VOUCHER, MSG_S2C_Voucher);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_TITLE_CHANGE, MSG_S2C_TITLE_CHANGE);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_INVITE_CHANGE, MSG_S2C_INVITE_CHANGE);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_TRACK_CHANGE, MSG_S2C_TRACK_CHANGE);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_ADD_MATCH_RESULT, MSG_S2C_ADD_MATCH_RESULT);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_ALLOW_PLAY_ADVERTISEMENT, MSG_S2C_ALLOW_PLAY_ADVERTISEMENT);

        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_RANKING, MSG_S2C_RANKING);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_RECEIVE_LEADERBOARD_REWARD, MSG_S2C_RECEIVE_LEADERBOARD_REWARD);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_LEADERBOARD_CHANGE, MSG_S2C_LEADERBOARD_CHANGE);

        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_CHARGE_CHANGE, MSG_S2C_CHARGE_CHANGE);

        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_ACTIVE_CHANGE, MSG_S2C_ACTIVE_CHANGE);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_OPEN_AWARD, MSG_S2C_OPEN_AWARD);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_DISCOUNT_CHARGE_SUC, MSG_S2C_Charge_Suc);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_BARRAGE_CHANGE, MSG_S2C_BARRAGE_CHANGE);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_ACTIVITY_CHANGE, MSG_S2C_ACTIVITY_CHANGE);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_USERBOX_UPDATE, MSG_S2C_USERBOX_UPDATE);
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_USERBOX_SHOW, MSG_S2C_USERBOX_SHOW);
        EventDispatcher.Instance.RemoveEventListener(1089, MSG_S2C_USERBOX_SHOW); 
		// 公会捐赠
		EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_C2S_GUILD_DONATE, MSG_C2S_RECV_COMMON); 

        //请求添加好友
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_ADD_FRIEND_RET, MSG_S2C_Add_Friend_RET);
		//好友离线/在线通知
		EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_FRIEND_LEAVE, MSG_S2C_Friend_Leave);
		//好友在线通知
		EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_FRIEND_ONLINE, MSG_S2C_Friend_Online);
		//好友列表刷新
		EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_FRIEND_UPDATE, MSG_S2C_Friend_Update);
		//处理好友申请
		EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_ADD_FRIEND_REPLY, MSG_S2C_Add_Friend_Reply);
		//删除好友
		EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_DEL_FRIEND_RET, MSG_S2C_Del_Friend_RET);
        //搜索好友
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_SEARCH_FRIEND_RET, MSG_S2C_Search_Friend_RET);
        
        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_COMPLETE_ACHIEVEMENT, MSG_S2C_Complete_Achievement);

		EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_INVITE_FRIENDS_ROOM_INFO, MSG_S2C_InvitFriends);

		EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_LOGIN_OTHER, MSG_S2C_LOGIN_OTHER);


        EventDispatcher.Instance.RemoveEventListener(GGConstant.MSG_S2C_ACTIVITY_LIST, MSG_S2C_ActivityList);
    }


	private void MSG_S2C_LOGIN_OTHER(int msgID, MemoryStream_LittleEndian ms)
	{
	}

    private void MSG_S2C_Complete_Achievement(int msgID, MemoryStream_LittleEndian ms)
    {

    }

    /// <summary>
    /// A PBMessagenHandle.Deserialize result replaces the freshly constructed object, and the null
    /// check applies to that result. The handlers below follow the same pattern. Here the opened
    /// items go into User.Local.RankRewardList, the same list the leaderboard reward handler
    /// writes.
    /// </summary>
    private void MSG_S2C_USERBOX_SHOW(int msgID, MemoryStream_LittleEndian ms)
    {
        S2COpenBox showData = new S2COpenBox();
        showData = PBMessagenHandle.Deserialize<S2COpenBox>(ms);
        if (showData != null)
        {
            User.Local.RankRewardList = showData.items;
            if (User.Local.BoxInfoChanged != null)
            {
                User.Local.BoxInfoChanged();
            }
        }
    }

    /// <summary>
    /// Copies the box ids, the open index and the last-open seconds into GL. It then fires the same
    /// BoxInfoChanged callback as the open-box handler, so one listener refreshes for both
    /// messages.
    /// </summary>
    private void MSG_S2C_USERBOX_UPDATE(int msgID, MemoryStream_LittleEndian ms)
    {
        PBUserBox userBoxData = new PBUserBox();
        userBoxData = PBMessagenHandle.Deserialize<PBUserBox>(ms);
        if (userBoxData != null)
        {
            GL.boxAwardList = userBoxData.boxIds;
            GL.openIndex = userBoxData.openIndex;
            GL.lastOpenSecond = userBoxData.lastOpenSecond;
            if (User.Local.BoxInfoChanged != null)
            {
                User.Local.BoxInfoChanged();
            }
        }
    }

    /// <summary>
    /// Hands the raw stream, still unread, to User.Local.PlayAdvertisement, which does its own
    /// parsing. A null stream is dropped.
    /// </summary>
    private void MSG_S2C_ALLOW_PLAY_ADVERTISEMENT(int msgID, MemoryStream_LittleEndian ms)
    {
        if (ms != null)
        {
            User.Local.PlayAdvertisement(msgID, ms);
        }
    }

    /// <summary>
    /// Forwards the stream unread to User.Local.UpdateUserSign for parsing, skipping only a null
    /// stream.
    /// </summary>
    private void MSG_S2C_Sign(int msgID, MemoryStream_LittleEndian ms)
    {
        if (ms != null)
        {
            User.Local.UpdateUserSign(msgID, ms);
        }
    }

    /// <summary>
    /// 战斗排行榜数据
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="ms"></param>
    private void MSG_S2C_RANKING(int msgID, MemoryStream_LittleEndian ms)
    {
        // Replaces both full leaderboards, the remaining time in the static UIRankList.timeLeft
        // and the player's previous ranks in User.Local.
        S2CLeaderboard data = new S2CLeaderboard();
        data = PBMessagenHandle.Deserialize<S2CLeaderboard>(ms);
        if (ms != null)
        {
            User.Local.VictoryList = data.victoryLeaderboradInfos;
            User.Local.KillList = data.killLeaderboradInfos;
            // The player's own kill and victory entries are replaced only when the message carries
            // them; when either is absent, the earlier value stays.
            if (data.userkillLeaderborad != null)
            {
                User.Local.UserKillLeaderboradInfos = data.userkillLeaderborad;
            }
            if (data.userVictoryLeaderborad != null)
            {
                User.Local.UserVictoryLeaderboradInfos = data.userVictoryLeaderborad;
            }
            UIRankList.timeLeft = data.second;
            User.Local.LastVictoryRank = data.lastVictoryRank;
            User.Local.LastKillRank = data.lastKillRank;
            // Only when the rank panel is already showing does this clear the scroll list, request
            // it again and hide the main buttons. Otherwise the new data is only stored.
            if(UIMgr.GetInstance().RankListPanel.activeSelf)
            {
                RankListScrollView.ClearList();
                RankListScrollView.requrest();
               UIMgr.uiMgr.uiMain.HideAllButton();
            }
        }
    }
    /// <summary>
    /// 领取战斗排行榜奖励   
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="ms"></param>
    private void MSG_S2C_RECEIVE_LEADERBOARD_REWARD(int msgID, MemoryStream_LittleEndian ms)
    {
        // Stores the reward items in User.Local.RankRewardList and the result flag in
        // IsGetRankReward. No callback is invoked here, so a screen reading these values learns of
        // the change only when it next reads them.
        S2CReceiveLeaderboardReward data = new S2CReceiveLeaderboardReward();
        data = PBMessagenHandle.Deserialize<S2CReceiveLeaderboardReward>(ms);
        if (ms != null)
        {
            User.Local.RankRewardList = data.items;
            User.Local.IsGetRankReward = data.result;
        }

    }

    private void MSG_S2C_LEADERBOARD_CHANGE(int msgID, MemoryStream_LittleEndian ms)
    {
        PBUserLeaderboard data = new PBUserLeaderboard();
        data = PBMessagenHandle.Deserialize<PBUserLeaderboard>(ms);
        // Hides the rank hint only when neither state equals 1. For example, victoryState 0 and
        // killState 2 hide it, while killState 1 leaves it as it is. Nothing in this handler shows
        // the hint.
        if (ms != null && data.victoryState != 1 && data.killState != 1)
        {

           UIMain.RankHint.SetActive(false);
        }

    }

    // 返回用户修改角色数据   
    private void MSG_S2C_ChangeCharacter_Ret(int msgID, MemoryStream_LittleEndian ms)
    {
        Debug.Log ("MSG_S2C_ChangeCharacter_Ret");
        // The stream goes to User.Local.UpdateChangeCharacter without a null or currency check,
        // unlike the character-update handler.
        User.Local.UpdateChangeCharacter(msgID, ms);
	}

	private void MSG_S2C_ADVERTISEMENT_COUNT(int msgID, MemoryStream_LittleEndian ms)
	{
		if (ms != null)
		{
			// Forwards the unread stream to User.Local.UpdateADChange when it is not null.
			User.Local.UpdateADChange (msgID, ms);
		}
	}


    /// <summary>
	/// 购买计费成功响应
	/// </summary>
	private void MSG_S2C_Charge_Suc(int msgID, MemoryStream_LittleEndian ms)
	{
        // Serves both the normal and the discount charge-success ids. Both branches open the
        // charge panel and show the confirmation for data.chargeId. Any other msgID skips the UI
        // but still reaches the analytics step.
        S2CChargeSuc data = new S2CChargeSuc();
        data = PBMessagenHandle.Deserialize<S2CChargeSuc>(ms);
        if (data != null)
		{
            Debug.Log("购买成功············data.chargeId======" + data.chargeId);
            if (msgID == GGConstant.MSG_S2C_CHARGE_SUC)
            {
                if (UIMgr.GetInstance() != null)
                {
                    UIMgr.GetInstance().ChargePanel.SetActive(true);
                    UIMgr.GetInstance().uiCharge.ShowCorrectPop(data.chargeId);
                }
            }
            else if (msgID == GGConstant.MSG_S2C_DISCOUNT_CHARGE_SUC)
            {
                if (UIMgr.GetInstance() != null)
                {
                    UIMgr.GetInstance().ChargePanel.SetActive(true);
                    UIMgr.GetInstance().uiCharge.ShowCorrectPop(data.chargeId);
                }
            }

            // With GL.isUseTD set, the charge is reported to TalkingData: OnChargeSuccess receives
            // GL.TotalPay as a string, and a custom "Android" event gets a key built from the
            // charge id with value 1. For example, chargeId 5 yields the key "Android内购 5 成功".
            if (GL.isUseTD)
            {
                TDGAVirtualCurrency.OnChargeSuccess(GL.TotalPay.ToString());
                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict.Add("Android内购 " + data.chargeId+" 成功", 1);
                TalkingDataGA.OnEvent("Android",dict);
            } 
		}
	}
    private void MSG_S2C_BARRAGE_CHANGE(int msgID, MemoryStream_LittleEndian ms)
    {
        // Keeps the whole barrage message in User.Local.UserBarrage and fires ChangeTitle, the
        // same callback the title handler uses.
        PBUserBarrage data = new PBUserBarrage();
        data = PBMessagenHandle.Deserialize<PBUserBarrage>(ms);
        if (data != null)
        {
            User.Local.UserBarrage = data;
            if (User.Local.ChangeTitle != null)
            {
                User.Local.ChangeTitle();
            }
        }
    }
    private void MSG_S2C_ACTIVITY_CHANGE(int msgID, MemoryStream_LittleEndian ms)
    {
        // Stores the activity states in User.Local.UserActivity, then asks the shop to recompute
        // item prices through UIShopCharge.Instance.ChangeShopItemPrice when that callback is set.
        PBUserActivity data = new PBUserActivity();
        data = PBMessagenHandle.Deserialize<PBUserActivity>(ms);
        if (data != null)
        {
            Debug.LogError("========="+data.state + " , " + data.state2);
            User.Local.UserActivity = data;
            if (UIShopCharge.Instance.ChangeShopItemPrice != null)
            {
                UIShopCharge.Instance.ChangeShopItemPrice();
            }
        }
    }

    private void MSG_S2C_NOTICE(int msgID, MemoryStream_LittleEndian ms)
	{
		// The Chinese and English notice lists are kept in separate fields, Notice and NoticeEn,
		// both replaced on each message.
		S2CNoticeMsg data = new S2CNoticeMsg ();
		data = PBMessagenHandle.Deserialize<S2CNoticeMsg>(ms);
        if (data != null)
		{
            User.Local.Notice = data.noticeList;
            User.Local.NoticeEn = data.englishNoticeList;
        }
	}
    private void MSG_S2C_Voucher(int msgID, MemoryStream_LittleEndian ms)
	{
        // The exchange result, description id and granted items go into GL before ExchangeSuccess
        // fires, so the callback can read all three.
        S2CVoucher data = new S2CVoucher();
        data = PBMessagenHandle.Deserialize<S2CVoucher>(ms);
        if (data != null)
		{
            GL.isExchange = data.result;
            GL.exchangeDescID = data.descId;
            GL.exchangeID = data.items;
            if (User.Local.ExchangeSuccess != null)
            {
                User.Local.ExchangeSuccess();
            }
        }
	}



    private void MSG_S2C_TITLE_CHANGE(int msgID, MemoryStream_LittleEndian ms)
    {
        // Replaces the owned titles and the equipped title id in GL, then fires ChangeTitle.
        PBUserTitle data = new PBUserTitle();
        data = PBMessagenHandle.Deserialize<PBUserTitle>(ms);
        if (data != null)
        {
            GL.userTitles = data.titles;
            GL.userTitleId = data.usingId;
            if (User.Local.ChangeTitle != null)
            {
                User.Local.ChangeTitle();
            }
        }
    }

    /// <summary>
    /// 邀请人数
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="ms"></param>
    private void MSG_S2C_INVITE_CHANGE(int msgID, MemoryStream_LittleEndian ms)
    {
        // Overwrites GL.facebookInvite with the server's count of successful invitations; no
        // callback follows.
        PBUserInvite data = new PBUserInvite();
        data = PBMessagenHandle.Deserialize<PBUserInvite>(ms);
        if (data != null)
        {
            GL.facebookInvite = data.inviteSucessNum;
        }
    }


    private void MSG_S2C_TRACK_CHANGE(int msgID, MemoryStream_LittleEndian ms)
    {
        // Replaces the owned tracks and the selected track id in GL, then fires ChangeTrack.
        PBUserTrack data = new PBUserTrack();
        data = PBMessagenHandle.Deserialize<PBUserTrack>(ms);
        if (data != null)
        {
            GL.userTracks = data.tracks;
            GL.userTrackId = data.usingId;
            if (User.Local.ChangeTrack != null)
            {
                User.Local.ChangeTrack();
            }
        }
    }

    private void MSG_S2C_Guide_Ret(int msgID, MemoryStream_LittleEndian ms)
	{
        Debug.Log("MSG_S2C_Guide_Ret  msgID====" + msgID);
        S2CGuide data = new S2CGuide();
        data = PBMessagenHandle.Deserialize<S2CGuide>(ms);
        if (data != null)
		{           
		}
	}

	/// <summary>
	/// 服务器发送添加匹配结果信息
	/// </summary>
	private void MSG_S2C_ADD_MATCH_RESULT (int msgID, MemoryStream_LittleEndian ms)
	{
		// data.result is passed straight through: true shows the waiting-for-match UI and false
		// hides it. The message is ignored only when deserialization returns null.
		S2CAddMatchingResult data = new S2CAddMatchingResult ();
		data = PBMessagenHandle.Deserialize<S2CAddMatchingResult>(ms);
		if (data != null)
		{
			if(data.result)
			{
				UIMgr.GetInstance().uiMain.SetWaitMatchUI (true);
			}
			else
			{
				UIMgr.GetInstance().uiMain.SetWaitMatchUI (false);
			}
		}
	}





	/// <summary>
	/// Every outgoing message from this processor is sent on the login socket from
	/// MMOGameSocketManager.
	/// </summary>
	public override void SendMessage(int msgID , byte[] buffer)
	{
        MMOGameSocketManager.Instance.Login.SendMessage(msgID, buffer);
    }
    private void MSG_S2C_MatchPattern_Seconds(int msgID, MemoryStream_LittleEndian ms)
    {
        // Stores the seconds left in ice mode in GL.iceTimeLeft, then fires IceGameState so
        // listeners can refresh the timer.
        S2CMatchPatternSeconds data = new S2CMatchPatternSeconds();
        data = PBMessagenHandle.Deserialize<S2CMatchPatternSeconds>(ms);
        if (data != null)
        {
            GL.iceTimeLeft = data.iceSecond;
            if (User.Local.IceGameState != null)
            {
                User.Local.IceGameState();
            }
        }
    }

	/// <summary>
	/// Copies the Android and iOS download URLs and the update notes into GL when the payload
	/// parses.
	/// </summary>
	private void MSG_S2C_Upgrade_Info(int msgID, MemoryStream_LittleEndian ms)
	{
		S2CUpdateInfo data = new S2CUpdateInfo ();
		data = PBMessagenHandle.Deserialize<S2CUpdateInfo>(ms);
		if (data != null) {
			Debug.Log ("Android最新下载地址data.androidUrl======" + data.androidUrl);
			Debug.Log ("ios最新下载地址data.iosUrl==========" + data.iosUrl);
			Debug.Log ("最新更新日志==========" + data.info);
			GL.androidURL = data.androidUrl;
			GL.iosURL = data.iosUrl;
			GL.updateInfo = data.info;
		}
		// GL.isUpdate is set even when deserialization returns null; in that case the flag rises
		// while the URL fields keep their previous values.
		GL.isUpdate = true;
	}

	private void MSG_S2C_CheckReward(int msgID, MemoryStream_LittleEndian ms)
	{
		S2CCheckReward data = new S2CCheckReward ();
		data = PBMessagenHandle.Deserialize<S2CCheckReward>(ms);
		if (data != null)
		{
			// Stores the gold amount, plays the coin effect and shows a toast chosen by
			// GL.Language: 1 gives simplified Chinese, 3 traditional Chinese, and any other value
			// English. For example, gold 50 with Language 2 shows "Get50Coins", with no spaces.
			GL.goldAward = data.gold;
            UIMgr.GetInstance().uiEffect.CloneJinBi();
            if (GL.Language == 1)
            {
                Helper.ToastShow("获得" + GL.goldAward + "金币", true);
            }
            else if (GL.Language == 3){
                Helper.ToastShow("獲得" + GL.goldAward + "金幣", true);
            }else
            {
                Helper.ToastShow("Get" + GL.goldAward + "Coins", true);
            }
		}
	}
	private void MSG_S2C_ErrorMsg(int msgID, MemoryStream_LittleEndian ms)
	{
		S2CErrorMsg data = new S2CErrorMsg ();
		data = PBMessagenHandle.Deserialize<S2CErrorMsg>(ms);
		if (data != null)
		{

		}
	}

	private void MSG_S2C_createOrJoinRoom(int msgID, MemoryStream_LittleEndian ms)
	{
		Debug.Log ("MSG_S2C_UserCharacter_Update");
		if (User.Local.PbCurrency != null)
		{
			User.Local.UpdateUserCharacter (msgID, ms);
		}
	}
	/// <summary>
	/// facebook分享
	/// </summary>
	private void MSG_S2C_Facebook_Share(int msgID, MemoryStream_LittleEndian ms)
	{
		// Overwrites GL.facebookShare with the share count from the server.
		S2CFaceBookShare data = new S2CFaceBookShare ();
		data = PBMessagenHandle.Deserialize<S2CFaceBookShare>(ms);
		if (data != null)
		{
			GL.facebookShare = data.count;
		}
	}

	/// <summary>
	/// The stream is parsed by User.Local.UpdateUserCharacter only when User.Local.PbCurrency is
	/// set; otherwise the message is dropped.
	/// </summary>
	private void MSG_S2C_UserCharacter_Update(int msgID, MemoryStream_LittleEndian ms)
	{
		Debug.Log ("MSG_S2C_UserCharacter_Update");
		if (User.Local.PbCurrency != null)
		{
			User.Local.UpdateUserCharacter (msgID, ms);
		}
	}

    private void MSG_S2C_CHARGE_CHANGE(int msgID, MemoryStream_LittleEndian ms)
    {
        Debug.Log("用户购买计费发生改变：" + msgID);
        // Replaces the set of purchased charge ids, then refreshes shop prices. Both the
        // UIShopCharge instance and its callback are checked first, so this works with no shop
        // open.
        PBUserChargeIds data = new PBUserChargeIds();
        data = PBMessagenHandle.Deserialize<PBUserChargeIds>(ms);

        if (data != null)
        {
            User.Local.haveBuyChargeIds = data.id;
            if (UIShopCharge.Instance != null)
            {
                if(UIShopCharge.Instance.ChangeShopItemPrice != null)
                {
                    UIShopCharge.Instance.ChangeShopItemPrice();
                }
            }
        }

    }

    /// <summary>
    /// 用户活跃度任务数据
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="ms"></param>
    private void MSG_S2C_ACTIVE_CHANGE(int msgID, MemoryStream_LittleEndian ms)
    {
        // Updates only the active value inside User.Local.UserActive and replaces
        // GL.userActiveTask, then fires ActivityChanged.
        PBUserActive data = new PBUserActive();
        data = PBMessagenHandle.Deserialize<PBUserActive>(ms);
        Debug.Log("用户活跃度发生变化==="+data.active);
        if (data != null)
        {
            User.Local.UserActive.active = data.active;
            GL.userActiveTask = data.activeTasks;
            if (User.Local.ActivityChanged != null)
            {
                User.Local.ActivityChanged();
            }
        }
    }
    /// <summary>
    /// 领取活跃度宝箱集合
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="ms"></param>
    private void MSG_S2C_OPEN_AWARD(int msgID, MemoryStream_LittleEndian ms)
    {
        // Replaces the opened active-box list and fires ActivityChanged. It then opens the pop-up
        // window with only the first reward item, so the message needs at least one item.
        S2COpenActiveBox data = new S2COpenActiveBox();
        data = PBMessagenHandle.Deserialize<S2COpenActiveBox>(ms);
        if (data != null)
        {
            GL.activeBoxList = data.boxId;
            if (User.Local.ActivityChanged != null)
            {
                User.Local.ActivityChanged();
            }
            UIMgr.GetInstance().PopWinPanel.SetActive(true);
            UIMgr.GetInstance().uiPopWin.Init(data.items[0].id, data.items[0].count);
        }
    }

    private void MSG_S2C_Currency_Update(int msgID, MemoryStream_LittleEndian ms)
    {
        Debug.Log("S2C_Currency_Update");
        // Currency updates are parsed by User.Local.UpdateCurrency only after
        // User.Local.PbCurrency exists; earlier messages are dropped.
        if (User.Local.PbCurrency != null)
        {
            User.Local.UpdateCurrency(msgID, ms);
        }
    }
	#region 好友

	/// <summary>
	/// 添加好有返回
	/// </summary>
	private void MSG_S2C_Add_Friend_RET(int msgID, MemoryStream_LittleEndian ms)
	{
		Debug.Log ("MSG_S2C_Add_Friend_RET(" + msgID);
	}

	/// <summary>
	/// 好友离线通知
	/// </summary>
	private void MSG_S2C_Friend_Leave(int msgID, MemoryStream_LittleEndian ms)
	{
		Debug.Log ("MSG_S2C_Friend_Leave(" + msgID);
	}

	/// <summary>
	/// 好友上线通知
	/// </summary>
	private void MSG_S2C_Friend_Online(int msgID, MemoryStream_LittleEndian ms)
	{
		// Sets status to 2 on every friend entry whose friendId equals the one received; the loop
		// does not stop at the first match. It then shows dialog type 0 with the friend's name and
		// refreshes the social lists when those objects exist.
		PBFriend data1 = new PBFriend ();
		data1 = PBMessagenHandle.Deserialize<PBFriend>(ms);
		if(data1 != null)
		{
			for (int i = 0; i < User.Local.friendsUpdate.friendList.Count; i++) {
				if (User.Local.friendsUpdate.friendList [i].friendId.Equals (data1.friendId)) {
					User.Local.friendsUpdate.friendList [i].status = 2;
				}
			}
			if (UIMgr.GetInstance () != null)
			{
				UIMgr.GetInstance ().uiMain.ShowFriendMessageDialog (data1.friendName, 0);
			} 
			if (SocialFriendsManager.Instance != null) 
			{
				SocialFriendsManager.Instance.RefreshFriendLists ();
			}
		}


	}

	/// <summary>
	/// 好友列表刷新
	/// </summary>
	private void MSG_S2C_Friend_Update(int msgID, MemoryStream_LittleEndian ms)
	{
        // A request dialog appears only when there is no stored snapshot or the new apply list is
        // longer than the stored one. For example, 2 stored requests and 3 incoming show the
        // dialog for the last entry, index 2, while 3 or fewer incoming show nothing. The
        // comparison must run before the snapshot is replaced below.
        PBUserFriendUpdate data1 = new PBUserFriendUpdate();
        data1 = PBMessagenHandle.Deserialize<PBUserFriendUpdate>(ms);
        if (data1 != null)
        {
            if (User.Local.friendsUpdate == null || User.Local.friendsUpdate.applyList.Count < data1.applyList.Count)
            {
                if (data1.applyList.Count > 0 && UIMgr.GetInstance() != null)
                {
                    UIMgr.GetInstance().uiMain.ShowFriendMessageDialog(data1.applyList[data1.applyList.Count - 1].friendName, 1, CallbackFriendMessageDialog);
                }
            }

            // The incoming message replaces the whole friend snapshot, including friend and apply
            // lists, before the social lists refresh.
            User.Local.friendsUpdate = data1;
			if (SocialFriendsManager.Instance != null) {
				SocialFriendsManager.Instance.RefreshFriendLists ();
			}
        }
	}
    /// <summary>
    /// Runs when the player answers the friend-request dialog. Accepting replies true for the last
    /// entry of the apply list as it is when the answer arrives, which can differ from the name
    /// shown if another update came in between. Declining sets the red-dot flag and shows the
    /// "FriendMessage/red" marker under the main UI.
    /// </summary>
    private void CallbackFriendMessageDialog(bool res)
    {
        Debug.Log("接受 好友申请" + res);
        if (res == true)
        {
            User.Local.AddFriendReply(User.Local.friendsUpdate.applyList[User.Local.friendsUpdate.applyList.Count - 1].friendId, true);
        }
        else
        {

			SocialFriendsManager.showRed = true;
			UIMgr.GetInstance().uiMain.transform.FindChild("FriendMessage/red").gameObject.SetActive(true);
        }
    }

	/// <summary>
	/// 处理好友申请
	/// </summary>
	private void MSG_S2C_Add_Friend_Reply(int msgID, MemoryStream_LittleEndian ms)
	{
		S2CAddFriendReply data1 = new S2CAddFriendReply ();
		data1 = PBMessagenHandle.Deserialize<S2CAddFriendReply>(ms);
		if(data1 != null)
		{
			Debug.Log (msgID + "MSG_S2C_Add_Friend_Reply ( data == " + CommonMethod.DbgToJson (data1));
		}
	}

	/// <summary>
	/// 删除好友返回
	/// </summary>
	private void MSG_S2C_Del_Friend_RET(int msgID, MemoryStream_LittleEndian ms)
	{
		// The delete reply is parsed as C2SAddFriend and only its friendId is used. The first
		// matching friend is removed, the loop stops there, and the social lists refresh.
		C2SAddFriend data1 = new C2SAddFriend ();
		data1 = PBMessagenHandle.Deserialize<C2SAddFriend>(ms);
		if(data1 != null)
		{
			Debug.Log (msgID + " MSG_S2C_Del_Friend_RET ( data == " + CommonMethod.DbgToJson (data1));
			for (int i = 0; i < User.Local.friendsUpdate.friendList.Count; i++) {
				if (User.Local.friendsUpdate.friendList [i].friendId.Equals (data1.friendId)) {
					User.Local.friendsUpdate.friendList.RemoveAt (i);
					break;
				}
			}
			if (SocialFriendsManager.Instance != null) {
				SocialFriendsManager.Instance.RefreshFriendLists ();
			}

		}

	}

	/// <summary>
	/// 搜索好友返回
	/// </summary>
	private void MSG_S2C_Search_Friend_RET(int msgID, MemoryStream_LittleEndian ms)
	{
		// Stores the search result in User.Local.searchFriend for the social screen and refreshes
		// its lists.
		PBFriend data1 = new PBFriend ();
		data1 = PBMessagenHandle.Deserialize<PBFriend>(ms);
		if(data1 != null)
		{
			Debug.Log (msgID + " MSG_S2C_Search_Friend_RET ( data == " + CommonMethod.DbgToJson (data1));
			User.Local.searchFriend = data1;
			if (SocialFriendsManager.Instance != null) {
				SocialFriendsManager.Instance.RefreshFriendLists ();
			}
		}
	}

	/// <summary>
	/// Keeps the invitation in dataInvit, then shows dialog type 2 with the inviting friend's name.
	/// Its answer goes to CallbackFriendInvitDialog.
	/// </summary>
	void MSG_S2C_InvitFriends(int msgID, MemoryStream_LittleEndian ms){
		S2CInviteFriends data1 = new S2CInviteFriends ();
		data1 = PBMessagenHandle.Deserialize<S2CInviteFriends>(ms);
		if (data1 != null) {
			Debug.Log(msgID + " MSG_S2C_Search_Friend_RET ( data == " + CommonMethod.DbgToJson (data1));
			dataInvit = data1;
			if (UIMgr.GetInstance () != null) {
				UIMgr.GetInstance ().uiMain.ShowFriendMessageDialog (dataInvit.friend.friendName, 2, CallbackFriendInvitDialog);
			} 
		}
	}
	/// <summary>
	/// Accepting clears the red-dot flag, hides the marker and joins the room named by the stored
	/// invitation's fightServer and roomId. Declining turns the red dot on and queues the
	/// invitation in User.Local.inviteFriend, stamped with Time.time minus 4 seconds. It then
	/// passes the invitation to ServerMSGAction under the invite message id.
	/// </summary>
	void CallbackFriendInvitDialog(bool res){
		Debug.Log ("接收游戏邀请回调：" + res);
		if (res) {
			SocialFriendsManager.showRed = false;
			UIMgr.GetInstance().uiMain.transform.FindChild("FriendMessage/red").gameObject.SetActive(SocialFriendsManager.showRed);
			User.Local.JoinFriendRoom (dataInvit.fightServer, dataInvit.roomId);
		} else {
			SocialFriendsManager.showRed = true;
			User.Local.inviteFriend.Add (new InviteFriendsInfo (dataInvit, Time.time - 4.0f));
			if (UIMgr.GetInstance () != null) {
				UIMgr.GetInstance ().uiMain.transform.FindChild ("FriendMessage/red").gameObject.SetActive (true);
			}
			if (User.Local.ServerMSGAction != null) {
				User.Local.ServerMSGAction(GGConstant.MSG_S2C_INVITE_FRIENDS_ROOM_INFO, dataInvit);
			}
		}
	}

    /// <summary>
    /// Scans the activity list for ActivitiesManager.christmasActivityID; finding it makes
    /// isEventTime true, and that value decides whether the activities button is shown. When that
    /// activity is already in User.Local.ActivityListDict and now has more reward ids, a toast
    /// shows with key "07108". For example, 1 stored reward id and 2 incoming trigger it. The list
    /// then replaces User.Local.ActivityList, and ActivityChangedEvent fires.
    /// </summary>
    private void MSG_S2C_ActivityList(int msgID, MemoryStream_LittleEndian ms)
    {
        S2CActivityList data1 = new S2CActivityList();
        data1 = PBMessagenHandle.Deserialize<S2CActivityList>(ms);
        if (data1 != null)
        {
            Debug.Log("接收 活动列表 == " + data1.activityList.Count);

            bool isEventTime = false;
            if (data1.activityList.Count > 0)
            {
                for (int i = 0; i < data1.activityList.Count; i++)
                {
                    if (data1.activityList[i].id.Equals(ActivitiesManager.christmasActivityID))
                    {
                        isEventTime = true;
                        if(User.Local.ActivityListDict.ContainsKey(data1.activityList[i].id))
                        {
                            if(data1.activityList[i].rewardIds.Count > User.Local.ActivityListDict[data1.activityList[i].id].rewardIds.Count)
                            {
                                 Helper.ToastShow("07108", false);
                            }
                        }
                    }
                }
            }
            User.Local.ActivityList = data1;
            if (UIMgr.GetInstance() != null && UIMgr.GetInstance().uiMain != null)
            {
                UIMgr.GetInstance().uiMain.activitiesBtn.SetActive(isEventTime);
            }
            if(User.Local.ActivityChangedEvent != null)
            {
                User.Local.ActivityChangedEvent();
            }
        }
    }

	#endregion

	public override void Initialize()
	{
		// The IP Connect dials is read from PlayerPrefs; without the setting it is the
		// URLConfig.URL_CFG entry of the editor's cloud URL choice.
		IP = PlayerPrefs.GetString("cloud_config_url_value",URLConfig.URL_CFG[(int)MessageManager.Instance.EditorCloudUrl]);
		// The port is set before base.Initialize runs; Connect may later change it to 6776.
		Port = 8776;
        
		base.Initialize();
	}
	public override void DeInitialize()
	{
		base.DeInitialize();
	}

	/// <summary>
	/// base.Connect runs first, then the log line. The log prints the URL_CFG entry, which can
	/// differ from IP when PlayerPrefs holds an override. It also runs before the test-server port
	/// switch, so it shows the port as it was.
	/// </summary>
	public override void Connect()
	{
		base.Connect ();

		Debug.Log (CommonMethod.getHead() + "连接服务器 = " + MessageManager.Instance.EditorCloudUrl + " : " + URLConfig.URL_CFG [(int)MessageManager.Instance.EditorCloudUrl] + " ： " + Port);
		if (MessageManager.Instance.EditorCloudUrl == URLConfig.EditorCloudUrl.TheirsServer_Test) {
			Port = 6776;
		}
		// The status listener is registered by method name after the connection starts; the string
		// "onConnectStatus" must match the method below.
		MMOGameSocketManager.Instance.Login.BeginConnectServer(IP, Port);

		MMOGameSocketManager.Instance.Login.Event.registerOut ("onConnectStatus", this, "onConnectStatus");
	}

	/// <summary>
	/// On success, this stops listening for status so later status events do not run AddListener
	/// again until Connect registers it anew. It then listens for disconnects and binds the message
	/// handlers. On failure, queued fired events on the login socket are cleared.
	/// </summary>
	public override void onConnectStatus(bool success)
	{
		base.onConnectStatus (success);

		if (success) 
		{
            MMOGameSocketManager.Instance.Login.Event.deregisterOut("onConnectStatus", this, "onConnectStatus");
            MMOGameSocketManager.Instance.Login.Event.registerOut("onDisableConnect", this, "onDisableConnect");
            AddListener();
		} 
		else 
		{
            MMOGameSocketManager.Instance.Login.Event.clearFiredEvents();
		}
	}

	/// <summary>
	/// After the base handler and ActionOnDisableConnect, every in and out registration this object
	/// holds on the login socket is removed and fired events are cleared. A new Connect is then
	/// needed to register for status again.
	/// </summary>
	public override void onDisableConnect()
	{
		base.onDisableConnect();
        if (ActionOnDisableConnect != null)
        {
            ActionOnDisableConnect();
        }
		MMOGameSocketManager.Instance.Login.Event.deregisterIn (this);
		MMOGameSocketManager.Instance.Login.Event.deregisterOut (this);
		MMOGameSocketManager.Instance.Login.Event.clearFiredEvents ();
        
		if(MMOGameSocketManager.Instance.Login.isManualDisConnect == false)
		{
		}
	}


}
