/*
 * Manages the matchmaking socket connection. Connect reads host and port from User.Local.Matchurl,
 * starts the socket's connect and subscribes to its status event. On success, that subscription is
 * swapped for the disconnect event and the three matchmaking reply ids are registered with the
 * shared receive handler. On disconnect, all of this object's subscriptions are dropped. Outgoing
 * messages go straight to the MatchMaking socket.
 */
using System;
using MMOGameNetwork;
using DorsaVik;
using UnityEngine;

/// <summary>
/// 匹配服务器通信处理类: connects to the matchmaking address the login reply gave
/// (User.Local.Matchurl, "host:port") and completes the matchmaking requests with their replies.
/// </summary>
public class MessageProcesser_MatchMaking : MessageProcesserBase<MessageProcesser_MatchMaking>
{
    public override void SendMessage(Int32 msgID, byte[] buffer)
    {
        MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.SendMessage(msgID, buffer);
    }

    public override void Connect()
    {
        base.Connect();

        // Splits at the first colon: "host:7000" gives colon_pos 4, IP "host" and Port 7000; with
        // no colon, IndexOf returns -1 and Substring throws.
        int colon_pos = User.Local.Matchurl.IndexOf(':');
        IP = User.Local.Matchurl.Substring(0, colon_pos);
        Port = Int32.Parse(User.Local.Matchurl.Substring(colon_pos + 1));
        MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.BeginConnectServer(IP, Port);

        MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.Event.registerOut("onConnectStatus", this, "onConnectStatus");
    }

    public override void onConnectStatus(bool success)
    {
        base.onConnectStatus(success);
        if (success)
        {
            // On success the status handler is replaced by the disconnect handler; on failure it
            // stays registered for the next attempt's status.
            MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.Event.deregisterOut("onConnectStatus", this, "onConnectStatus");
            MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.Event.registerOut("onDisableConnect", this, "onDisableConnect");
            AddListener();
        }
        else
        {
            MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.Event.clearFiredEvents();
        }
    }

    public override void onDisableConnect()
    {
        base.onDisableConnect();
        // Removes every subscription this object holds on the socket, including a status handler
        // left by a failed connect.
        MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.Event.deregisterIn(this);
        MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.Event.deregisterOut(this);
        MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.Event.clearFiredEvents();
    }

    protected override void AddListener()
    {
        // RemoveListener undoes exactly these three registrations.
        EventDispatcher.Instance.AddEventListener((short)ProtocolEnum.S2C_START_MATCHING_RET, MSG_C2S_RECV_COMMON);
        EventDispatcher.Instance.AddEventListener((short)ProtocolEnum.S2C_MACTING_SUC, MSG_C2S_RECV_COMMON);
        EventDispatcher.Instance.AddEventListener((short)ProtocolEnum.S2C_CANCEL_MATCH_RET, MSG_C2S_RECV_COMMON);
    }

    protected override void RemoveListener()
    {
        EventDispatcher.Instance.RemoveEventListener((short)ProtocolEnum.S2C_START_MATCHING_RET, MSG_C2S_RECV_COMMON);
        EventDispatcher.Instance.RemoveEventListener((short)ProtocolEnum.S2C_MACTING_SUC, MSG_C2S_RECV_COMMON);
        EventDispatcher.Instance.RemoveEventListener((short)ProtocolEnum.S2C_CANCEL_MATCH_RET, MSG_C2S_RECV_COMMON);
    }
}
