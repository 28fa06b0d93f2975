/*
 * Wire-level constants for the game protocol. LoginType and UserState carry protobuf-net
 * attributes whose ProtoEnum Value equals each C# constant, so the serialized number is the enum
 * value itself. DorsaVik.ProtocolEnum has no attributes and is a flat table of message ids grouped
 * by range. A request and its reply usually sit on neighbouring numbers, such as C2S_Login 1001
 * and S2C_Login 1002.
 */
using global::ProtoBuf;
namespace com.dorsavik.protobuf {
    /// <summary>
    /// Name fixes the contract name independently of the C# identifier, so renaming the enum leaves
    /// this string as the contract name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"LoginType")]
    public enum LoginType
    {
            
        /// <summary>
        /// XoLogin is 0, so a LoginType field that is never set holds XoLogin.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"XoLogin", Value=0)]
        XoLogin = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FbLogin", Value=1)]
        FbLogin = 1
    }
  
    [global::ProtoBuf.ProtoContract(Name=@"UserState")]
    public enum UserState
    {
            
        /// <summary>
        /// NONE is 0 and so the default of any unset UserState; values run 0 to 6 with no gaps.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
        NONE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"WATCHING", Value=1)]
        WATCHING = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"READY", Value=2)]
        READY = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RUNNING", Value=3)]
        RUNNING = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"END", Value=4)]
        END = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TIMEOUT", Value=5)]
        TIMEOUT = 5,
            
        /// <summary>
        /// Keeping each ProtoEnum Value equal to its constant, as every member here does, keeps the
        /// serialized and C# numbers the same for any added state.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"LEAVE", Value=6)]
        LEAVE = 6
    }
  
}
namespace DorsaVik {
    /// <summary>
    /// Values are explicit, so declaration order does not affect them: the 5000 matching block is
    /// listed before the 3000 block, and C2S_ChangeUsingCharacter (1009) appears after 1017.
    /// </summary>
    public enum ProtocolEnum
    {
            
        /// <summary>
        /// 801 is the only id below 1000.
        /// </summary>
        S2C_ErrorMsg = 801,
            
        /// <summary>
        /// Ids 1001 to 1090 hold members named for account, character, shop, sign-in, leaderboard,
        /// sharing, activity and box messages.
        /// </summary>
        C2S_Login = 1001,
            
        S2C_Login = 1002,
            
        S2C_LevelUp = 1003,
            
        S2C_Currency_Update = 1004,
            
        C2S_ChangeName = 1005,
            
        S2C_ChangeName_Ret = 1006,
            
        /// <summary>
        /// The reply to C2S_UpdateCharacter is named S2C_ChangeCharacter_Ret, so request and reply
        /// names do not always match.
        /// </summary>
        C2S_UpdateCharacter = 1007,
            
        S2C_ChangeCharacter_Ret = 1008,
            
        /// <summary>
        /// 1010 follows 1008 because 1009 is given to C2S_ChangeUsingCharacter further down.
        /// </summary>
        S2C_UserCharacter_Update = 1010,
            
        C2S_BuyShape = 1011,
            
        S2C_BuyShape_Ret = 1012,
            
        S2C_UserShape_Update = 1013,
            
        C2S_ChangeNameColor = 1014,
            
        /// <summary>
        /// Request and reply share the name ChangeNameColor and differ only by prefix, on 1014 and
        /// 1015.
        /// </summary>
        S2C_ChangeNameColor = 1015,
            
        /// <summary>
        /// Here the S2C member takes the lower id, 1016, and the C2S member the higher, 1017, the
        /// reverse of the request-then-reply order used elsewhere.
        /// </summary>
        S2C_createOrJoinRoom = 1016,
            
        C2S_createOrJoinRoom = 1017,
            
        C2S_ChangeUsingCharacter = 1009,
            
        S2C_ChangeUsingCharacter = 1018,
            
        /// <summary>
        /// No member uses 1019; after S2C_ChangeUsingCharacter at 1018 the next id is 1020.
        /// </summary>
        S2C_Upgrade_Info = 1020,
            
        C2S_ShareChat = 1021,
            
        C2S_Teach = 1022,
            
        C2S_Voucher = 1023,
            
        S2C_Voucher = 1024,
            
        C2S_RandomName = 1025,
            
        S2C_RandomName = 1026,
            
        C2S_FeedBack = 1027,
            
        S2C_FeedBack_Result = 1028,
            
        C2S_Share_Req = 1029,
            
        S2C_Share_Reponse = 1030,
            
        S2C_Charge_Suc = 1031,
            
        C2S_Guide = 1032,
            
        S2C_Guide_Ret = 1033,
            
        C2S_Show_Object = 1034,
            
        S2C_Task_Update = 1035,
            
        C2S_USE_Character = 1036,
            
        C2S_Buy_Character = 1037,
            
        C2S_Check_Reward = 1038,
            
        S2C_Check_Reward = 1039,
            
        S2C_Break_Reconnection = 1040,
            
        C2S_Clear_Break_Reconnection = 1041,
            
        C2S_Sign = 1042,
            
        S2C_Sign = 1043,
            
        S2C_MatchPattern_Seconds = 1044,
            
        C2S_ADVERTISEMENT_END = 1045,
            
        S2C_ADVERTISEMENT_COUNT = 1046,
            
        S2C_ALLOW_PLAY_ADVERTISEMENT = 1047,
            
        S2C_NOTICE = 1048,
            
        C2S_RECEIVE_LEADERBOARD_REWARD = 1049,
            
        S2C_SEND_ITEM = 1050,
            
        S2C_LEADERBOARD_CHANGE = 1051,
            
        S2C_TITLE_CHANGE = 1052,
            
        C2S_UNLOCK_TITLE = 1053,
            
        C2S_USE_TITLE = 1054,
            
        S2C_BARRAGE_CHANGE = 1055,
            
        C2S_UNLOCK_BARRAGE = 1056,
            
        C2S_USE_BARRAGE = 1057,
            
        C2S_RANKING = 1058,
            
        S2C_RANKING = 1059,
            
        C2S_BIND_FACEBOOK = 1060,
            
        C2S_INVITE_FACEBOOK = 1061,
            
        S2C_INVITE_CHANGE = 1062,
            
        C2S_UNBOUND_FACEBOOK = 1063,
            
        C2S_FACEBOOK_SHARE = 1064,
            
        S2C_FACEBOOK_SHARE = 1065,
            
        S2C_SHARE_CHANGE = 1066,
            
        C2S_UNLOCK_TRACK = 1067,
            
        C2S_USE_TRACK = 1068,
            
        S2C_TRACK_CHANGE = 1069,
            
        S2C_ACTIVE_CHANGE = 1070,
            
        C2S_OPEN_ACTIVE_BOX = 1071,
            
        S2C_OPEN_ACTIVE_BOX = 1072,
            
        S2C_CHARGE_CHANGE = 1073,
            
        S2C_VIP_CHANGE = 1074,
            
        C2S_DIAMOND_BUY = 1075,
            
        S2C_DIAMOND_BUY_SUC = 1076,
            
        C2S_RECEIVE_ACTIVITY_REWARD = 1077,
            
        S2C_ACTIVITY_CHANGE = 1078,
            
        /// <summary>
        /// Box messages cover 1079 to 1089, and opening has separate success and error replies:
        /// S2C_OpenBox 1083 and S2C_OpenBox_Error 1084.
        /// </summary>
        S2C_UserBox_Update = 1079,
            
        C2S_StartOpenBox = 1080,
            
        S2C_StartOpenBox_Error = 1081,
            
        C2S_OpenBox = 1082,
            
        S2C_OpenBox = 1083,
            
        S2C_OpenBox_Error = 1084,
            
        S2C_GameBox_Show = 1085,
            
        C2S_Box_Ad = 1086,
            
        S2C_Box_Ad = 1087,
            
        C2S_Buy_Box = 1088,
            
        S2C_Buy_Box = 1089,
            
        /// <summary>
        /// 1090 ends this range; 1091 to 1100 name no member, and friend messages start at 1101.
        /// </summary>
        S2C_Complete_Achievement = 1090,
            
        /// <summary>
        /// Friend messages run 1101 to 1112; S2C_Friend_Leave, S2C_Friend_Online, S2C_Friend_Update
        /// and C2S_Refresh_Friend have no partner of the other prefix.
        /// </summary>
        C2S_Add_Friend = 1101,
            
        S2C_Add_Friend_RET = 1102,
            
        S2C_Friend_Leave = 1103,
            
        S2C_Friend_Online = 1104,
            
        S2C_Friend_Update = 1105,
            
        C2S_Add_Friend_Reply = 1106,
            
        S2C_Add_Friend_Reply = 1107,
            
        C2S_Del_Friend = 1108,
            
        S2C_Del_Friend_RET = 1109,
            
        C2S_Search_Friend = 1110,
            
        S2C_Search_Friend_RET = 1111,
            
        C2S_Refresh_Friend = 1112,
            
        /// <summary>
        /// 1201 to 1204 are two C2S/S2C pairs, for joining a room and inviting friends.
        /// </summary>
        C2S_JoinRoom = 1201,
            
        S2C_JoinRoom = 1202,
            
        C2S_InvitFriends = 1203,
            
        S2C_InvitFriends = 1204,
            
        C2S_RewardActivity = 1301,
            
        S2C_ActivityList = 1302,
            
        /// <summary>
        /// Matching messages take 5000 to 5005: start is 5000/5001 and cancel is 5003/5004.
        /// </summary>
        C2S_START_MATCHING = 5000,
            
        S2C_START_MATCHING_RET = 5001,
            
        S2C_MACTING_SUC = 5002,
            
        C2S_CANCEL_MATCH = 5003,
            
        S2C_CANCEL_MATCH_RET = 5004,
            
        S2C_ADD_MATCH_RESULT = 5005,
            
        /// <summary>
        /// Room and gameplay messages run from 3001 to 3108; 3003 names no member, so S2C_RoomInfo
        /// 3002 is followed by C2S_ENTER_READY 3004.
        /// </summary>
        S2C_MapInfo = 3001,
            
        S2C_RoomInfo = 3002,
            
        C2S_ENTER_READY = 3004,
            
        C2S_ENTER_SCENE_COMPLETE = 3005,
            
        S2C_WATCH_ROOM = 3006,
            
        S2C_ROOM_WAIT_USER = 3007,
            
        S2C_ROLE_ALLOT = 3008,
            
        S2C_GAME_START = 3009,
            
        C2S_HIT_ACTION = 3010,
            
        C2S_POSITION_CHANGE = 3011,
            
        S2C_Position = 3012,
            
        S2C_User_CHANGE = 3013,
            
        S2C_HIDE_BEFIND = 3015,
            
        S2C_DEATH = 3016,
            
        C2S_PICKUP_DROPITEM = 3017,
            
        S2C_HIT_ACTION = 3019,
            
        S2C_HINT = 3020,
            
        S2C_BUFF_POSITION = 3023,
            
        S2C_PICK_ACTION = 3024,
            
        C2S_User_Action = 3025,
            
        S2C_User_Action = 3026,
            
        C2S_Change_CosPlay = 3027,
            
        S2C_Change_CosPlay = 3028,
            
        S2C_TEAM_WIN = 3029,
            
        C2S_CHAT = 3030,
            
        S2C_CHAT = 3031,
            
        S2C_SEEKER_DEATH_BALANCE = 3032,
            
        S2C_HIDER_DEATH_BALANCE = 3033,
            
        S2C_SEARCH = 3034,
            
        S2C_EXPLOSION = 3035,
            
        S2C_NEXT_MAPINFO = 3036,
            
        C2S_Ping = 3037,
            
        S2C_Ping = 3038,
            
        S2C_Ai_Owner_Change = 3039,
            
        S2C_User_Leave_Room = 3040,
            
        S2C_UserList = 3041,
            
        C2S_Bomb_Action = 3042,
            
        S2C_Bomb_Action = 3043,
            
        C2S_Bomb_Start = 3044,
            
        S2C_Bomb_Start = 3045,
            
        /// <summary>
        /// Members named for forced change run 3046 to 3050: a warning, the change, a repeated
        /// request with its reply, and a confirmation.
        /// </summary>
        S2C_Will_Forced_Change = 3046,
            
        S2C_Forced_Change = 3047,
            
        C2S_Again_Forced_Change = 3048,
            
        S2C_Again_Forced_Change = 3049,
            
        C2S_Confirm_Change = 3050,
            
        S2C_RefreshHideRanking = 3051,
            
        S2C_RefreshSeekRanking = 3052,
            
        S2C_Hang_Up_Warning = 3053,
            
        S2C_Continue_Kill = 3054,
            
        C2S_Active_Leave_Room = 3055,
            
        /// <summary>
        /// 3056 names no member; this break-reconnection pair (3057/3058) is separate from the
        /// 1040/1041 pair in the account range.
        /// </summary>
        C2S_BREAK_RECONNECTION = 3057,
            
        S2C_BREAK_RECONNECTION = 3058,
            
        /// <summary>
        /// 3059 to 3063, 3065 and 3068 name no member, so the buff ids are 3064, 3066, 3067 and
        /// 3070.
        /// </summary>
        S2C_Change_BUFF = 3064,
            
        C2S_CAST_BUFF = 3066,
            
        S2C_REFRESH_BUFF = 3067,
            
        S2C_USER_PROP_CHANGE = 3069,
            
        S2C_BUFF_DISAPPEAR = 3070,
            
        S2C_FIRST_WIN = 3071,
            
        S2C_JOIN_HALFWAY = 3072,
            
        S2C_INVISIBLE_END = 3073,
            
        S2C_PLAY_ADVERTISEMENT = 3074,
            
        S2C_TICK_OUT = 3074,
            
        C2S_USER_MOVE = 3075,
            
        S2C_ROOM_USERPOS = 3076,
            
        S2C_USER_SPEED = 3077,
            
        /// <summary>
        /// Clearing bomb cooldown has its own pair, 3078/3079, apart from bomb action and start at
        /// 3042 to 3045.
        /// </summary>
        C2S_CLEAR_BOMB_CD = 3078,
            
        S2C_CLEAR_BOMB_CD = 3079,
            
        S2C_RefreshScoreRanking = 3080,
            
        /// <summary>
        /// 3081 to 3100 name no member; the block from 3101 to 3105 is named for ice users, rescue
        /// and scoring.
        /// </summary>
        S2C_Next_IceUser = 3101,
            
        C2S_Rescue_User = 3102,
            
        S2C_Rescue_User = 3103,
            
        S2C_IceRoom_CalScore = 3104,
            
        S2C_Reward_UpperLimit = 3105,
            
        /// <summary>
        /// The next three are named by the client but had no id: new ids after 3105.
        /// </summary>
        C2S_RECV_COMMON = 3106,
            
        S2C_MOVE = 3107,
            
        /// <summary>
        /// 3108 is the highest id in the 3000 block.
        /// </summary>
        S2C_PLAYER_ROOM_STATUS = 3108,
            
        /// <summary>
        /// 4000 is the only member in the 4000s, sitting between the room block and the 5000
        /// matching block.
        /// </summary>
        S2C_LOGIN_OTHER = 4000
    }
  
}
