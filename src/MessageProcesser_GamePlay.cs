/*
 * Drives the client's connection to the game-play server. Connect reads host and port from
 * URLConfig.GamePlayURL and starts the socket through the GamePlay channel of
 * MMOGameSocketManager, then waits for that channel's onConnectStatus callback. On success the
 * callback swaps itself for onDisableConnect and calls AddListener so server messages reach their
 * handlers; on failure it only clears fired events. StartGame is the coroutine that runs this
 * sequence and polls the ready and spawn flags before reporting to its callback. A disconnect
 * clears every registration on the channel unless isGameOver is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using MMOGameNetwork;
using DorsaVik;
using UnityEngine;


/// <summary>
/// 通信处理类
/// </summary>
public partial class MessageProcesser_GamePlay : MessageProcesserBase<MessageProcesser_GamePlay>
{
    public const int BUFFER_MAX = 5840;
    #region Members
    /// <summary>
    /// Polled by StartGame, which resets all four flags to false before connecting; it waits on
    /// isReadyResponse and then on isPlayerSpawnInGame, so both must be set to true by message
    /// handling for the coroutine to finish.
    /// </summary>
    public bool isReadyResponse = false;
    public bool isReadySuccessed = false;
    public bool isPlayerSpawnInGame = false;
    public bool isPlayerEnterMap = false;

    MemoryStream_LittleEndian MemoryStream = new MemoryStream_LittleEndian(BUFFER_MAX);

    private int roomSceneMapID;
    private int playerNum;
    /// <summary>
    /// Reset to false on every successful connect; while it is true, onDisableConnect logs and
    /// returns before invoking ActionOnDisableConnect or clearing the channel's registrations.
    /// </summary>
    public bool isGameOver = false;

    public Action ActionOnDisableConnect;
    #endregion

    #region 客户端向服务器发送的消息

    /// <summary>
    /// 发送GamePlay通信消息
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="buffer"></param>
    public override void SendMessage(Int32 msgID, byte[] buffer)
    {
        MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.SendMessage(msgID, buffer);
    }

    /// <summary>
    /// Override 重载父类的init 方法
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// Connect函数
    /// </summary>
    public override void Connect()
    {
        base.Connect();

        // 从总的配置信息中得到GamePlay服务器的配置信息
        int colon_pos = URLConfig.GamePlayURL.IndexOf(':');
        IP = URLConfig.GamePlayURL.Substring(0, colon_pos);
        Port = Int32.Parse(URLConfig.GamePlayURL.Substring(colon_pos + 1));
        MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.BeginConnectServer(IP, Port);

        // 把回调登录到OnConnect里面来
        MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.Event.registerOut("onConnectStatus", this, "onConnectStatus");
    }

    /// <summary>
    /// OnConnect函数
    /// </summary>
    /// <param name="success">If set to <c>true</c> success.</param>
    public override void onConnectStatus(bool success)
    {
        base.onConnectStatus(success);
        if (success)
        {
            isGameOver = false;
            // The connect callback is removed after the first success and replaced by the
            // disconnect handler, so later connection loss is reported through onDisableConnect
            // rather than onConnectStatus.
            MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.Event.deregisterOut("onConnectStatus", this, "onConnectStatus");
            MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.Event.registerOut("onDisableConnect", this, "onDisableConnect");

            AddListener();
        }
        else
        {
            // 连接不上GamePlay服务器，需要清理资源
            MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.Event.clearFiredEvents();
        }
    }

    /// <summary>
    /// onDisableConnect函数
    /// 网络连接断开处理函数
    /// </summary>
    public override void onDisableConnect()
    {
        base.onDisableConnect();
        if (isGameOver)
        {
            Debug.Log("Dont Load NetworkFailed Scene When GameOver");
            return;
        }

        if (ActionOnDisableConnect != null)
        {
            ActionOnDisableConnect();
        }

        // Drops both incoming and outgoing registrations for this object and pending fired events,
        // so a new Connect must register everything again.
        MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.Event.deregisterIn(this);
        MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.Event.deregisterOut(this);
        MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.Event.clearFiredEvents();
    }

    private void EnterSceneComplete()
    {
    }

    /// <summary>
    /// 开始游戏，先连接服务器，然后向服务器发送脚本消息
    /// </summary>
    public IEnumerator StartGame(Action<bool> callback)
    {
        isReadyResponse = false;
        isReadySuccessed = false;
        isPlayerSpawnInGame = false;
        isPlayerEnterMap = false;

        //登录逻辑改造，由于已经登录过账号，所以直接连接网关服务器访问游戏数据
        Connect();

        // Yields one frame at a time until the connect attempt settles; isConnected then separates
        // success from failure, and a failure reports false and ends the coroutine.
        while (isConnecting)
        {
            yield return null;
        }

        //如果连接失败重新返回
        if (!isConnected)
        {
            if (callback != null)
            {
                callback(false);
            }
            yield break;
        }

        while (!isReadyResponse)
        {
            yield return WaitFor.EndOfFrame();
        }

        Debug.Log("MessageProcesser_GamePlay--------------isReadyResponse");
        // The login channel is closed only after the server's ready response has arrived, so it
        // stays open while the game-play connection is still being set up.
        MonoSingleton<MMOGameSocketManager>.Instance.Login.CloseNetwork();

        while (!isPlayerSpawnInGame)
        {
            yield return null;
        }

        Debug.Log("MessageProcesser_GamePlay--------------isPlayerSpawnInGame");

        if (callback != null)
        {
            callback(true);
        }
    }
    #endregion
}
