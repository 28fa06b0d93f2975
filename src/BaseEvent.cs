/*
 * Shared message-handler delegates, status, mode and UI enums, and the IDispatcher contract.
 * Network handlers take a message id with either a raw byte array or a MemoryStream_LittleEndian.
 * IDispatcher registers those handlers by short id, although the handlers receive an int. It also
 * offers a separate typed path for EventArgs listeners, and both kinds have add, remove, dispatch
 * and clear calls.
 */
using System;
using UnityEngine;

public delegate void BufferDataEventHandlerFunction(int msgID, byte[] buff);

public delegate void DataEventHandlerFunction(int msgID, MemoryStream_LittleEndian ms);

public enum E_Status
{
    None = 0,
    Pending = 1,
    Success = 2,
    Error = 3,
}

public enum GameMode
{
    /// <summary>
    /// Members are 8 and 9, not 0 and 1, so default(GameMode) is 0 and matches no member; integers
    /// cast into this enum must use these exact values.
    /// </summary>
    Normal = 0x08,
    Freezing = 0x09,
}

public enum Gender
{
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2,
}
public interface IDispatcher
{
    void AddEventListener(short msgID, DataEventHandlerFunction handler);

    void AddEventListener<T>(EventDelegate<T> listener) where T : EventArgs;

    void RemoveEventListener(short msgID, DataEventHandlerFunction handler);

    void RemoveEventListener<T>(EventDelegate<T> listener) where T : EventArgs;
    void RemoveEventAllListener<T>(EventDelegate<T> listener) where T : EventArgs;

    void AddEventListener(short msgID, BufferDataEventHandlerFunction handler);

    void RemoveEventListener(short msgID, BufferDataEventHandlerFunction handler);

    void Dispatch(short msgID);

    void Dispatch(short msgID, byte[] buffer, int length = -1);

    void Dispatch<T>(T e) where T : EventArgs;

    void ClearEvents();

    void ClearEventArgs();
}
public interface IUser
{
    string nickname { get; set; }
    string primarykey { get; set; }
}

public enum Match_Type
{
    un_jiben = 0,
    un_danren = 0x01,
    un_dantiao = 0x02,
    un_solo = 0x03
}

/// <summary>
/// Values are sparse (0, 1, 8, 9, 10, 16, 64, 128, 256) and the enum has no Flags attribute, so
/// states are compared as whole values; 2 through 7 name no state.
/// </summary>
public enum NetState
{
    State_Connecting = 0,
    State_Connected = 1,
    State_ConnectFailed = 8,
    State_Disconnecting = 9,
    State_Disconnected = 10,
    State_DisconRecvErr = 16,
    State_DisconSendErr = 64,
    State_ManualDiscon = 128,
    State_ConnectTimeout = 256,
}

public delegate void OnGameEvent(object sender, EventBase e);
public enum UIWindowColliderMode
{
    None = 0,
    Normal = 1,
    WithBg = 2,
}

public enum UIWindowShowMode
{
    DoNothing = 0,
    HideOther = 1,
    NeedBack = 2,
    NoNeedBack = 3,
}

public enum UIWindowType
{
    Normal = 0,
    Fixed = 1,
    PopUp = 2,
}

public enum WindowID
{
    /// <summary>
    /// 0 is the default WindowID, so an unassigned id reads as WindowID_Invaild.
    /// </summary>
    WindowID_Invaild = 0,
    WindowID_Loading = 1,
    WindowID_Shezhi = 2,
    WindowID_UIUserMain = 3,
    WindowID_UIGameLoading = 4,
    WindowID_UICommonMessageBox = 5,
}
