// Enums the game's scripts name; each value is the number its callers compare or send.

namespace DorsaVik
{
    /// <summary>
    /// The Animator's "MoveState" integer, also sent to the server as the user action type:
    /// 0 idle, 1 move, 2 jump, 4 and 5 the two hits (AnimatorControl), 3 the crouch switch that
    /// receivers turn into a toggle of "isDown" (CharacterBase.AniChangeMSG), 7 death (as
    /// CharacterBase sets it for a dead seeker).
    /// </summary>
    public enum MemberState
    {
        MemberState_Idle = 0,
        MemberState_Move = 1,
        MemberState_Jump = 2,
        MemberState_SwitchCrouch = 3,
        MemberState_Attack1 = 4,
        MemberState_Attack2 = 5,
        MemberState_Death = 7,
    }
}

namespace com.dorsavik.protobuf
{
    public static class DefCfgPackage
    {
        /// <summary>PBRole.roleType: 1 hider, 2 seeker.</summary>
        public enum RoleType
        {
            ROLE_HIDER = 1,
            ROLE_SEEKER = 2,
        }

        /// <summary>
        /// The Buff table's type column; the speed pickup (row 140004) has type 4.
        /// </summary>
        public enum GameItemType
        {
            GT_SPEED = 4,
        }
    }
}

namespace DMM
{
    /// <summary>
    /// What GL.message holds when MessageChanged fires: the id of the server message that set it
    /// (ProtocolEnum / the literals in MessageProcesser_GamePlay_S2C.cs and GameCtrlManager.cs).
    /// </summary>
    public enum EnumMessageCode
    {
        WatchMode = 3006,       // S2C_WATCH_ROOM
        RushMode = 3007,        // S2C_ROOM_WAIT_USER
        AllocationType = 3008,  // S2C_ROLE_ALLOT
        GameStart = 3009,       // S2C_GAME_START
        PropEffect = 3020,      // S2C_HINT: a player turned into propID
        PropAppear = 3035,      // S2C_EXPLOSION
        HiderOver = 3046,       // S2C_Will_Forced_Change
        Withdrawn = 3054,       // S2C_Continue_Kill
        Promotion = 3071,       // S2C_FIRST_WIN
    }
}

/// <summary>The local role as UIGame reads it: 0 not in the room's users, 1 hider, 2 seeker.</summary>
public enum RoleType
{
    Default = 0,
    Hider = 1,
    Seeker = 2,
}

public static class DMMUsersEnum
{
    /// <summary>
    /// A user's roleType: 1 hider, 2 seeker. A seeker joining halfway is locked up
    /// (SeekerImprison) but carries the seeker's role number, as every roleType check expects.
    /// </summary>
    public enum RoleType
    {
        Hider = 1,
        Seeker = 2,
        SeekerImprison = Seeker,
    }
}

public static class ReVarEnum
{
    /// <summary>PBAi.aiType of an AI that plays a hider on every client (it always gets an Agent).</summary>
    public enum DMMRoleType
    {
        AiPlayer = 1,
    }
}

/// <summary>PBRole.roleType as the scoreboard reads it.</summary>
public enum GameRoleType
{
    hiderType = 1,
    seekerType = 2,
}

/// <summary>PBAi.aiType: 0 is a real player.</summary>
public enum AIType
{
    NotAI = 0,
}

/// <summary>
/// GameCtrlManager.ChangePlayerView's views. Unlocking (CloseView) joins the body to the model
/// again, as VerticalDown does, which is why playerPos is refreshed after it.
/// </summary>
public enum PlayerView
{
    DeathView = 0,
    Wait = 1,
    Horizontal = 2,
    VerticalDown = 3,
    VerticalUP = 4,
    CloseView = VerticalDown,
}

/// <summary>GL.Language: 1 Chinese, 2 English, 3 traditional Chinese.</summary>
public enum Language
{
    Chinese = 1,
    English = 2,
    zh = Chinese,
    en = English,
    hk = 3,
}

/// <summary>The index WechatShare sends: 0 the role slot share, 1 the share after a purchase.</summary>
public enum ShareWechat
{
    Shop = 1,
}
