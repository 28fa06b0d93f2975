/*
 * Base for per-server message processors that track connection state and wait for replies. Send
 * marks a MessagePacket as pending when it expects a reply, stores it under its reply id, listens
 * for that id and starts MessagePending, which checks every frame until the packet succeeds or the
 * connection drops; then it hands the serialized packet to SendMessage, which subclasses route to
 * a socket. MSG_C2S_RECV_COMMON fills the pending packet from the reply and marks it Success,
 * ending the wait.
 */
using System.Collections.Generic;
using System.Collections;
using MMOGameNetwork;
using UnityEngine;

public class MessageProcesserBase<T> : MonoSingleton<T> where T : MessageProcesserBase<T>
{
    protected string IP;
    protected int Port;
    public bool isConnected = false;
    public bool isConnecting = false;

    //需要等待返回的的消息
    private Dictionary<int, MessagePacket> C2SMsgWithReplyMsgPaket = new Dictionary<int, MessagePacket>();

    public override void Initialize()
    {

    }

    public override void DeInitialize()
    {
        RemoveListener();
    }

    protected virtual void AddListener()
    {

    }

    protected virtual void RemoveListener()
    {

    }

    public virtual void Connect()
    {
        isConnecting = true;
    }

    public virtual void onConnectStatus(bool success)
    {
        isConnecting = false;
        isConnected = success;
        Debug.Log(this.GetType().Name + "onConnectStatus:" + success);
    }

    public virtual void onDisableConnect()
    {
        Debug.Log(this.GetType().Name + "onDisableConnect");
        isConnected = false;
        RemoveListener();
    }

    public Coroutine Send(MessagePacket msgPacket)
    {
        Coroutine ret = null;
        if (msgPacket.RecvMsgID != MessageDefine.Invalid)
        {
            msgPacket.Status = E_Status.Pending;
            C2SMsgWithReplyMsgPaket[msgPacket.RecvMsgID] = msgPacket;
            // The reply id is listened for once, after the processor's own handlers of that id.
            EventDispatcher.Instance.RemoveEventListener(msgPacket.RecvMsgID, MSG_C2S_RECV_COMMON);
            EventDispatcher.Instance.AddEventListener(msgPacket.RecvMsgID, MSG_C2S_RECV_COMMON);
            // Callers can yield on the returned coroutine; it is null when no reply is expected.
            ret = StartCoroutine(MessagePending(msgPacket));
        }
        // The pending entry and listener are set up before sending, and packets with no reply are
        // still sent.
        SendMessage(msgPacket.SendMsgID, msgPacket.Serialize());
        return ret;
    }

    public virtual void SendMessage(int msgID, byte[] buffer)
    {

    }

    /// <summary>
    /// The wait ends on Success, on removal of the entry, or on disconnect; the entry is removed
    /// only while connected, so after a disconnect it stays in the dictionary.
    /// </summary>
    private IEnumerator MessagePending(MessagePacket msgPacket)
    {
        if (!C2SMsgWithReplyMsgPaket.ContainsKey(msgPacket.RecvMsgID)) 
        {
            yield break;
        }

        while (C2SMsgWithReplyMsgPaket.ContainsKey(msgPacket.RecvMsgID) && C2SMsgWithReplyMsgPaket[msgPacket.RecvMsgID].Status != E_Status.Success)
        {
            if (C2SMsgWithReplyMsgPaket == null)
            {
                yield break;
            }

            if (!isConnected)
            {
                yield break;
            }
            yield return null;
        }
        
        if (isConnected) 
        {
            C2SMsgWithReplyMsgPaket.Remove(msgPacket.RecvMsgID);
        }
    }

    protected void MSG_C2S_RECV_COMMON(int msgID, MemoryStream_LittleEndian ms)
    {
        if (C2SMsgWithReplyMsgPaket.ContainsKey(msgID))
        {
            // The reply is read into the packet before Status changes, so a waiting coroutine sees
            // Success only once the data is filled in.
            C2SMsgWithReplyMsgPaket[msgID].Recv(ms);
            C2SMsgWithReplyMsgPaket[msgID].Status = E_Status.Success;
        }
    }
}
