/*
 * Gameplay socket that adds a heartbeat timeout to the threaded socket. FixedUpdate closes the
 * connection, marked as not manual, once more than 8 seconds pass since LastRecvHeartbeatTime. The
 * check starts only after the first SendHeartbeatMessage, which seeds the receive time;
 * OnHeartBeatReturn refreshes it. All times are seconds since midnight from SysTime.
 */
using System;
using System.Collections.Generic;
using KBEngine;
using UnityEngine;
using MMOGameNetwork;

public class MMOGameSocketThread_GamePlay : MMOGameSocketThread<MMOGameSocketThread_GamePlay>
{
    private Queue<float> m_DelayTimeQueue = new Queue<float>();

    public float AVGDElayTimeForServer
    {
        get
        {
            return m_AVGDelayTimeForServer;
        }
    }

    private float iNow = 0f;
    /// <summary>
    /// 平均延迟时间
    /// </summary>
    protected float m_AVGDelayTimeForServer = 0;
    /// <summary>
    /// 临时总时间
    /// </summary>
    float m_TotalDelayTimeForServer = 0;

    //上次发送心跳包时间
    private float LastSendHeartbeatTime;

    //是否是第一次发送心跳包
    private bool isFirstSendHeartbeatTime;

    //上次收的心跳包时间
    public float LastRecvHeartbeatTime;
    public override void BeginConnectServer(string IP, int Port)
    {
        isFirstSendHeartbeatTime = true;
        base.BeginConnectServer(IP, Port);
    }
    public override void destroy()
    {
        base.destroy();


    }
    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        iNow = SysTime();
        if (IsConnected())
        {
            if (!isFirstSendHeartbeatTime)
            {
                // Example: last receive 100.0, now 108.5, gap 8.5 > 8, so the connection is
                // closed.
                if ((iNow - LastRecvHeartbeatTime) > 8)
                {
                    CloseNetwork(false);
                }
            }
        }
    }

    /// <summary>
    /// Seconds since local midnight, 0 to just under 86400; 13:05:30.250 gives 47130.25.
    /// </summary>
    public float SysTime()
    {
        DateTime now = DateTime.Now;
        return now.Hour * 3600 + now.Minute * 60 + now.Second + now.Millisecond / 1000f;
    }

    public float SysTime(DateTime t)
    {
        return t.Hour * 3600 + t.Minute * 60 + t.Second + t.Millisecond / 1000f;
    }

    /// <summary>
    ///发送心跳包
    /// </summary>
    public void SendHeartbeatMessage()
    {
        DateTime now = DateTime.Now;
        LastSendHeartbeatTime = SysTime(now);
        if (isFirstSendHeartbeatTime)
        {
            //第一次发送心跳包的时候不需要等8s，就把收到心跳包的时间当做发送心跳包的时间
            LastRecvHeartbeatTime = LastSendHeartbeatTime;
            isFirstSendHeartbeatTime = false;
        }
    }

    public void OnHeartBeatReturn()
    {
        LastRecvHeartbeatTime = SysTime();
    }

    private void CalculateDelayTimeForServer(float delayTime)
    {
        // Stores half the given delay as the average.
        m_AVGDelayTimeForServer = delayTime * 0.5f;
    }
}
