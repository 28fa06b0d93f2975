using System;
using System.Collections.Generic;

/// <summary>
/// Routes received packets to the handlers registered for their message id, and EventArgs events
/// to the handlers registered for their type. Packets are dispatched on the main thread (the
/// sockets' Recv runs from their out-event queue).
/// </summary>
public class EventDispatcher : IDispatcher
{
    private static readonly EventDispatcher m_Instance = new EventDispatcher();

    public static EventDispatcher Instance
    {
        get { return m_Instance; }
    }

    private Dictionary<short, DataEventHandlerFunction> m_DataHandlers = new Dictionary<short, DataEventHandlerFunction>();
    private Dictionary<short, BufferDataEventHandlerFunction> m_BufferHandlers = new Dictionary<short, BufferDataEventHandlerFunction>();
    private Dictionary<Type, Delegate> m_EventArgsHandlers = new Dictionary<Type, Delegate>();

    public void AddEventListener(short msgID, DataEventHandlerFunction handler)
    {
        DataEventHandlerFunction handlers;
        m_DataHandlers.TryGetValue(msgID, out handlers);
        m_DataHandlers[msgID] = handlers + handler;
    }

    public void RemoveEventListener(short msgID, DataEventHandlerFunction handler)
    {
        DataEventHandlerFunction handlers;
        if (m_DataHandlers.TryGetValue(msgID, out handlers))
        {
            m_DataHandlers[msgID] = handlers - handler;
        }
    }

    public void AddEventListener(short msgID, BufferDataEventHandlerFunction handler)
    {
        BufferDataEventHandlerFunction handlers;
        m_BufferHandlers.TryGetValue(msgID, out handlers);
        m_BufferHandlers[msgID] = handlers + handler;
    }

    public void RemoveEventListener(short msgID, BufferDataEventHandlerFunction handler)
    {
        BufferDataEventHandlerFunction handlers;
        if (m_BufferHandlers.TryGetValue(msgID, out handlers))
        {
            m_BufferHandlers[msgID] = handlers - handler;
        }
    }

    public void AddEventListener<T>(EventDelegate<T> listener) where T : EventArgs
    {
        Delegate handlers;
        m_EventArgsHandlers.TryGetValue(typeof(T), out handlers);
        m_EventArgsHandlers[typeof(T)] = Delegate.Combine(handlers, listener);
    }

    public void RemoveEventListener<T>(EventDelegate<T> listener) where T : EventArgs
    {
        Delegate handlers;
        if (m_EventArgsHandlers.TryGetValue(typeof(T), out handlers))
        {
            m_EventArgsHandlers[typeof(T)] = Delegate.Remove(handlers, listener);
        }
    }

    /// <summary>
    /// Removes every registration of the listener for T, not just the last one.
    /// </summary>
    public void RemoveEventAllListener<T>(EventDelegate<T> listener) where T : EventArgs
    {
        Delegate handlers;
        if (m_EventArgsHandlers.TryGetValue(typeof(T), out handlers))
        {
            m_EventArgsHandlers[typeof(T)] = Delegate.RemoveAll(handlers, listener);
        }
    }

    /// <summary>
    /// A packet with no body: data handlers get a null stream, buffer handlers a null buffer.
    /// </summary>
    public void Dispatch(short msgID)
    {
        DataEventHandlerFunction dataHandlers;
        if (m_DataHandlers.TryGetValue(msgID, out dataHandlers) && dataHandlers != null)
        {
            dataHandlers(msgID, null);
        }
        BufferDataEventHandlerFunction bufferHandlers;
        if (m_BufferHandlers.TryGetValue(msgID, out bufferHandlers) && bufferHandlers != null)
        {
            bufferHandlers(msgID, null);
        }
    }

    /// <summary>
    /// buffer holds the packet from its 2-byte id on; length is the size of the body after the id
    /// (-1: the rest of the buffer). Each data handler gets its own stream of the packet,
    /// positioned after the id, so handlers sharing an id each read the whole body; buffer
    /// handlers get a copy of the body.
    /// </summary>
    public void Dispatch(short msgID, byte[] buffer, int length = -1)
    {
        if (length < 0)
        {
            length = buffer.Length - 2;
        }
        DataEventHandlerFunction dataHandlers;
        if (m_DataHandlers.TryGetValue(msgID, out dataHandlers) && dataHandlers != null)
        {
            foreach (DataEventHandlerFunction handler in dataHandlers.GetInvocationList())
            {
                MemoryStream_LittleEndian ms = new MemoryStream_LittleEndian(2 + length);
                ms.Write(buffer, 0, 2 + length);
                ms.Position = 2;
                handler(msgID, ms);
            }
        }
        BufferDataEventHandlerFunction bufferHandlers;
        if (m_BufferHandlers.TryGetValue(msgID, out bufferHandlers) && bufferHandlers != null)
        {
            byte[] body = new byte[length];
            Array.Copy(buffer, 2, body, 0, length);
            bufferHandlers(msgID, body);
        }
    }

    public void Dispatch<T>(T e) where T : EventArgs
    {
        Delegate handlers;
        if (m_EventArgsHandlers.TryGetValue(typeof(T), out handlers) && handlers != null)
        {
            ((EventDelegate<T>)handlers)(e);
        }
    }

    public void ClearEvents()
    {
        m_DataHandlers.Clear();
        m_BufferHandlers.Clear();
    }

    public void ClearEventArgs()
    {
        m_EventArgsHandlers.Clear();
    }
}
