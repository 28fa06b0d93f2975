/*
 * Holds static Action delegates, one for each kind of network message. Each takes an int and the
 * message, except RampageMSG, which takes only the int. As static fields they are shared by the
 * whole program and are null until a handler is added, so callers must check for null before
 * invoking them.
 */
using System;
using com.dorsavik.protobuf;

/// <summary>
/// 事件分发方法
/// </summary>
public class EventMg
{
    public static Action<int, S2CAiOwnerChange> AIOwnerChangeMSG;
    public static Action<int, C2SPotionChange> AIMoveChangeMSG;
    public static Action<int, S2CRoomUserPos> ROOMUSERPOSMSG;
    public static Action<int, C2SHitAction> TeamHitMSG;
    public static Action<int, S2CUserDeath> MemberDeathMSG;
    public static Action<int, S2CBombAction> MemberBombDeathMSG;
    public static Action<int, C2SUserAction> AnimatorChangeMSG;
    public static Action<int, C2SPickBuff> PickBuffMSG;
    public static Action<int> RampageMSG;
    public static Action<int, S2CUserLeaveRoom> UserLeaveRoomMSG;
    public static Action <int , S2CRescueUserMsg > RescueUserMsg ;
    public static Action <int , S2CNextIceUserMsg > NextIceUserMsg ;
}
