/*
 * Message id constants: C2S ids are sent by the client and S2C ids come from the server, with a
 * few broadcast ids written without either prefix. Ids are sent as the first 16-bit short of a
 * message and dispatched on that same value, so each must fit in a short. In most pairs the reply
 * is the request id plus one.
 */
using KBEngine;
using UnityEngine;
using MMOGameNetwork;

public class MSG_GAME
{
    /// <summary>
    /// The login pair lies far from the other ranges, at 21000 and 21001.
    /// </summary>
    public const short MSG_C2S_LOGIN = 21000;
    public const short MSG_S2C_LOGIN_RET = 21001;
    /// <summary>
    /// Matching ids run from 1000 to 1006.
    /// </summary>
    public const short MSG_C2S_START_MATCHING = 1000;
    public const short MSG_S2C_START_MATCHING_RET = 1001;
    public const short MSG_S2C_MACTING_SUC = 1002;
    public const short MSG_C2S_CANCEL_MATCH = 1003;
    public const short MSG_S2C_CANCEL_MATCH_RET = 1004;
    public const short MSG_C2S_CAPTAIN_MATCHING = 1005;
    public const short MSG_C2S_MEMBER_MATCHING = 1006;
    public const short MSG_C2S_ENTER_READY = 2003;
    public const short MSG_S2C_ENTER_READY_RET = 2004;
    public const short MSG_S2C_ROOM_INFO = 2019;

    public const short MSG_S2C_BROAD_USER_INTO = 2020;
    public const short MSG_S2C_USER_LEAVE = 2021;

    public const short MSG_C2S_LEAVE_GAME = 2024;

    /// <summary>
    /// Ids in the 4000 range are not declared in numeric order; 4003 sits among the 2000s.
    /// </summary>
    public const short MSG_S2C_BROAD_MONSTER_CREATE_CHANGE = 4003;
    public const short MSG_C2S_MONSTER_TEST = 2026;
    public const short MSG_C2S_SYNS = 2027;
    public const short MSG_C2S_SYNS_UPDATE = 2029;
    public const short MSG_S2C_SYNS_RET = 2028;

    /// <summary>
    /// Shares 1005 with MSG_C2S_CAPTAIN_MATCHING, so the id alone does not tell these two apart.
    /// </summary>
    public const short MSG_C2S_INTO_ROOM = 1005;

    /// <summary>
    /// Heartbeat pair; 4007 goes out and 4008 comes back.
    /// </summary>
    public const short MSG_C2S_SYSTEM_HEARTBEAT = 4007;
    public const short MSG_S2C_SYSTEM_HEARTBEAT = 4008;

    /// <summary>
    /// A second heartbeat pair using 888 out and 999 back.
    /// </summary>
    public const short MSG_C2S_SYSTEM_HEARTBEAT_SERVER = 888;
    public const short MSG_S2C_SYSTEM_HEARTBEAT_SERVER = 999;

    public const short MSG_S2C_BROAD_KILL_USER = 4001;
    public const short MSG_S2C_UKUSER_GAME_OVER = 4006;
    public const short MSG_BROAD_DROP_ITEM = 4002;
    public const short MSG_C2S_PICKUP_DROPITEM = 4004;
    public const short MSG_S2C_PICKIP_DROPITEM_RET = 4005;
    public const short MSG_C2S_UK_LEAVE = 4009;
    public const short MSG_C2S_ENTER_MAP_SUC = 4012;
    public const short MSG_S2C_BROAD_HP_CHANGE = 4014;
    public const short MSG_S2C_TASK_UPDATE = 4015;
    public const short MSG_S2C_USER_REVIVE = 4016;
    public const short MSG_C2S_PANEL_INFO = 4017;
    public const short MSG_S2C_PANEL_INFO_RET = 4018;
    public const short MSG_BROADCST_HP_ADD = 4019;
    public const short MSG_S2C_UK_CANBUY_EXTRAREVIVE_RET = 4021;
    public const short MSG_S2C_UK_BUY_EXTRAREVIVE_RET = 4022;
    public const short MSG_S2C_UKUSERCHALLENGE_GAME_OVER = 4023;
}
