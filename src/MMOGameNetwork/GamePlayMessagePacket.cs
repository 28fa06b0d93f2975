using UnityEngine;

/// <summary>
/// A request to the gameplay server, sent through MessageProcesser_GamePlay.
/// </summary>
public abstract class GamePlayMessagePacket : MessagePacket
{
    public override Coroutine Send()
    {
        return MessageProcesser_GamePlay.Instance.Send(this);
    }
}
