using System.Collections.Generic;
using MMOGameNetwork;
using DorsaVik;
using com.dorsavik.protobuf;

// Requests of the game-play socket: each sends its C2S message and, when it awaits one, reads its reply.

/// <summary>
/// Enters a room of the game server; the reply is the room's map and its hiding objects.
/// </summary>
public class MsgEnterReady : GamePlayMessagePacket
{
    private C2SEnterReady m_Send = new C2SEnterReady();
    private S2CMapInfo m_Recv;

    public MsgEnterReady(string userId, List<int> mapIds, string roomId, bool isAI, bool isVoice, int ratioType, bool isDefine)
    {
        m_Send.userId = userId;
        if (mapIds != null) m_Send.mapIds.AddRange(mapIds);
        m_Send.roomId = roomId;
        m_Send.isAI = isAI;
        m_Send.isVoice = isVoice;
        m_Send.ratioType = ratioType;
        m_Send.isDefine = isDefine;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_ENTER_READY; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_MapInfo; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }

    public override void Recv(MemoryStream_LittleEndian ms)
    {
        m_Recv = PBMessagenHandle.Deserialize<S2CMapInfo>(ms);
    }

    public int MapId
    {
        get { return m_Recv.mapId; }
    }

    public List<int> HideObjs
    {
        get { return m_Recv.hideObjs; }
    }
}

/// <summary>
/// Reports that the map is loaded.
/// </summary>
public class EnterSceneComplete : GamePlayMessagePacket
{
    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_ENTER_SCENE_COMPLETE; }
    }

    public override short RecvMsgID
    {
        get { return MessageDefine.Invalid; }
    }

    public override byte[] Serialize()
    {
        return new byte[0];
    }
}

/// <summary>
/// Heartbeat; the reply echoes the client time and the ping.
/// </summary>
public class MsgPing : GamePlayMessagePacket
{
    private C2SPing m_Send = new C2SPing();
    private C2SPing m_Recv;

    public MsgPing(int clientTime, int ping)
    {
        m_Send.clientTime = clientTime;
        m_Send.ping = ping;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Ping; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Ping; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }

    public override void Recv(MemoryStream_LittleEndian ms)
    {
        m_Recv = PBMessagenHandle.Deserialize<C2SPing>(ms);
    }

    public int ClientTime
    {
        get { return m_Recv.clientTime; }
    }

    public int Ping
    {
        get { return m_Recv.ping; }
    }
}

/// <summary>
/// Reports a position of the player or of an AI it drives; the others' positions arrive as S2C_Position, not as a reply.
/// </summary>
public class MsgPositionChange : GamePlayMessagePacket
{
    private C2SPotionChange m_Send = new C2SPotionChange();

    public MsgPositionChange(PBPosition position, string id)
    {
        m_Send.position = position;
        m_Send.id = id;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_POSITION_CHANGE; }
    }

    public override short RecvMsgID
    {
        get { return MessageDefine.Invalid; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Reports an animation state; the server passes it on to the room.
/// </summary>
public class MsgUserAction : GamePlayMessagePacket
{
    private C2SUserAction m_Send = new C2SUserAction();

    public MsgUserAction(string userId, int type)
    {
        m_Send.userId = userId;
        m_Send.type = type;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_User_Action; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_User_Action; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Reports a hit; the server passes it on to the room.
/// </summary>
public class MsgHitAction : GamePlayMessagePacket
{
    private C2SHitAction m_Send = new C2SHitAction();

    public MsgHitAction(string beAttackerId, string attackerId, int p1, int p2, int p3)
    {
        m_Send.beAttackerId = beAttackerId;
        m_Send.attackerId = attackerId;
        m_Send.p1 = p1;
        m_Send.p2 = p2;
        m_Send.p3 = p3;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_HIT_ACTION; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_HIT_ACTION; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Picks up a buff lying on the map.
/// </summary>
public class MsgPickUpDropItem : GamePlayMessagePacket
{
    private C2SPickBuff m_Send = new C2SPickBuff();

    public MsgPickUpDropItem(string userId, string buffId)
    {
        m_Send.userId = userId;
        m_Send.buffId = buffId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_PICKUP_DROPITEM; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_PICK_ACTION; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Puts a buff item down at a position; the server answers with the new buff on the map.
/// </summary>
public class MsgCastBuffAction : GamePlayMessagePacket
{
    private C2SCastBuff m_Send = new C2SCastBuff();

    public MsgCastBuffAction(PBPosition position, int buffId)
    {
        m_Send.position = position;
        m_Send.buffId = buffId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_CAST_BUFF; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_REFRESH_BUFF; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Throws a bomb from a position.
/// </summary>
public class MsgBombStartAction : GamePlayMessagePacket
{
    private C2SBombStartAction m_Send = new C2SBombStartAction();

    public MsgBombStartAction(PBPosition position, string userId)
    {
        m_Send.position = position;
        m_Send.userId = userId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Bomb_Start; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Bomb_Start; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Reports who a bomb caught.
/// </summary>
public class MsgBombAction : GamePlayMessagePacket
{
    private C2SBombAction m_Send = new C2SBombAction();

    public MsgBombAction(string beAttackerIds, string attackerId)
    {
        m_Send.beAttackerIds = beAttackerIds;
        m_Send.attackerId = attackerId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Bomb_Action; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Bomb_Action; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Clears the bomb cool-down.
/// </summary>
public class MsgClearBombCD : GamePlayMessagePacket
{
    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_CLEAR_BOMB_CD; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_CLEAR_BOMB_CD; }
    }

    public override byte[] Serialize()
    {
        return new byte[0];
    }
}

/// <summary>
/// Frees a frozen teammate.
/// </summary>
public class MsgRescueIceUser : GamePlayMessagePacket
{
    private C2SRescueUser m_Send = new C2SRescueUser();

    public MsgRescueIceUser(string goodUserId, string deathUserId)
    {
        m_Send.goodUserId = goodUserId;
        m_Send.deathUserId = deathUserId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Rescue_User; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Rescue_User; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Asks to play another object.
/// </summary>
public class MsgChangeCosPlay : GamePlayMessagePacket
{
    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Change_CosPlay; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Change_CosPlay; }
    }

    public override byte[] Serialize()
    {
        return new byte[0];
    }
}

/// <summary>
/// Asks for another choice of objects in a forced change; the reply lists them.
/// </summary>
public class MsgAgainChange : GamePlayMessagePacket
{
    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Again_Forced_Change; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Again_Forced_Change; }
    }

    public override byte[] Serialize()
    {
        return new byte[0];
    }

    public override void Recv(MemoryStream_LittleEndian ms)
    {
        RecvData = PBMessagenHandle.Deserialize<S2CForcedChange>(ms);
    }

    public S2CForcedChange RecvData { get; private set; }
}

/// <summary>
/// Confirms the object chosen in a forced change; the server answers with the change of the player.
/// </summary>
public class MsgConfirmChange : GamePlayMessagePacket
{
    private C2SConfirmChange m_Send = new C2SConfirmChange();

    public MsgConfirmChange(int cosplayId)
    {
        m_Send.cosplayId = cosplayId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Confirm_Change; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Change_CosPlay; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Sends a chat line (or a voice message's address) to the room.
/// </summary>
public class MsgSendChatMessage : GamePlayMessagePacket
{
    private C2SChat m_Send = new C2SChat();

    public MsgSendChatMessage(string chatContent)
    {
        m_Send.chatContent = chatContent;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_CHAT; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_CHAT; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Leaves the room.
/// </summary>
public class MsgActiveLeaveRoom : GamePlayMessagePacket
{
    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Active_Leave_Room; }
    }

    public override short RecvMsgID
    {
        get { return MessageDefine.Invalid; }
    }

    public override byte[] Serialize()
    {
        return new byte[0];
    }
}

/// <summary>
/// Rejoins a room after a drop; the reply is the room's whole state.
/// </summary>
public class MsgBreakReconnection : GamePlayMessagePacket
{
    private C2SBreakReconnection m_Send = new C2SBreakReconnection();

    public MsgBreakReconnection(string userId, string roomId)
    {
        m_Send.userId = userId;
        m_Send.roomId = roomId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_BREAK_RECONNECTION; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_BREAK_RECONNECTION; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }

    public override void Recv(MemoryStream_LittleEndian ms)
    {
        RecvData = PBMessagenHandle.Deserialize<S2CBreakReconnectionRoomData>(ms);
    }

    public S2CBreakReconnectionRoomData RecvData { get; private set; }
}
