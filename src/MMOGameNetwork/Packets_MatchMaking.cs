using MMOGameNetwork;
using DorsaVik;
using com.dorsavik.protobuf;

// Requests of the matchmaking socket: each sends its C2S message and, when it awaits one, reads its reply.

/// <summary>
/// Asks to be matched in the given mode; the match found names the game server and room, kept in URLConfig.
/// </summary>
public class MsgStartMatching : MatchMakingMessagePacket
{
    private C2SStartMatching m_Send = new C2SStartMatching();
    private S2CCreatOrJoinRoom m_Recv;

    public MsgStartMatching(string userId, string matchId, int level)
    {
        m_Send.userId = userId;
        m_Send.matchId = matchId;
        m_Send.level = level;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_START_MATCHING; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_MACTING_SUC; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }

    public override void Recv(MemoryStream_LittleEndian ms)
    {
        m_Recv = PBMessagenHandle.Deserialize<S2CCreatOrJoinRoom>(ms);
        URLConfig.GamePlayURL = m_Recv.fightServer;
        URLConfig.roomID = m_Recv.roomId;
    }
}

/// <summary>
/// Leaves the matching queue.
/// </summary>
public class MsgCancelMatch : MatchMakingMessagePacket
{
    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_CANCEL_MATCH; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_CANCEL_MATCH_RET; }
    }

    public override byte[] Serialize()
    {
        return new byte[0];
    }
}
