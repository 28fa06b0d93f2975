using System;
using MMOGameNetwork;
using UnityEngine;

/// <summary>
/// A request to a server: its id and protobuf body, the id of the reply it waits for, and the
/// reply's body read in Recv. Send goes through the processor of the packet's socket, which marks
/// the packet Success when the reply arrives.
/// </summary>
public abstract class MessagePacket : IMessageID, ISend
{
    public abstract short SendMsgID { get; }

    /// <summary>
    /// MessageDefine.Invalid when no reply is awaited.
    /// </summary>
    public abstract short RecvMsgID { get; }

    private E_Status m_Status = E_Status.None;

    /// <summary>
    /// Setting Success raises the Success event.
    /// </summary>
    public E_Status Status
    {
        get { return m_Status; }
        set
        {
            m_Status = value;
            if (value == E_Status.Success && Success != null)
            {
                Success();
            }
        }
    }

    public event Action Success;

    public abstract byte[] Serialize();

    /// <summary>
    /// The reply's body, positioned after its id; read it with PBMessagenHandle.Deserialize.
    /// </summary>
    public virtual void Recv(MemoryStream_LittleEndian ms)
    {
    }

    public abstract Coroutine Send();
}

public static class MessageDefine
{
    public const short Invalid = -1;
}
