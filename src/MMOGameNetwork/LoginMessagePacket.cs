using UnityEngine;

/// <summary>
/// A request to the login (lobby) server, sent through MessageProcesser_Login.
/// </summary>
public abstract class LoginMessagePacket : MessagePacket
{
    public override Coroutine Send()
    {
        return MessageProcesser_Login.Instance.Send(this);
    }
}
