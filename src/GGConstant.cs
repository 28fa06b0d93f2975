using DorsaVik;

/// <summary>
/// Lobby message ids, as MessageProcesser_Login registers them; each has the value of the
/// DorsaVik.ProtocolEnum member of the same meaning. The C2S names are the replies that complete a
/// pending request (MSG_C2S_RECV_COMMON): the S2C member answering that request, or the request's
/// own id where the protocol has no separate reply. Names with no such member take ids of their
/// own, from 1400 on, which no ProtocolEnum member uses.
/// </summary>
public static class GGConstant
{
    public const short MSG_S2C_ERROR_MSG = (short)ProtocolEnum.S2C_ErrorMsg;
    /// <summary>
    /// Logging in is entering the lobby hall: the reply to the login request.
    /// </summary>
    public const short MSG_C2S_ENTERHALL = (short)ProtocolEnum.S2C_Login;
    public const short MSG_S2C_CURRENCY_UPDATE = (short)ProtocolEnum.S2C_Currency_Update;
    public const short MSG_S2C_CHANGE_CHARACTER_RET = (short)ProtocolEnum.S2C_ChangeCharacter_Ret;
    public const short MSG_S2C_USETR_CHARACTER_UPDATE = (short)ProtocolEnum.S2C_UserCharacter_Update;
    public const short MSG_C2S_CREATE_OR_JOIN_ROOM = (short)ProtocolEnum.S2C_createOrJoinRoom;
    public const short MSG_S2C_UPDATE_INFO = (short)ProtocolEnum.S2C_Upgrade_Info;
    public const short MSG_S2C_VOUCHER = (short)ProtocolEnum.S2C_Voucher;
    public const short MSG_S2C_CHARGE_SUC = (short)ProtocolEnum.S2C_Charge_Suc;
    public const short MSG_S2C_GUIDE_RET = (short)ProtocolEnum.S2C_Guide_Ret;
    public const short MSG_S2C_CHECK_REWARD = (short)ProtocolEnum.S2C_Check_Reward;
    public const short MSG_S2C_SIGN = (short)ProtocolEnum.S2C_Sign;
    public const short MSG_S2C_MATCHPATTERN_SECONDS = (short)ProtocolEnum.S2C_MatchPattern_Seconds;
    public const short MSG_S2C_ADVERTISEMENT_COUNT = (short)ProtocolEnum.S2C_ADVERTISEMENT_COUNT;
    public const short MSG_S2C_ALLOW_PLAY_ADVERTISEMENT = (short)ProtocolEnum.S2C_ALLOW_PLAY_ADVERTISEMENT;
    public const short MSG_S2C_NOTICE = (short)ProtocolEnum.S2C_NOTICE;
    /// <summary>
    /// The leaderboard reward comes back under the id of its request.
    /// </summary>
    public const short MSG_S2C_RECEIVE_LEADERBOARD_REWARD = (short)ProtocolEnum.C2S_RECEIVE_LEADERBOARD_REWARD;
    public const short MSG_S2C_LEADERBOARD_CHANGE = (short)ProtocolEnum.S2C_LEADERBOARD_CHANGE;
    public const short MSG_S2C_TITLE_CHANGE = (short)ProtocolEnum.S2C_TITLE_CHANGE;
    public const short MSG_S2C_BARRAGE_CHANGE = (short)ProtocolEnum.S2C_BARRAGE_CHANGE;
    public const short MSG_S2C_RANKING = (short)ProtocolEnum.S2C_RANKING;
    public const short MSG_S2C_INVITE_CHANGE = (short)ProtocolEnum.S2C_INVITE_CHANGE;
    public const short MSG_S2C_FACEBOOK_SHARE = (short)ProtocolEnum.S2C_FACEBOOK_SHARE;
    public const short MSG_S2C_TRACK_CHANGE = (short)ProtocolEnum.S2C_TRACK_CHANGE;
    public const short MSG_S2C_ACTIVE_CHANGE = (short)ProtocolEnum.S2C_ACTIVE_CHANGE;
    public const short MSG_S2C_OPEN_AWARD = (short)ProtocolEnum.S2C_OPEN_ACTIVE_BOX;
    public const short MSG_S2C_CHARGE_CHANGE = (short)ProtocolEnum.S2C_CHARGE_CHANGE;
    /// <summary>
    /// The discount gift pack is bought with diamonds.
    /// </summary>
    public const short MSG_S2C_DISCOUNT_CHARGE_SUC = (short)ProtocolEnum.S2C_DIAMOND_BUY_SUC;
    public const short MSG_S2C_ACTIVITY_CHANGE = (short)ProtocolEnum.S2C_ACTIVITY_CHANGE;
    public const short MSG_S2C_USERBOX_UPDATE = (short)ProtocolEnum.S2C_UserBox_Update;
    public const short MSG_S2C_USERBOX_SHOW = (short)ProtocolEnum.S2C_OpenBox;
    public const short MSG_S2C_COMPLETE_ACHIEVEMENT = (short)ProtocolEnum.S2C_Complete_Achievement;
    public const short MSG_S2C_ADD_FRIEND_RET = (short)ProtocolEnum.S2C_Add_Friend_RET;
    public const short MSG_S2C_FRIEND_LEAVE = (short)ProtocolEnum.S2C_Friend_Leave;
    public const short MSG_S2C_FRIEND_ONLINE = (short)ProtocolEnum.S2C_Friend_Online;
    public const short MSG_S2C_FRIEND_UPDATE = (short)ProtocolEnum.S2C_Friend_Update;
    public const short MSG_S2C_ADD_FRIEND_REPLY = (short)ProtocolEnum.S2C_Add_Friend_Reply;
    public const short MSG_S2C_DEL_FRIEND_RET = (short)ProtocolEnum.S2C_Del_Friend_RET;
    public const short MSG_S2C_SEARCH_FRIEND_RET = (short)ProtocolEnum.S2C_Search_Friend_RET;
    public const short MSG_S2C_INVITE_FRIENDS_ROOM_INFO = (short)ProtocolEnum.S2C_InvitFriends;
    public const short MSG_S2C_ACTIVITY_LIST = (short)ProtocolEnum.S2C_ActivityList;
    public const short MSG_C2S_ENTER_READY = (short)ProtocolEnum.C2S_ENTER_READY;
    public const short MSG_S2C_LOGIN_OTHER = (short)ProtocolEnum.S2C_LOGIN_OTHER;
    public const short MSG_S2C_ADD_MATCH_RESULT = (short)ProtocolEnum.S2C_ADD_MATCH_RESULT;

    public const short MSG_C2S_ACCOUNT_LOCK = 1400;
    public const short MSG_C2S_ACCOUNT_UNLOCK = 1401;
    public const short MSG_C2S_StoreSell_List = 1402;
    public const short MSG_C2S_Update_Success = 1403;
    public const short MSG_C2S_GET_EMAIL_AWARD = 1404;
    public const short MSG_C2S_GET_STORE_INFO = 1405;
    public const short MSG_C2S_GUILD_DONATE = 1406;
}
