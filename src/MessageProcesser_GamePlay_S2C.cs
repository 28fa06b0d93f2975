/*
 * Routes each server-to-client game-play message to a handler. AddListener, run after a successful
 * connect, registers delegates per protocol id with EventDispatcher, and RemoveListener
 * unregisters them. Each handler deserializes the stream into its protobuf type with
 * PBMessagenHandle, writes shared state on User.Local, static GL fields, GameCtrlManager and the
 * UI managers, and raises EventMg or User.Local delegates after null-checking them. Handlers that
 * change the status text set GL.message and related GL fields before calling MessageChange, which
 * raises User.Local.MessageChanged with no arguments. Room-level messages replace User.Local's
 * user lists wholesale; per-player messages edit entries in place by user id.
 */
using System;
using System.Collections;
using MMOGameNetwork;
using DorsaVik;
using com.dorsavik.protobuf;
using UnityEngine;

/// <summary>
/// 通信处理类
/// </summary>
public partial class MessageProcesser_GamePlay : MessageProcesserBase<MessageProcesser_GamePlay>
{

    #region Listen S2C Messages
    /// <summary>
    /// 添加监听事件
    /// </summary>
    protected override void AddListener()
    {
        // Protocol ids are cast to Int16 as dispatcher keys. C2S_RECV_COMMON, S2C_MOVE and
        // S2C_BREAK_RECONNECTION all route to MSG_C2S_RECV_COMMON, and S2C_BREAK_RECONNECTION also
        // has its own handler, so that id carries two listeners.
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_Ping, new DataEventHandlerFunction(MSG_S2C_Ping));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.C2S_RECV_COMMON, new DataEventHandlerFunction(MSG_C2S_RECV_COMMON));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_WATCH_ROOM, new DataEventHandlerFunction(MSG_S2C_WATCH_ROOM));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_ROOM_WAIT_USER, new DataEventHandlerFunction(MSG_S2C_ROOM_WAIT_USER));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_ROLE_ALLOT, new DataEventHandlerFunction(MSG_S2C_ROLE_ALLOT));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_GAME_START, new DataEventHandlerFunction(MSG_S2C_GAME_START));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_Position, new DataEventHandlerFunction(MSG_S2C_Position));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_HIT_ACTION, new DataEventHandlerFunction(MSG_S2C_HIT_ACTION));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_User_CHANGE, new DataEventHandlerFunction(MSG_S2C_User_CHANGE));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_DEATH, new DataEventHandlerFunction(MSG_S2C_DEATH));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_HIDE_BEFIND, new DataEventHandlerFunction(MSG_S2C_HIDE_BEFIND));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_User_Action, new DataEventHandlerFunction(MSG_S2C_User_Action));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_Change_CosPlay, new DataEventHandlerFunction(MSG_S2C_Change_CosPlay));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_ErrorMsg, new DataEventHandlerFunction(MSG_S2C_ErrorMsg));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_PICK_ACTION, new DataEventHandlerFunction(MSG_S2C_PICK_ACTION));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_BUFF_POSITION, new DataEventHandlerFunction(MSG_S2C_BUFF_POSITION));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_TEAM_WIN, new DataEventHandlerFunction(MSG_S2C_TEAM_WIN));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_CHAT, new DataEventHandlerFunction(MSG_S2C_ChatMessage));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_HINT, new DataEventHandlerFunction(MSG_S2C_HINT));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_USER_PROP_CHANGE, new DataEventHandlerFunction(MSG_S2C_USER_PROP_CHANGE));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_SEARCH, new DataEventHandlerFunction(MSG_S2C_SEARCH));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_SEEKER_DEATH_BALANCE, new DataEventHandlerFunction(MSG_S2C_SEEKER_DEATH_BALANCE));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_HIDER_DEATH_BALANCE, new DataEventHandlerFunction(MSG_S2C_HIDER_DEATH_BALANCE));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_EXPLOSION, new DataEventHandlerFunction(MSG_S2C_EXPLOSION));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_NEXT_MAPINFO, new DataEventHandlerFunction(MSG_S2C_NEXT_MAPINFO));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_Ai_Owner_Change, new DataEventHandlerFunction(MSG_S2C_Ai_Owner_Change));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_User_Leave_Room, new DataEventHandlerFunction(MSG_S2C_User_Leave_Room));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_Bomb_Action, new DataEventHandlerFunction(MSG_S2C_Bomb_Action));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_Bomb_Start, new DataEventHandlerFunction(MSG_S2C_Bomb_Start));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_Will_Forced_Change, new DataEventHandlerFunction(MSG_S2C_Will_Forced_Change));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_Forced_Change, new DataEventHandlerFunction(MSG_S2C_Forced_Change));
        // Movement updates use the handler registered for C2S_RECV_COMMON rather than one of their
        // own.
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_MOVE, new DataEventHandlerFunction(MSG_C2S_RECV_COMMON));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_RefreshHideRanking, new DataEventHandlerFunction(MSG_S2C_RefreshHideRanking));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_RefreshSeekRanking, new DataEventHandlerFunction(MSG_S2C_RefreshSeekRanking));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_FIRST_WIN, new DataEventHandlerFunction(MSG_S2C_FIRST_WIN));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_Continue_Kill, new DataEventHandlerFunction(MSG_S2C_CONTINUE_KILL));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_BREAK_RECONNECTION, new DataEventHandlerFunction(MSG_C2S_RECV_COMMON));
        // Second listener on the same id; RemoveListener unregisters both pairings.
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_BREAK_RECONNECTION, new DataEventHandlerFunction(MSG_S2C_BREAK_RECONNECTION));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_REFRESH_BUFF, new DataEventHandlerFunction(MSG_S2C_REFRESH_BUFF));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_BUFF_DISAPPEAR, new DataEventHandlerFunction(MSG_S2C_BUFF_DISAPPEAR));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_Next_IceUser, new DataEventHandlerFunction(MSG_S2C_Next_IceUser));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_Rescue_User, new DataEventHandlerFunction(MSG_S2C_Rescue_User));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_IceRoom_CalScore, new DataEventHandlerFunction(MSG_S2C_IceRoom_CalScore));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_Reward_UpperLimit, new DataEventHandlerFunction(MSG_S2C_Reward_UpperLimit));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_JOIN_HALFWAY, new DataEventHandlerFunction(MSG_S2C_JOIN_HALFWAY));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_INVISIBLE_END, new DataEventHandlerFunction(MSG_S2C_INVISIBLE_END));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_ROOM_USERPOS, new DataEventHandlerFunction(MSG_S2C_ROOM_USERPOS));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_USER_SPEED, new DataEventHandlerFunction(MSG_S2C_USER_SPEED));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_Hang_Up_Warning, new DataEventHandlerFunction(S2C_Hang_Up_Warning));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_CLEAR_BOMB_CD, new DataEventHandlerFunction(MSG_S2C_CLEAR_BOMB_CD));
        EventDispatcher.Instance.AddEventListener((Int16)ProtocolEnum.S2C_GameBox_Show, new DataEventHandlerFunction(MSG_S2C_USER_GETBOX));
        // Cast with short, which is the same type as Int16, so the key form matches the other
        // registrations.
        EventDispatcher.Instance.AddEventListener((short)ProtocolEnum.S2C_Complete_Achievement, new DataEventHandlerFunction(MSG_S2C_Complete_Achievement_Game));
        EventDispatcher.Instance.AddEventListener((short)ProtocolEnum.S2C_LOGIN_OTHER, new DataEventHandlerFunction(MSG_S2C_LOGIN_OTHER));
    }

    /// <summary>
    /// 移除监听事件
    /// </summary>
    protected override void RemoveListener()
    {
        // Pairs each id with the same handler method that AddListener used for it, through newly
        // built delegates over those methods.
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_Ping, new DataEventHandlerFunction(MSG_S2C_Ping));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.C2S_RECV_COMMON, new DataEventHandlerFunction(MSG_C2S_RECV_COMMON));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_WATCH_ROOM, new DataEventHandlerFunction(MSG_S2C_WATCH_ROOM));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_ROOM_WAIT_USER, new DataEventHandlerFunction(MSG_S2C_ROOM_WAIT_USER));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_ROLE_ALLOT, new DataEventHandlerFunction(MSG_S2C_ROLE_ALLOT));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_GAME_START, new DataEventHandlerFunction(MSG_S2C_GAME_START));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_Position, new DataEventHandlerFunction(MSG_S2C_Position));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_HIT_ACTION, new DataEventHandlerFunction(MSG_S2C_HIT_ACTION));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_User_CHANGE, new DataEventHandlerFunction(MSG_S2C_User_CHANGE));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_DEATH, new DataEventHandlerFunction(MSG_S2C_DEATH));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_HIDE_BEFIND, new DataEventHandlerFunction(MSG_S2C_HIDE_BEFIND));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_User_Action, new DataEventHandlerFunction(MSG_S2C_User_Action));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_Change_CosPlay, new DataEventHandlerFunction(MSG_S2C_Change_CosPlay));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_ErrorMsg, new DataEventHandlerFunction(MSG_S2C_ErrorMsg));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_PICK_ACTION, new DataEventHandlerFunction(MSG_S2C_PICK_ACTION));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_BUFF_POSITION, new DataEventHandlerFunction(MSG_S2C_BUFF_POSITION));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_TEAM_WIN, new DataEventHandlerFunction(MSG_S2C_TEAM_WIN));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_CHAT, new DataEventHandlerFunction(MSG_S2C_ChatMessage));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_HINT, new DataEventHandlerFunction(MSG_S2C_HINT));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_USER_PROP_CHANGE, new DataEventHandlerFunction(MSG_S2C_USER_PROP_CHANGE));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_SEARCH, new DataEventHandlerFunction(MSG_S2C_SEARCH));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_SEEKER_DEATH_BALANCE, new DataEventHandlerFunction(MSG_S2C_SEEKER_DEATH_BALANCE));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_HIDER_DEATH_BALANCE, new DataEventHandlerFunction(MSG_S2C_HIDER_DEATH_BALANCE));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_EXPLOSION, new DataEventHandlerFunction(MSG_S2C_EXPLOSION));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_NEXT_MAPINFO, new DataEventHandlerFunction(MSG_S2C_NEXT_MAPINFO));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_User_Leave_Room, new DataEventHandlerFunction(MSG_S2C_User_Leave_Room));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_Bomb_Action, new DataEventHandlerFunction(MSG_S2C_Bomb_Action));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_Bomb_Start, new DataEventHandlerFunction(MSG_S2C_Bomb_Start));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_Will_Forced_Change, new DataEventHandlerFunction(MSG_S2C_Will_Forced_Change));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_Forced_Change, new DataEventHandlerFunction(MSG_S2C_Forced_Change));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_MOVE, new DataEventHandlerFunction(MSG_C2S_RECV_COMMON));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_RefreshHideRanking, new DataEventHandlerFunction(MSG_S2C_RefreshHideRanking));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_RefreshSeekRanking, new DataEventHandlerFunction(MSG_S2C_RefreshSeekRanking));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_FIRST_WIN, new DataEventHandlerFunction(MSG_S2C_FIRST_WIN));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_Continue_Kill, new DataEventHandlerFunction(MSG_S2C_CONTINUE_KILL));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_BREAK_RECONNECTION, new DataEventHandlerFunction(MSG_C2S_RECV_COMMON));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_BREAK_RECONNECTION, new DataEventHandlerFunction(MSG_S2C_BREAK_RECONNECTION));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_REFRESH_BUFF, new DataEventHandlerFunction(MSG_S2C_REFRESH_BUFF));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_BUFF_DISAPPEAR, new DataEventHandlerFunction(MSG_S2C_BUFF_DISAPPEAR));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_Next_IceUser, new DataEventHandlerFunction(MSG_S2C_Next_IceUser));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_Rescue_User, new DataEventHandlerFunction(MSG_S2C_Rescue_User));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_IceRoom_CalScore, new DataEventHandlerFunction(MSG_S2C_IceRoom_CalScore));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_Reward_UpperLimit, new DataEventHandlerFunction(MSG_S2C_Reward_UpperLimit));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_JOIN_HALFWAY, new DataEventHandlerFunction(MSG_S2C_JOIN_HALFWAY));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_INVISIBLE_END, new DataEventHandlerFunction(MSG_S2C_INVISIBLE_END));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_ROOM_USERPOS, new DataEventHandlerFunction(MSG_S2C_ROOM_USERPOS));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_USER_SPEED, new DataEventHandlerFunction(MSG_S2C_USER_SPEED));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_Hang_Up_Warning, new DataEventHandlerFunction(S2C_Hang_Up_Warning));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_CLEAR_BOMB_CD, new DataEventHandlerFunction(MSG_S2C_CLEAR_BOMB_CD));
        EventDispatcher.Instance.RemoveEventListener((Int16)ProtocolEnum.S2C_GameBox_Show, new DataEventHandlerFunction(MSG_S2C_USER_GETBOX));
        EventDispatcher.Instance.RemoveEventListener((short)ProtocolEnum.S2C_Complete_Achievement, new DataEventHandlerFunction(MSG_S2C_Complete_Achievement_Game));
        EventDispatcher.Instance.RemoveEventListener((short)ProtocolEnum.S2C_LOGIN_OTHER, new DataEventHandlerFunction(MSG_S2C_LOGIN_OTHER));
    }

    private void MSG_S2C_LOGIN_OTHER(Int32 msgID, MemoryStream_LittleEndian ms)
    {
    }

    private void MSG_S2C_Complete_Achievement_Game(Int32 msgID, MemoryStream_LittleEndian ms)
    {
    }


    /// <summary>
    /// MSG_Ping
    /// Ping 服务器返回
    /// </summary>
    private void MSG_S2C_Ping(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        // Both a deserialized message and a subscriber on ActionPing are required. The heartbeat
        // acknowledgement to the socket manager is sent inside the same check, after ActionPing
        // has received the echoed client time and ping value.
        C2SPing rec_Msg = new C2SPing();
        rec_Msg = PBMessagenHandle.Deserialize<C2SPing>(ms);
        if (rec_Msg != null && User.Local.ActionPing != null)
        {
            User.Local.ActionPing(rec_Msg.clientTime, rec_Msg.ping);

            // Ping 消息的返回处理
            MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.OnHeartBeatReturn();
        }
    }

    private void S2C_Hang_Up_Warning(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        // Reads no payload: it arms the warning counter and takes its duration from the isShowtime
        // entry of the property config.
        UIGame.CanWarningCount = true;
        UIGame.warningTime = GameSettings.DMMPropertyCfg.GetData((int)GameSettings.DMMPropertyCfgEnum.isShowtime).value;
    }
    /// <summary>
    /// AI控制法身变化通知消息
    /// 只在刷怪期使用
    /// </summary>
    private void MSG_S2C_Ai_Owner_Change(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        Debug.Log("MSG_S2C_Ai_Owner_Change 3039 msgID====" + msgID);
        S2CAiOwnerChange rec_Msg = new S2CAiOwnerChange();
        rec_Msg = PBMessagenHandle.Deserialize<S2CAiOwnerChange>(ms);

        if (rec_Msg != null)
        {
            Debug.Log("返回AI控制法身变化的AI：data.aiId=======" + rec_Msg.aiId);
            Debug.Log("返回AI控制法身变化的所属人：data.newOwnerId=======" + rec_Msg.newOwnerId);
            // The AI id and new owner id are only logged here; the message goes unchanged to
            // AIOwnerChangeMSG subscribers.
            if (EventMg.AIOwnerChangeMSG != null)
            {
                EventMg.AIOwnerChangeMSG(msgID, rec_Msg);
            }
        }
    }

    private void MSG_S2C_User_Leave_Room(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        Debug.Log("MSG_S2C_User_Leave_Room  3040    msgID====" + msgID);
        S2CUserLeaveRoom rec_Msg = new S2CUserLeaveRoom();
        rec_Msg = PBMessagenHandle.Deserialize<S2CUserLeaveRoom>(ms);

        if (rec_Msg != null)
        {
            // Subscribers run before the local list changes, so the leaving user is still present
            // in InfoUsers while they handle it.
            if (EventMg.UserLeaveRoomMSG != null)
            {
                EventMg.UserLeaveRoomMSG(msgID, rec_Msg);
            }

            // Removes entries whose id matches the leaving user, then reports the server's new
            // hider and seeker totals through the two count delegates rather than recounting
            // locally.
            for (int i = 0; i < User.Local.InfoUsers.Count; i++)
            {
                if (User.Local.InfoUsers[i].id == rec_Msg.userId)
                {
                    User.Local.InfoUsers.RemoveAt(i);
                }
            }

            if (User.Local.HiderChanged != null)
            {
                User.Local.HiderChanged(rec_Msg.hiderNum);
            }

            if (User.Local.SeekerChanged != null)
            {
                User.Local.SeekerChanged(rec_Msg.seekerNum);
            }
        }
    }

    private void MSG_S2C_Bomb_Start(Int32 msgID, MemoryStream_LittleEndian ms)
    {

        C2SBombStartAction rec_Msg = new C2SBombStartAction();
        rec_Msg = PBMessagenHandle.Deserialize<C2SBombStartAction>(ms);

        if (rec_Msg != null)
        {
            // The packed position is converted into three components, passed as x, y and z to
            // ThrowBomb together with the thrower's id.
            var dir = CommonMethod.ConvertPontToPos(rec_Msg.position);
            GameCtrlManager.Instance.ThrowBomb(rec_Msg.userId, dir[0], dir[1], dir[2]);
        }
    }

    private void MSG_S2C_Bomb_Action(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        Debug.Log("MSG_S2C_Bomb_Action  3043    msgID====" + msgID);
        S2CBombAction rec_Msg = new S2CBombAction();
        rec_Msg = PBMessagenHandle.Deserialize<S2CBombAction>(ms);

        if (rec_Msg != null)
        {
            string hider = string.Empty;
            string showSeeker = string.Empty;
            // A streak above one is kept in GL.continueKillBroad; a single kill leaves the
            // previous value in place.
            if (rec_Msg.continueKill > 1)
            {
                GL.continueKillBroad = rec_Msg.continueKill;
            }
            for (int i2 = 0; i2 < User.Local.AllUsers.Count; i2++)
            {
                if (User.Local.AllUsers[i2].userInfo.userId == rec_Msg.seekerId)
                {
                    showSeeker = User.Local.AllUsers[i2].userInfo.nickName;
                }
            }

            // Only the local thrower's bomb cooldown changes; bomb kills by other players skip
            // this block.
            if (rec_Msg.seekerId == User.Local.PrimaryKey)
            {
                // The threshold is bombMinus divided by kilTime, scaled by the streak; the float
                // casts keep the ratio fractional. Example: bombMinus 2, kilTime 4, continueKill 3
                // gives 0.5 × 3 = 1.5, so a BoomAmount of 2 sets boomCount to 3 and lowers
                // boomTime by 2 × 3 = 6, while a BoomAmount of 1 zeroes both BoomAmount and
                // boomTime.
                if (GL.BoomAmount >= (float)GameSettings.DMMPropertyCfg.GetData((int)GameSettings.DMMPropertyCfgEnum.bombMinus).value / (float)GameSettings.DMMPropertyCfg.GetData((int)GameSettings.DMMPropertyCfgEnum.kilTime).value * rec_Msg.continueKill)
                {
                    ETCUIControl.IsCDReduce = true;
                    GL.boomCount = rec_Msg.continueKill;
                    GL.boomTime -= GameSettings.DMMPropertyCfg.GetData((int)GameSettings.DMMPropertyCfgEnum.bombMinus).value * rec_Msg.continueKill;
                }
                else
                {
                    GL.BoomAmount = 0;
                    GL.boomTime = 0;
                }
            }

            // For each killed hider id, appends the nickname and a space to the victim text and
            // marks the matching InfoUsers entry dead; ids with no match in either list add
            // nothing.
            for (int i1 = 0; i1 < rec_Msg.hiderId.Count; i1++)
            {
                for (int i2 = 0; i2 < User.Local.AllUsers.Count; i2++)
                {
                    if (User.Local.AllUsers[i2].userInfo.userId == rec_Msg.hiderId[i1])
                    {
                        hider = hider + User.Local.AllUsers[i2].userInfo.nickName + " ";
                    }
                }

                for (int i3 = 0; i3 < User.Local.InfoUsers.Count; i3++)
                {
                    if (User.Local.InfoUsers[i3].id == rec_Msg.hiderId[i1])
                    {
                        User.Local.InfoUsers[i3].isDeath = true;
                    }
                }
            }

            // Both counts come from the message, not from the local lists just edited.
            UIMgr.GetInstance().uiGame.ShowHiderNum(rec_Msg.hiderNum);
            UIMgr.GetInstance().uiGame.ShowSeekerNum(rec_Msg.seekerNum);

            // The attack line appears only when the seeker's nickname and at least one victim's
            // nickname were found in AllUsers.
            if (!string.IsNullOrEmpty(hider) && !string.IsNullOrEmpty(showSeeker))
            {
                UIMgr.GetInstance().uiGame.ShowAttackInfo(showSeeker, hider);
            }
            if (EventMg.MemberBombDeathMSG != null)
            {
                EventMg.MemberBombDeathMSG(msgID, rec_Msg);
            }
        }
    }

    private void MSG_S2C_NEXT_MAPINFO(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CMapInfo rec_Msg = new S2CMapInfo();
        rec_Msg = PBMessagenHandle.Deserialize<S2CMapInfo>(ms);

        if (rec_Msg != null)
        {
            Debug.Log("返回准备消息：enterReadyMsg.MapId=======" + rec_Msg.mapId);
            Debug.Log("返回准备消息：enterReadyMsg.HideObjs.Count=======" + rec_Msg.hideObjs.Count);

            // The map id is stored even when no GameCtrlManager instance exists; only the map
            // build depends on it.
            GL.mapID = rec_Msg.mapId;

            if (GameCtrlManager.Instance)
            {
                // InitMap receives the hidden-object list exactly as sent, for the map id just
                // stored.
                GameCtrlManager.Instance.InitMap(rec_Msg.mapId, rec_Msg.hideObjs);
            }
        }
    }

    private void MSG_S2C_EXPLOSION(System.Int32 msgID, MemoryStream_LittleEndian ms)
    {
        Debug.Log(KBEngine.Dbg.getHead() + "MSG_S2C_EXPLOSION 3035 msgID====" + msgID + "     " + "警察进入疯狂模式，打人不会再掉血！！！！！！");
        // Reads no payload. GL.message is set before MessageChange so subscribers read the new
        // status, and RampageMSG then receives the message id.
        GL.message = 3035;
        MessageChange();

        if (EventMg.RampageMSG != null)
        {
            EventMg.RampageMSG(msgID);//初始化狂暴倒计时时间
        }
    }

    private void MSG_S2C_CONTINUE_KILL(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CContinueKill rec_Msg = new S2CContinueKill();
        rec_Msg = PBMessagenHandle.Deserialize<S2CContinueKill>(ms);

        if (rec_Msg != null)
        {
            // Stores the streak length for MessageChange subscribers; a null message leaves GL
            // untouched and raises nothing.
            GL.message = (int)ProtocolEnum.S2C_Continue_Kill;
            GL.continueKill = rec_Msg.continueKill;
            Debug.Log("MSG_S2C_CONTINUE_KILL 3054 msgID====" + msgID);
            Debug.Log("达成连杀");
            MessageChange();
        }

    }

    private void MSG_S2C_FIRST_WIN(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CFirstWinReward rec_Msg = new S2CFirstWinReward();
        rec_Msg = PBMessagenHandle.Deserialize<S2CFirstWinReward>(ms);

        if (rec_Msg != null)
        {
            // The reward comes from the message's glod field and is stored before MessageChange is
            // raised.
            GL.message = (int)ProtocolEnum.S2C_FIRST_WIN;
            GL.goldAward = rec_Msg.glod;
            MessageChange();
        }
    }

    private void MSG_S2C_SEARCH(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        Debug.Log("MSG_S2C_BOMB_NUM 3034 msgID====" + msgID);
        PBPosition rec_Msg = new PBPosition();
        rec_Msg = PBMessagenHandle.Deserialize<PBPosition>(ms);

        if (rec_Msg != null)
        {
            Debug.Log("buff5 指引出其中一个玩家的方向:data.p1====" + rec_Msg.p1);
            Debug.Log("buff5 指引出其中一个玩家的方向:data.p2====" + rec_Msg.p2);
            Debug.Log("buff5 指引出其中一个玩家的方向:data.p3====" + rec_Msg.p3);
            Debug.Log("buff5 指引出其中一个玩家的方向:data.p4====" + rec_Msg.p4);
            Debug.Log("buff5 指引出其中一个玩家的方向:data.p5====" + rec_Msg.p5);
            Debug.Log("buff5 指引出其中一个玩家的方向:data.p6====" + rec_Msg.p6);
            Debug.Log("buff5 指引出其中一个玩家的方向:data.p7====" + rec_Msg.p7);
            Debug.Log("buff5 指引出其中一个玩家的方向:data.p8====" + rec_Msg.p8);
            Debug.Log("buff5 指引出其中一个玩家的方向:data.p9====" + rec_Msg.p9);
            // Only p1 to p3 are used, each divided by 100 into a float: p1 = 1250 gives x = 12.5.
            // The remaining fields are only logged.
            GameCtrlManager.Instance.arrowTarget = new Vector3(rec_Msg.p1 / 100f, rec_Msg.p2 / 100f, rec_Msg.p3 / 100f);

            // ListenerPickAction receives the message id with 1 as its second argument, the same
            // pairing used by the buff spawn and pick handlers.
            GameCtrlManager.Instance.ListenerPickAction((ProtocolEnum)msgID, 1);
        }
    }

    private void MSG_S2C_USER_PROP_CHANGE(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        Debug.Log("MSG_S2C_USER_PROP_CHANGE 3021 msgID====" + msgID);
        S2CUserPropChange rec_Msg = new S2CUserPropChange();
        rec_Msg = PBMessagenHandle.Deserialize<S2CUserPropChange>(ms);

        if (rec_Msg != null)
        {
            // Cleared first so each message leaves exactly the bombNum and trapNum entries,
            // belonging to the user id stored in GL.userIDProp.
            GL.userPropChange.Clear();
            GL.userIDProp = rec_Msg.userId;
            GL.userPropChange.Add("bombNum", rec_Msg.bombNum);
            GL.userPropChange.Add("trapNum", rec_Msg.trapNum);
            GameCtrlManager.Instance.ListenerPickAction((ProtocolEnum)msgID, 1);

        }
    }

    private void MSG_S2C_HINT(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        Debug.Log("MSG_S2C_HINT 3020 msgID====" + msgID);
        S2CHint rec_Msg = new S2CHint();
        rec_Msg = PBMessagenHandle.Deserialize<S2CHint>(ms);

        if (rec_Msg != null)
        {
            Debug.Log("buff3 提示有玩家变成了物体id:" + rec_Msg.cosplayId);

            // Unlike the other pick-action callers, passes the disguise id as the second argument
            // to ListenerPickAction instead of 1, and then refreshes the status text.
            GameCtrlManager.Instance.ListenerPickAction((ProtocolEnum)msgID, rec_Msg.cosplayId);
            MessageChange();
        }
    }

    private void MSG_S2C_TEAM_WIN(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CTeamWin rec_Msg = new S2CTeamWin();
        rec_Msg = PBMessagenHandle.Deserialize<S2CTeamWin>(ms);

        if (rec_Msg != null)
        {
            // Only the winner flag depends on the message; the audio speed reset to 1 and
            // GameOverChanged run even when deserialization returns null.
            GL.whichWin = rec_Msg.isSeekWin;
        }

        AudioManger.Instance.SetPlaySpeed(1f);

        if (User.Local.GameOverChanged != null)
        {
            User.Local.GameOverChanged();
        }
    }

    private void MSG_S2C_REFRESH_BUFF(System.Int32 msgID, MemoryStream_LittleEndian ms)
    {
        Debug.Log("MSG_S2C_REFRESH_BUFF  msgID====" + msgID);
        S2CRefreshBuff rec_Msg = new S2CRefreshBuff();
        rec_Msg = PBMessagenHandle.Deserialize<S2CRefreshBuff>(ms);
        if (rec_Msg != null)
        {
            // GL.buffPos keeps only the latest spawned buff, while User.Local.Buffers accumulates
            // all of them keyed by buff id.
            GL.buffPos = rec_Msg.buffPosition;

            User.Local.Buffers.Add(rec_Msg.buffPosition.id, rec_Msg.buffPosition);
            GameCtrlManager.Instance.ListenerPickAction((ProtocolEnum)msgID, 1);
        }
    }

    private void MSG_S2C_BUFF_DISAPPEAR(System.Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CBuffDisappear rec_Msg = new S2CBuffDisappear();
        rec_Msg = PBMessagenHandle.Deserialize<S2CBuffDisappear>(ms);
        if (rec_Msg != null)
        {
            // Acts only when the local role type is 1 and the player object exists; it then
            // destroys the child named "buff_hudun(Clone)" when one is present. The message
            // contents are not read beyond the null check.
            if (GameCtrlManager.Instance.playerRoleType == 1 && GameCtrlManager.Instance.realityPlayerObj)
            {
                if (GameCtrlManager.Instance.realityPlayerObj.transform.Find("buff_hudun(Clone)"))
                {
                    Destroy(GameCtrlManager.Instance.realityPlayerObj.transform.Find("buff_hudun(Clone)").gameObject);
                }
            }
        }
    }

    private void MSG_S2C_Next_IceUser(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CNextIceUserMsg rec_msg = new S2CNextIceUserMsg();
        rec_msg = PBMessagenHandle.Deserialize<S2CNextIceUserMsg>(ms);

        if (rec_msg != null)
        {
            // The log reads the first user's nickname from UsersDict only when the list is
            // non-empty, and prints "null" otherwise.
            Debug.Log("下一个渐冻人列表:" + rec_msg.nextIceUsers.Count + " , " + (rec_msg.nextIceUsers.Count <= 0 ? "null" : User.Local.UsersDict[rec_msg.nextIceUsers[0].userId].userInfo.nickName) + " , " + Time.time);

            // Only the head of the list is compared with the local user; when it matches, the
            // frozen timer is shown and seeded with that entry's remaining seconds.
            if (rec_msg.nextIceUsers.Count != 0 && User.Local.PrimaryKey.Equals(rec_msg.nextIceUsers[0].userId))
            {
                UIMgr.uiMgr.uiGame.frozenTime.SetActive(true);
                UIMgr.uiMgr.uiGame.frozenTimeLeft = rec_msg.nextIceUsers[0].lastSecond;
                // The tip is blanked while the invincibility panel is active; otherwise
                // GL.Language chooses it, with 1 and 3 selecting the two Chinese texts and any
                // other value the English one.
                if (UIMgr.uiMgr.uiGame.invincibleTime.activeSelf)
                {
                    UIMgr.uiMgr.uiGame.tips.text = string.Empty;
                }
                else if (GL.Language == 1)
                {
                    UIMgr.uiMgr.uiGame.tips.text = "救出队友可解除渐冻状态！";
                }
                else if (GL.Language == 3)
                {
                    UIMgr.uiMgr.uiGame.tips.text = "救出隊友可解除漸凍狀態！";
                }
                else
                {
                    UIMgr.uiMgr.uiGame.tips.text = "Save your teammate to unfrozen yourself！";
                }
            }

            // NextIceUserMsg subscribers receive the whole list whether or not the local user
            // heads it.
            if (EventMg.NextIceUserMsg != null)
            {
                EventMg.NextIceUserMsg(msgID, rec_msg);
            }
        }
    }

    private void MSG_S2C_Rescue_User(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CRescueUserMsg rec_msg = new S2CRescueUserMsg();
        rec_msg = PBMessagenHandle.Deserialize<S2CRescueUserMsg>(ms);

        if (rec_msg != null)
        {
            Debug.Log("服务器广播被拯救消息: 救人者==" + User.Local.UsersDict[rec_msg.goodUserId].userInfo.nickName + " ;被救者==" + User.Local.UsersDict[rec_msg.deathUserId].userInfo.nickName);
            // Hides the frozen timer when the local user matches goodUserId.
            if (User.Local.PrimaryKey.Equals(rec_msg.goodUserId))
            {
                UIMgr.uiMgr.uiGame.frozenTime.SetActive(false);
            }
            UIMgr.GetInstance().uiGame.ShowHiderNum(rec_msg.hideNum);
            // Both nicknames are looked up in UsersDict by id for the rescue notice, after the
            // hider count is refreshed from hideNum.
            UIMgr.GetInstance().uiGame.ShowRescueInfo(User.Local.UsersDict[rec_msg.goodUserId].userInfo.nickName, User.Local.UsersDict[rec_msg.deathUserId].userInfo.nickName);

            if (EventMg.RescueUserMsg != null)
            {
                EventMg.RescueUserMsg(msgID, rec_msg);
            }
        }
    }

    private void MSG_S2C_IceRoom_CalScore(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        // Cleared before deserializing so a null message leaves no best user from an earlier
        // round; IceGameOverChanged is raised either way.
        GL.bestUser = null;

        S2CIceGameEnd rec_msg = new S2CIceGameEnd();
        rec_msg = PBMessagenHandle.Deserialize<S2CIceGameEnd>(ms);

        if (rec_msg != null)
        {
            GL.bestUser = rec_msg.bestUser;

            GL.whichWin = rec_msg.isSeekWin;

            // Winner flag and kill count are stored alongside the best user for IceGameOverChanged
            // subscribers to read.
            GL.killNum = rec_msg.killNum;
        }

        if (User.Local.IceGameOverChanged != null)
        {
            User.Local.IceGameOverChanged();
        }
    }

    private void MSG_S2C_Reward_UpperLimit(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CRewardUpperLimit rec_msg = new S2CRewardUpperLimit();
        rec_msg = PBMessagenHandle.Deserialize<S2CRewardUpperLimit>(ms);

        if (rec_msg != null)
        {
            // Hider and SeekerImprison each get their own toast key; any other role type shows
            // nothing.
            if (rec_msg.roleType == (int)DMMUsersEnum.RoleType.Hider)
            {
                Helper.ToastShow("05000", true);
            }
            else if (rec_msg.roleType == (int)DMMUsersEnum.RoleType.SeekerImprison)
            {
                Helper.ToastShow("05015", true);
            }
        }
    }

    private void MSG_S2C_BREAK_RECONNECTION(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CBreakReconnectionRoomData rec_msg = new S2CBreakReconnectionRoomData();
        rec_msg = PBMessagenHandle.Deserialize<S2CBreakReconnectionRoomData>(ms);

        if (rec_msg != null)
        {
            Debug.Log(KBEngine.Dbg.getHead() + User.Local.PrimaryKey + ":" + User.Local.NickName + " 3058 随进随出:MSG_S2C_BREAK_RECONNECTION( activeSend=" + rec_msg.activeSend + " ; users.Count=" + rec_msg.users.Count + " ; roomState=" + rec_msg.roomState);
            // Only messages with activeSend set rebuild the room; all others are only logged.
            if (rec_msg.activeSend)
            {
                // One list instance backs Users, AllUsers and InfoUsers, so later in-place edits
                // or additions through any of them show in all three; UsersDict is built
                // separately from the same list.
                User.Local.Users = rec_msg.users;
                User.Local.AllUsers = rec_msg.users;
                User.Local.InfoUsers = rec_msg.users;
                User.Local.UsersDict = CommonMethod.CopyListToDict(rec_msg.users);
                // isReconnect stays true while the map, member lists, room state and buffs are
                // rebuilt, and is cleared right after the buff refresh call.
                GameCtrlManager.isReconnect = true;
                // The map is rebuilt from the message's mapInfo before member lists are cleared
                // and the frozen display is reset with 0.
                GameCtrlManager.Instance.InitMap(rec_msg.mapInfo.mapId, rec_msg.mapInfo.hideObjs);
                GameCtrlManager.Instance.ClearMemberLists();
                UIMgr.GetInstance().uiGame.ShowFrozenState(0);
                // 0 does nothing extra; 1 closes chat; 2 opens chat and raises FirstPlayChanged; 3
                // builds teammates from users, raises FirstPlayChanged and, when explosion is set,
                // raises RampageMSG. Cases 1 to 3 each invoke SeverMSGListener with a fixed id and
                // a null stream.
                switch (rec_msg.roomState)
                {
                    case 0:

                        break;
                    case 1:
                        GL.isOpenChat = false;
                        GameCtrlManager.SeverMSGListener.Invoke(3007, null);
                        break;
                    case 2:
                        GL.isOpenChat = true;
                        if (User.Local.FirstPlayChanged != null)
                        {
                            User.Local.FirstPlayChanged();
                        }
                        GameCtrlManager.SeverMSGListener.Invoke(3008, null);
                        break;
                    case 3:
                        GameCtrlManager.Instance.GenerateSearchTeamMate(rec_msg.users);
                        GameCtrlManager.SeverMSGListener.Invoke(3009, null);
                        if (User.Local.FirstPlayChanged != null)
                        {
                            User.Local.FirstPlayChanged();
                        }
                        if (rec_msg.explosion)
                        {
                            if (EventMg.RampageMSG != null)
                            {
                                EventMg.RampageMSG(3035);
                            }
                        }
                        break;
                    default:
                        break;
                }
                // The room's buff list replaces DropBuffes before the refresh call below reads it.
                User.Local.DropBuffes = rec_msg.roomBuff;
                // Drives ListenerPickAction with the S2C_SEEKER_DEATH_BALANCE id and argument 1
                // once DropBuffes holds the room's buffs.
                GameCtrlManager.Instance.ListenerPickAction(ProtocolEnum.S2C_SEEKER_DEATH_BALANCE, 1);
                GameCtrlManager.isReconnect = false;
                //刷新左右两边玩家面板
                if (User.Local.UserInfoChanged != null)
                {
                    User.Local.UserInfoChanged();
                }
                // With state restored, the status text and message panel are refreshed and the
                // game-over text is cleared.
                MessageChange();
                UIMgr.GetInstance().uiGame.InitMessage();
                UIMgr.GetInstance().uiGame.messageGameOver.text = string.Empty;
                // A remaining time of 0 leaves the countdown unchanged.
                if (rec_msg.second != 0 && User.Local.TimeChanged != null)
                {
                    User.Local.TimeChanged(rec_msg.second);
                }
            }
        }
    }

    private void MSG_S2C_JOIN_HALFWAY(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CJoinHalfWay rec_msg = new S2CJoinHalfWay();
        rec_msg = PBMessagenHandle.Deserialize<S2CJoinHalfWay>(ms);

        if (rec_msg != null)
        {
            Debug.Log(KBEngine.Dbg.getHead() + "  3072 中途玩家加入消息:" + rec_msg.user.id + " " + rec_msg.explosion + " " + rec_msg.user.role.roleType);
            // Always appended to InfoUsers, so a repeated join message adds a second entry;
            // UsersDict, by contrast, is added to or overwritten by id.
            User.Local.InfoUsers.Add(rec_msg.user);
            if (!User.Local.UsersDict.ContainsKey(rec_msg.user.id))
            {
                User.Local.UsersDict.Add(rec_msg.user.id, rec_msg.user);
            }
            else
            {
                User.Local.UsersDict[rec_msg.user.id] = rec_msg.user;
            }

            // Another player joining as SeekerImprison is spawned unless AllTeamMates already
            // holds the id, in which case an error is logged instead.
            if (!rec_msg.user.id.Equals(User.Local.PrimaryKey) && rec_msg.user.role.roleType == (int)DMMUsersEnum.RoleType.SeekerImprison)
            {
                if (!GameCtrlManager.Instance.AllTeamMates.ContainsKey(rec_msg.user.id))//有时候会连续发送两次 3072
                {
                    GameObject ins = GameCtrlManager.Instance.InstantiateRole(rec_msg.user);
                    if (ins)
                    {
                    }
                }
                else
                {
                    Debug.LogError("已经包含此id：" + rec_msg.user.id + " ; " + User.Local.AllUsers.Count + " ; " + User.Local.UsersDict);
                }
            }
            else if (rec_msg.user.id.Equals(User.Local.PrimaryKey) && rec_msg.user.role.roleType == (int)DMMUsersEnum.RoleType.Hider)
            {
                UIMgr.GetInstance().uiGame.invincibleTime.SetActive(true);
                UIMgr.GetInstance().uiGame.isInvincible = true;
                UIMgr.GetInstance().uiGame.invincibleTimeLeft = 20;
                if (GL.Language == 1)
                {
                    UIMgr.GetInstance().uiGame.tips2.text = "当前时间为隐身状态，在倒计时结束前躲起来.";
                }
                else if (GL.Language == 3)
                {
                    UIMgr.GetInstance().uiGame.tips2.text = "當前時間為隱身狀態，在倒数計時結束前躲起來.";
                }
                else
                {
                    UIMgr.GetInstance().uiGame.tips2.text = "You are invisible now, please hide before the countdown ends.";
                }
            }
            // Counts come from the message for every join, whichever branch above ran.
            UIMgr.GetInstance().uiGame.ShowHiderNum(rec_msg.hiderNum);
            UIMgr.GetInstance().uiGame.ShowSeekerNum(rec_msg.seekerNum);
        }
    }

    private void MSG_S2C_INVISIBLE_END(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CInvisibleEnd rec_msg = new S2CInvisibleEnd();
        rec_msg = PBMessagenHandle.Deserialize<S2CInvisibleEnd>(ms);

        if (rec_msg != null)
        {
            Debug.Log(KBEngine.Dbg.getHead() + User.Local.PrimaryKey + ":" + User.Local.NickName + " 3073 中途加入的玩家隐身消失:" + rec_msg.user.id + " " + rec_msg.user.role.roleType);
            // Another Hider whose id is not yet in AllTeamMates is spawned now; an id already
            // present only logs an error.
            if (!rec_msg.user.id.Equals(User.Local.PrimaryKey) && rec_msg.user.role.roleType == (int)DMMUsersEnum.RoleType.Hider)
            {
                if (!GameCtrlManager.Instance.AllTeamMates.ContainsKey(rec_msg.user.id))
                {
                    GameObject ins = GameCtrlManager.Instance.InstantiateRole(rec_msg.user);
                    if (ins)
                    {
                    }
                }
                else
                {
                    Debug.LogError("已经包含此id：" + rec_msg.user.id + " ; " + User.Local.AllUsers.Count + " ; " + User.Local.UsersDict);
                }
            }
            else if (rec_msg.user.id.Equals(User.Local.PrimaryKey) && rec_msg.user.role.roleType == (int)DMMUsersEnum.RoleType.Hider)
            {
                // For the local Hider, the existing model's transparent material is switched off.
                if (GameCtrlManager.Instance.AllTeamMates.ContainsKey(rec_msg.user.id))
                {
                    GameCtrlManager.Instance.AllTeamMates[rec_msg.user.id].SetTransparentMat(false);
                }
            }

            // The invincibility flag is cleared for the local player whatever the role type.
            if (rec_msg.user.id.Equals(User.Local.PrimaryKey))
            {
                UIMgr.GetInstance().uiGame.isInvincible = false;
            }
            // The invisible flag is copied only onto a user already in UsersDict.
            if (User.Local.UsersDict.ContainsKey(rec_msg.user.id))
            {
                User.Local.UsersDict[rec_msg.user.id].invisible = rec_msg.user.invisible;
            }
        }
    }

    private void MSG_S2C_BUFF_POSITION(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CBuffPosition rec_msg = new S2CBuffPosition();
        rec_msg = PBMessagenHandle.Deserialize<S2CBuffPosition>(ms);

        if (rec_msg != null)
        {
            // Replaces the whole buff set: DropBuffes takes the new list and Buffers is rebuilt
            // from it by id, so buffs missing from the message are gone from both.
            User.Local.DropBuffes = rec_msg.buffs;
            User.Local.Buffers.Clear();
            for (int i = 0; i < rec_msg.buffs.Count; i++)
            {
                User.Local.Buffers.Add(rec_msg.buffs[i].id, rec_msg.buffs[i]);
            }

            Debug.Log(KBEngine.Dbg.getHead() + " ****************** 3023 场景内随机刷新buff:data.buffs.Count=================" + rec_msg.buffs.Count);
            GameCtrlManager.Instance.ListenerPickAction((ProtocolEnum)msgID, 1);
        }
    }

    private void MSG_S2C_PICK_ACTION(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        C2SPickBuff rec_msg = new C2SPickBuff();
        rec_msg = PBMessagenHandle.Deserialize<C2SPickBuff>(ms);

        if (rec_msg != null)
        {
            Debug.Log(msgID + " 玩家捡起buff:data.userId=================" + rec_msg.userId + "\n玩家捡起buff:data.buffId================" + rec_msg.buffId);
            // The picker's id is stored before PickBuffMSG runs and the message itself goes into
            // GL.buffInfo after it; ListenerPickAction and PickItemEvent follow with the same
            // data.
            GL.userIDInvisible = rec_msg.userId;

            if (EventMg.PickBuffMSG != null)
            {
                EventMg.PickBuffMSG(msgID, rec_msg);
            }
            GL.buffInfo = rec_msg;
            GameCtrlManager.Instance.ListenerPickAction((ProtocolEnum)msgID, 1);
            GameCtrlManager.PickItemEvent.Invoke(rec_msg.userId, rec_msg.buffId);
        }
    }

    private void MSG_S2C_ErrorMsg(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CErrorMsg rec_msg = new S2CErrorMsg();
        rec_msg = PBMessagenHandle.Deserialize<S2CErrorMsg>(ms);

        if (rec_msg != null)
        {
        }
    }

    /// <summary>
    /// MSG_S2C_Change_CosPlay
    /// </summary>
    private void MSG_S2C_Change_CosPlay(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CChangeCosplay rec_msg = new S2CChangeCosplay();
        rec_msg = PBMessagenHandle.Deserialize<S2CChangeCosplay>(ms);

        if (rec_msg != null)
        {
            // The log line itself looks up the disguise's prefab name in DMMObjectsCfg by
            // cosplayId.
            Debug.Log(KBEngine.Dbg.getHead() + User.Local.PrimaryKey + ":" + User.Local.NickName + " ****************** 3028 玩家变身: \ndata.userId=================" + rec_msg.userId + " ; data.cosplayId ================ " + rec_msg.cosplayId +
                "\n玩家变身:GameSettings.DMMObjectsCfg.GetData(data.cosplayId).prefabName================" + GameSettings.DMMObjectsCfg.GetData(rec_msg.cosplayId).prefabName);
            // Only players already in AllTeamMates can change model; an unknown id logs an error
            // and changes nothing.
            if (GameCtrlManager.Instance.AllTeamMates.ContainsKey(rec_msg.userId))
            {
                GameCtrlManager.Instance.AllTeamMates[rec_msg.userId].ChangeModel(rec_msg.userId, rec_msg.cosplayId);

                // 如果是自己，处理相关逻辑
                if (rec_msg.userId.Equals(User.Local.PrimaryKey))
                {
                    // For the local player the CharacterController is refitted to the new role
                    // model.
                    CommonMethod.SetCharacterCtrl(GameCtrlManager.Instance.AllTeamMates[rec_msg.userId].GetRoleModel(), GameCtrlManager.Instance.player.GetComponent<CharacterController>());
                }

                // The transformation effect plays at the player's position when the message asks
                // for it or the player's role is Hider.
                if (rec_msg.SpecialEffectsFlag || GameCtrlManager.Instance.AllTeamMates[rec_msg.userId].AIData.role.roleType == (int)DMMUsersEnum.RoleType.Hider)
                {
                    UIMgr.GetInstance().uiEffect.CloneBianShen(GameCtrlManager.Instance.AllTeamMates[rec_msg.userId].transform.position);
                }
            }
            else
            {
                Debug.LogError("变身出错：未找到对应的人物:" + rec_msg.userId + " ; " + GameCtrlManager.Instance.AllTeamMates.Count);
            }
        }
    }

    private void MSG_S2C_User_Action(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        C2SUserAction rec_msg = new C2SUserAction();
        rec_msg = PBMessagenHandle.Deserialize<C2SUserAction>(ms);

        if (rec_msg != null)
        {
            // The action message goes unchanged to AnimatorChangeMSG subscribers.
            if (EventMg.AnimatorChangeMSG != null)
            {
                EventMg.AnimatorChangeMSG(msgID, rec_msg);
            }
        }
    }

    /// <summary>
    /// MSG_S2C_HIDE_BEFIND
    /// 玩家死亡通知(死亡之后剩余隐藏方的数量)
    /// </summary>
    private void MSG_S2C_HIDE_BEFIND(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CUserDeath rec_msg = new S2CUserDeath();
        rec_msg = PBMessagenHandle.Deserialize<S2CUserDeath>(ms);

        if (rec_msg != null)
        {
            // Counts and subscribers are updated before the cooldown, audio, kill text and record
            // changes below.
            UIMgr.GetInstance().uiGame.ShowHiderNum(rec_msg.hiderNum);

            UIMgr.GetInstance().uiGame.ShowSeekerNum(rec_msg.seekerNum);
            // As in the bomb handler, only streaks above one update the broadcast value.
            if (rec_msg.continueKill > 1)
            {
                GL.continueKillBroad = rec_msg.continueKill;
            }

            if (User.Local.HiderChanged != null)
            {
                User.Local.HiderChanged(rec_msg.hiderNum);
            }

            if (User.Local.SeekerChanged != null)
            {
                User.Local.SeekerChanged(rec_msg.seekerNum);
            }
            if (EventMg.MemberDeathMSG != null)
            {
                EventMg.MemberDeathMSG(msgID, rec_msg);
            }
            string hider = string.Empty;
            string showSeeker = string.Empty;
            if (rec_msg.seekerId == User.Local.PrimaryKey)
            {
                // Single-kill form of the bomb handler's threshold: bombMinus divided by kilTime,
                // unscaled. Example: bombMinus 3, kilTime 6 gives 0.5, so a BoomAmount of 1 sets
                // boomCount to 1 and lowers boomTime by 3, while a BoomAmount of 0.4 zeroes both.
                if (GL.BoomAmount >= (float)GameSettings.DMMPropertyCfg.GetData((int)GameSettings.DMMPropertyCfgEnum.bombMinus).value / (float)GameSettings.DMMPropertyCfg.GetData((int)GameSettings.DMMPropertyCfgEnum.kilTime).value)
                {
                    ETCUIControl.IsCDReduce = true;
                    GL.boomCount = 1;
                    GL.boomTime -= GameSettings.DMMPropertyCfg.GetData((int)GameSettings.DMMPropertyCfgEnum.bombMinus).value;
                }
                else
                {
                    GL.BoomAmount = 0;
                    GL.boomTime = 0;
                }
            }
            // A local Seeker hears the catch sound for every hider death; a local Hider hears the
            // death sound only for their own death.
            if (GameCtrlManager.Instance.playerRoleType == (int)DMMUsersEnum.RoleType.Seeker && AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.catchHider, false);
            }
            if (GameCtrlManager.Instance.playerRoleType == (int)DMMUsersEnum.RoleType.Hider && rec_msg.hiderId == User.Local.PrimaryKey && AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.propDeath, false);
            }
            // One pass over AllUsers resolves both nicknames; the attack line needs both to be
            // found.
            for (int i2 = 0; i2 < User.Local.AllUsers.Count; i2++)
            {
                if (User.Local.AllUsers[i2].userInfo.userId == rec_msg.seekerId)
                {
                    showSeeker = User.Local.AllUsers[i2].userInfo.nickName;
                }
                if (User.Local.AllUsers[i2].userInfo.userId == rec_msg.hiderId)
                {
                    hider = User.Local.AllUsers[i2].userInfo.nickName;
                }
            }

            if (!string.IsNullOrEmpty(hider) && !string.IsNullOrEmpty(showSeeker))
            {
                UIMgr.GetInstance().uiGame.ShowAttackInfo(showSeeker, hider);
            }

            // The dead hider's entry gets its death flag, seconds and kill count, and the seeker's
            // entry gets the same killNum value.
            for (int i3 = 0; i3 < User.Local.InfoUsers.Count; i3++)
            {
                if (User.Local.InfoUsers[i3].id == rec_msg.hiderId)
                {
                    User.Local.InfoUsers[i3].isDeath = true;
                    User.Local.InfoUsers[i3].second = rec_msg.second;
                    User.Local.InfoUsers[i3].killNum = rec_msg.killNum;
                }

                if (User.Local.InfoUsers[i3].id == rec_msg.seekerId)
                {
                    User.Local.InfoUsers[i3].killNum = rec_msg.killNum;
                }
            }

            // If the local player is the one who died, an open change panel is closed.
            if (User.Local.PrimaryKey == rec_msg.hiderId && UIMgr.GetInstance().ChangePanel.activeSelf)
            {
                UIMgr.GetInstance().ChangePanel.SetActive(false);
            }

            // In Normal mode a local hider's death can show an interstitial ad, gated by
            // MM.getIsHaveAd and the NumAD check, and hides the parent of the thief energy UI.
            if (GameCtrlManager.gameMode == GameMode.Normal && User.Local.PrimaryKey == rec_msg.hiderId)
            {
                if (MM.getIsHaveAd(string.Empty) && User.Local.NumAD.Contains(1001))
                {
                    YumiAdvertisement.uad.ShowInterstitialAd();
                }
                UIGame.uiThiefEnergy.transform.parent.gameObject.SetActive(false);
            }
        }
    }

    private void MSG_S2C_DEATH(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CUserDeath rec_msg = new S2CUserDeath();
        rec_msg = PBMessagenHandle.Deserialize<S2CUserDeath>(ms);

        if (rec_msg != null)
        {
            UIMgr.GetInstance().uiGame.ShowHiderNum(rec_msg.hiderNum);
            UIMgr.GetInstance().uiGame.ShowSeekerNum(rec_msg.seekerNum);
            if (EventMg.MemberDeathMSG != null)
            {
                EventMg.MemberDeathMSG(msgID, rec_msg);
            }

            // Here the seeker is the one marked dead; unlike the hider death handler, no kill
            // counts, names or audio are touched.
            for (int i3 = 0; i3 < User.Local.InfoUsers.Count; i3++)
            {
                if (User.Local.InfoUsers[i3].id == rec_msg.seekerId)
                {
                    User.Local.InfoUsers[i3].isDeath = true;
                }
            }
            // Same Normal-mode ad gate as the hider death handler, applied when the local player
            // is the dead seeker.
            if (GameCtrlManager.gameMode == GameMode.Normal && User.Local.PrimaryKey == rec_msg.seekerId)
            {
                if (MM.getIsHaveAd(string.Empty) && User.Local.NumAD.Contains(1001))
                {
                    YumiAdvertisement.uad.ShowInterstitialAd();
                }
                Debug.Log("警察死亡插屏");
            }
        }
    }

    /// <summary>
    /// MSG_S2C_User_CHANGE
    /// 玩家等级，经验，金币变化
    /// </summary>
    private void MSG_S2C_User_CHANGE(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CUserChange rec_msg = new S2CUserChange();
        rec_msg = PBMessagenHandle.Deserialize<S2CUserChange>(ms);

        if (rec_msg != null)
        {
            // Old gold, level and exp are saved into GL before User.Local is overwritten, so the
            // checks below compare old with new. Example: gold 100 to 150 sets isPlayGold; level 3
            // to 4 sets isPlayLevel and reports the change.
            GL.gold = User.Local.PbCurrency.gold;
            GL.level = User.Local.UserLevel.levelId;
            GL.exp = User.Local.UserLevel.exploit;
            User.Local.UserLevel.levelId = rec_msg.level;
            User.Local.UserLevel.exploit = rec_msg.exp;
            User.Local.PbCurrency.gold = rec_msg.gold;
            GL.playerBlood = rec_msg.hp;
            Debug.Log("3013 playerBlood===" + rec_msg.hp);

            // 判断是否抢到红包
            if (User.Local.PbCurrency.gold > GL.gold)
            {
                GL.isPlayGold = true;
            }
            // Compares GL's saved values with the ones just written, so a change in either level
            // or exploit sets isPlayLevel.
            if (GL.level != User.Local.UserLevel.levelId || GL.exp != User.Local.UserLevel.exploit)
            {
                GL.isPlayLevel = true;
            }
            if (GL.level != rec_msg.level)
            {
                Hashtable paraHashTable = new Hashtable();
                // Both levels are converted to their lv values from DMMLvCfg, encoded as JSON
                // under preLevel and laterLevel, and passed to MM.SendPlayerLevel.
                paraHashTable.Add("preLevel", GameSettings.DMMLvCfg.GetData(GL.level).lv.ToString());
                paraHashTable.Add("laterLevel", GameSettings.DMMLvCfg.GetData(rec_msg.level).lv.ToString());
                string paraJsonStr = JsonParser.jsonEncode(paraHashTable);
                MM.SendPlayerLevel(paraJsonStr);
            }
        }

        // UserInfoChanged fires even when deserialization returns null.
        if (User.Local.UserInfoChanged != null)
        {
            User.Local.UserInfoChanged();
        }
    }

    private void MSG_S2C_HIT_ACTION(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        // Hit actions are not deserialized here; the raw stream goes to SeverMSGListener.
        GameCtrlManager.SeverMSGListener.Invoke(msgID, ms);
    }

    private void MSG_S2C_Position(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        // Unlike the hit handler, a null stream is dropped before forwarding.
        if (ms != null)
        {
            GameCtrlManager.SeverMSGListener.Invoke(msgID, ms);
        }
    }

    private void MSG_S2C_ROOM_USERPOS(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CRoomUserPos rec_msg = new S2CRoomUserPos();
        rec_msg = PBMessagenHandle.Deserialize<S2CRoomUserPos>(ms);
        if (rec_msg != null)
        {
            if (EventMg.ROOMUSERPOSMSG != null)
            {
                EventMg.ROOMUSERPOSMSG(msgID, rec_msg);
            }
        }
    }

    private void MSG_S2C_Will_Forced_Change(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        // Reads no payload; only the status id is set before MessageChange.
        GL.message = (int)ProtocolEnum.S2C_Will_Forced_Change;
        MessageChange();
    }

    private void MSG_S2C_Forced_Change(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CForcedChange rec_msg = new S2CForcedChange();
        rec_msg = PBMessagenHandle.Deserialize<S2CForcedChange>(ms);
        if (rec_msg != null)
        {
            // The panel is activated and reset with InitData before ShowProp shows the disguise
            // chosen by the server.
            UIMgr.GetInstance().ChangePanel.SetActive(true);
            UIMgr.GetInstance().uiChange.InitData();
            UIMgr.GetInstance().uiChange.ShowProp(rec_msg.cosplayId);
        }
    }

    private void MSG_S2C_RefreshHideRanking(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CRanking rec_msg = new S2CRanking();
        rec_msg = PBMessagenHandle.Deserialize<S2CRanking>(ms);

        if (rec_msg != null)
        {
            // The ranking list replaces the previous one wholesale before RankHideChanged fires;
            // the seek handler below does the same for RankSeekUsers.
            User.Local.RankHideUsers = rec_msg.user;
            if (User.Local.RankHideChanged != null)
            {
                User.Local.RankHideChanged();
            }
        }
    }
    private void MSG_S2C_RefreshSeekRanking(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CRanking rec_msg = new S2CRanking();
        rec_msg = PBMessagenHandle.Deserialize<S2CRanking>(ms);

        if (rec_msg != null)
        {
            User.Local.RankSeekUsers = rec_msg.user;
            if (User.Local.RankSeekChanged != null)
            {
                User.Local.RankSeekChanged();
            }
        }
    }

    private void MSG_S2C_GAME_START(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        // ms1 holds the stream reference that is forwarded to SeverMSGListener once the user lists
        // are replaced.
        var ms1 = ms;
        S2CRoleAllot rec_msg = new S2CRoleAllot();
        rec_msg = PBMessagenHandle.Deserialize<S2CRoleAllot>(ms);

        if (rec_msg != null)
        {
            Debug.Log(KBEngine.Dbg.getHead() + " 3009 开始游戏后倒计时：data.second=================" + rec_msg.second + "\n所有玩家数量（包含自己，包含同队友）users.Count=================" + rec_msg.users.Count);
            User.Local.Users = rec_msg.users;
            User.Local.AllUsers = rec_msg.users;
            User.Local.UsersDict = CommonMethod.CopyListToDict(rec_msg.users);
            User.Local.InfoUsers = rec_msg.users;
            GameCtrlManager.SeverMSGListener.Invoke(msgID, ms1);
        }


        // The countdown, status and counts run outside the null check. GL.message is reset to 0
        // after MessageChange and the count updates, which only this handler does.
        ShowTimeLeft(rec_msg.second);

        GL.isOpenChat = true;
        GL.message = (int)ProtocolEnum.S2C_GAME_START;
        MessageChange();
        UIMgr.GetInstance().uiGame.ShowHiderNum(rec_msg.hiderNum);
        UIMgr.GetInstance().uiGame.ShowSeekerNum(rec_msg.seekerNum);
        GL.message = 0;
    }

    private void MSG_S2C_ROLE_ALLOT(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        var ms1 = ms;
        S2CRoleAllot rec_msg = new S2CRoleAllot();
        rec_msg = PBMessagenHandle.Deserialize<S2CRoleAllot>(ms);

        if (rec_msg != null)
        {
            Debug.Log(KBEngine.Dbg.getHead() + " 3008 距开始游戏倒计时：data.second=================" + rec_msg.second);

            // Same list replacement as game start, but here every step, including the final
            // SeverMSGListener call, is inside the null check.
            User.Local.Users = rec_msg.users;
            User.Local.AllUsers = rec_msg.users;
            User.Local.UsersDict = CommonMethod.CopyListToDict(rec_msg.users);
            User.Local.InfoUsers = rec_msg.users;

            GL.isOpenChat = true;
            ShowTimeLeft(rec_msg.second);
            GL.message = (int)ProtocolEnum.S2C_ROLE_ALLOT;
            // FirstPlayChanged fires before MessageChange and before the counts are shown.
            if (User.Local.FirstPlayChanged != null)
            {
                User.Local.FirstPlayChanged();
            }
            MessageChange();
            UIMgr.GetInstance().uiGame.ShowHiderNum(rec_msg.hiderNum);
            UIMgr.GetInstance().uiGame.ShowSeekerNum(rec_msg.seekerNum);
            //发送消息
            GameCtrlManager.SeverMSGListener.Invoke(msgID, ms1);
        }
    }

    private void MSG_S2C_ROOM_WAIT_USER(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        var ms1 = ms;
        S2CWaitUser rec_msg = new S2CWaitUser();
        rec_msg = PBMessagenHandle.Deserialize<S2CWaitUser>(ms);

        if (rec_msg != null)
        {
            Debug.Log(KBEngine.Dbg.getHead() + " 3007 等待用户倒计时：data.second=================" + rec_msg.second);
            // Forwarding happens inside the null check, but closing chat, the countdown and the
            // status update run after it regardless.
            GameCtrlManager.SeverMSGListener.Invoke(msgID, ms1);
        }
        ShowTimeLeft(rec_msg.second);
        GL.isOpenChat = false;
        GL.message = (int)ProtocolEnum.S2C_ROOM_WAIT_USER;
        MessageChange();
    }

    private void MSG_S2C_WATCH_ROOM(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        Debug.Log("MSG_S2C_WATCH_ROOM  3006 msgID====" + msgID);
        var ms1 = ms;
        S2CWatchRoom rec_msg = new S2CWatchRoom();
        rec_msg = PBMessagenHandle.Deserialize<S2CWatchRoom>(ms);

        if (rec_msg != null)
        {
            Debug.Log("观察者观察房间 倒计时·····data.second=================" + rec_msg.second);

            User.Local.Users = rec_msg.users;
            User.Local.AllUsers = rec_msg.users;
            User.Local.UsersDict = CommonMethod.CopyListToDict(rec_msg.users);
            User.Local.InfoUsers = rec_msg.users;
            GameCtrlManager.SeverMSGListener.Invoke(msgID, ms1);
            // Copies death, seconds and kill count index by index; InfoUsers was just set to
            // rec_msg.users, so both sides index the same list.
            for (int i = 0; i < rec_msg.users.Count; i++)
            {
                User.Local.InfoUsers[i].isDeath = rec_msg.users[i].isDeath;
                User.Local.InfoUsers[i].second = rec_msg.users[i].second;
                User.Local.InfoUsers[i].killNum = rec_msg.users[i].killNum;
            }
        }
        GL.isOpenChat = true;
        // Runs after the null check too; the same rec_msg.second drives the countdown and the
        // trailing log.
        ShowTimeLeft(rec_msg.second);
        GL.message = (int)ProtocolEnum.S2C_WATCH_ROOM;
        MessageChange();
        Debug.Log("data.second=================" + rec_msg.second);
    }

    private void MSG_S2C_ChatMessage(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CChat rec_msg = new S2CChat();
        rec_msg = PBMessagenHandle.Deserialize<S2CChat>(ms);

        if (rec_msg != null)
        {
            // Content containing the plain-HTTP prefix goes to ActionChatVoice with sender name,
            // colour and id; anything else goes whole to ChatMessageChanged.
            if (rec_msg.chatContent.Contains("http://"))
            {
                if (User.Local.ActionChatVoice != null)
                {
                    User.Local.ActionChatVoice(rec_msg.chatContent, rec_msg.userName, rec_msg.nameColor, rec_msg.userId);
                }
            }
            else if (User.Local.ChatMessageChanged != null)
            {
                User.Local.ChatMessageChanged(rec_msg);
            }
        }
    }

    private void MSG_S2C_HIDER_DEATH_BALANCE(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CHiderDeathBalance rec_msg = new S2CHiderDeathBalance();
        rec_msg = PBMessagenHandle.Deserialize<S2CHiderDeathBalance>(ms);

        if (rec_msg != null)
        {
        }

        // The result panel shows the message's second, glod and userInfo nickname; the seeker
        // version below passes killNum and an empty name instead.
        UIMgr.GetInstance().OverPanel.SetActive(true);
        UIMgr.GetInstance().uiOver.ShowOverInfo(rec_msg.second, rec_msg.glod, rec_msg.userInfo.nickName);
    }

    private void MSG_S2C_SEEKER_DEATH_BALANCE(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CSeekerDeathBalance rec_msg = new S2CSeekerDeathBalance();
        rec_msg = PBMessagenHandle.Deserialize<S2CSeekerDeathBalance>(ms);

        if (rec_msg != null)
        {
        }
        UIMgr.GetInstance().OverPanel.SetActive(true);
        UIMgr.GetInstance().uiOver.ShowOverInfo(rec_msg.killNum, rec_msg.glod, string.Empty);
    }

    // 显示时间倒计时
    public void ShowTimeLeft(int time)
    {
        // Countdown values from the room handlers pass through here to TimeChanged, which runs
        // only when subscribed.
        if (User.Local.TimeChanged != null)
        {
            User.Local.TimeChanged(time);
        }
    }

    /// <summary>
    /// 触发事件
    /// </summary>
    public void MessageChange()
    {
        // Takes no arguments, so callers set GL.message and related fields before calling it.
        if (User.Local.MessageChanged != null)
        {
            User.Local.MessageChanged();
        }
    }

    private void MSG_S2C_USER_SPEED(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CUserSpeed rec_msg = new S2CUserSpeed();
        rec_msg = PBMessagenHandle.Deserialize<S2CUserSpeed>(ms);

        if (rec_msg != null)
        {
            // Server speeds are in tenths: speedMax 55 becomes 5.5.
            ETCUIControl.moveSpeedMax_Thief = rec_msg.speedMax * 0.1f;
            ETCUIControl.moveSpeedMin_Thief = rec_msg.speedMin * 0.1f;
        }
    }

    private void MSG_S2C_CLEAR_BOMB_CD(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        Debug.Log("清除炸弹cd === " + msgID);
        // Reads no payload; zeroing BoomAmount is the whole effect.
        GL.BoomAmount = 0;
    }

    private void MSG_S2C_USER_GETBOX(Int32 msgID, MemoryStream_LittleEndian ms)
    {
        S2CUserBoxShow rec_msg = new S2CUserBoxShow();
        rec_msg = PBMessagenHandle.Deserialize<S2CUserBoxShow>(ms);

        if (rec_msg != null)
        {
            UIMgr.GetInstance().uiEffect.CloneBaoXiang(rec_msg.boxId);
        }
    }

    #endregion
}
