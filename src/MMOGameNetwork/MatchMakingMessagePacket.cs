using UnityEngine;

/// <summary>
/// A request to the matchmaking server, sent through MessageProcesser_MatchMaking.
/// </summary>
public abstract class MatchMakingMessagePacket : MessagePacket
{
    public override Coroutine Send()
    {
        return MessageProcesser_MatchMaking.Instance.Send(this);
    }
}
