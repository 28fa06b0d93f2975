/*
 * Base for a singleton network client that frames outgoing messages for a KBEngine
 * NetworkInterface and hands incoming ones to EventDispatcher by message id. A message is built in
 * stream as a 16-bit id followed by its payload and posted as a "Send" in-event; once a handler
 * for that event is registered, Send compresses payloads over 300 bytes, XOR-encrypts, prefixes a
 * compression flag and CRC16, and writes a length-prefixed Bundle. process() pumps the interface
 * and in-events, while FixedUpdate pumps out-events. _event must be assigned before connecting or
 * processing, since those paths use it without a null check.
 */
using System;
using KBEngine;
using UnityEngine;

public class MMOGameSocket<T> : MonoSingleton<T> where T : MMOGameSocket<T>
{
    protected NetworkInterface _networkInterface;

    /// <summary>
    /// Cleared on each connect and set by CloseNetwork, so it records whether the last close was
    /// asked for by the caller (true) or forced by a timeout (false).
    /// </summary>
    public bool isManualDisConnect = false;

    public KBEngine.Event Event
    {
        get { return _event; }
    }

    protected KBEngine.Event _event = null;

    /// <summary>
    /// Shared scratch buffer for the SendMessage overloads; each clears it after posting, so one
    /// message is built at a time.
    /// </summary>
    protected MemoryStream stream = new MemoryStream();
    protected MemoryStream streamRecv = new MemoryStream();
    //当消息体长度大于该长度后压缩
    private const int CompressWhenLenBigThan = 300;
    /// <summary>
    /// Filled by FixBuffer and read back in Send, which clears it after the bundle is sent.
    /// </summary>
    protected MemoryStream streamXOR = new MemoryStream();

    public void monitor_Enter(object obj)
    {
        System.Threading.Monitor.Enter(obj);
    }
    public void monitor_Exit(object obj)
    {
        System.Threading.Monitor.Exit(obj);
    }
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public override void Initialize()
    {
    }

    public override void DeInitialize()
    {
        _event.deregisterOut(this);
        _event.deregisterIn(this);
    }

    /// <summary>
    /// One pump step: network I/O first, then queued in-events such as "Send" and "_closeNetwork",
    /// so those handlers run on whichever thread calls process().
    /// </summary>
    public virtual void process()
    {
        if (_networkInterface != null)
            _networkInterface.process();

        _event.processInEvents();
    }


    public virtual void destroy()
    {
        if (_networkInterface != null)
        {
            _networkInterface.close();
            _networkInterface = null;
        }
    }

    protected virtual void FixedUpdate()
    { 
        if (_event != null)
            _event.processOutEvents();
    }

    public bool IsConnected()
    {
        if (_networkInterface == null)
            return false;

        return _networkInterface.IsConnected();
    }
    
    public virtual void BeginConnectServer(string IP,int Port)
    {
        Debug.Log(this + " >>> ip == " + IP + " : " + Port);
        // The interface is built once and reused on reconnect; it binds to the current _event, so
        // _event must already exist here.
        if (_networkInterface == null)
        {
            _networkInterface = new NetworkInterface(_event);
        }
        isManualDisConnect = false;
        _networkInterface.Connect(IP, Port, null);
    }

    public void SendMessage(int msgID)
    {
        // Ids are written as a 16-bit short; every id in MSG_GAME, up to 21000, fits without
        // wrapping.
        stream.WriteShort((short)msgID);
        SendMessage(stream);
        stream.clear();
    }

    public void SendMessage(int msgID, MemoryStream_LittleEndian ms)
    {
        stream.WriteShort((short)msgID);
        // Only the bytes up to ms.Position are copied, i.e. what was written, not the buffer's
        // full capacity.
        stream.append(ms.GetBuffer(), 0, (uint)ms.Position);
        SendMessage(stream);
        stream.clear();
    }
    public void SendMessage(int msgID, byte[] buffer)
    {
        stream.WriteShort((short)msgID);

        stream.append(buffer, 0, (uint)buffer.Length);
        SendMessage(stream);
        stream.clear();
    }

    public void PrintBuffer(byte[] buffer)
    {
        string str = "PrintBuffer{";
        for (int index = 0; index < buffer.Length; index++)
        {
            str += buffer[index] + ",";
        }
        str += "}";
    }

    public void SendMessage(MemoryStream stream)
    {
        _event.fireIn("Send", stream.getbuffer());
    }
    public void Recv(byte[] buffer)
    {
        streamRecv.clear();
        streamRecv.append(buffer, 0, (uint)buffer.Length);
        // The first two bytes of each received buffer are the message id; listeners for that id
        // receive the stream's data and length.
        short msgID = streamRecv.ReadShort();
        if (msgID == 3001)
        {
            PrintBuffer(streamRecv.data());
        }
        EventDispatcher.Instance.Dispatch(msgID, streamRecv.data(), (int)streamRecv.length());
    }

    public void CloseNetwork(bool ManualDisConnect = true)
    {
        isManualDisConnect = ManualDisConnect;
		// Closing is queued as an in-event, so the close happens on the thread running process();
		// the interface is captured at call time.
		if(_event != null)
        	_event.fireIn("_closeNetwork", _networkInterface);
		
    }
    
    public void _closeNetwork(NetworkInterface networkInterface)
    {
        networkInterface.close();
    }

    public void Send(byte[] buffer)
    {
        // Example: a 500-byte buffer exceeds 300, is compressed and gets flag 1; a 100-byte buffer
        // stays as is with flag 0.
        bool bCompressed = false;
        if (buffer.Length > CompressWhenLenBigThan)
        {
            bCompressed = true;

            //是否压缩
            buffer = ZlibHelper.CompressBytesToBytes(buffer, 1);//压缩
        }

        FixBuffer(buffer, bCompressed);
        buffer = streamXOR.data();
        // The length covers the flag byte, the CRC and the encrypted data; it is written as a
        // ushort, so sizes above 65535 would wrap.
        uint size = streamXOR.length();

        Bundle bundle = ObjectPool<Bundle>.CreateObject();
        bundle.newMessage();
        bundle.writeUint16((ushort)size);
        bundle.append(buffer, 0, size);
        bundle.Send(_networkInterface);
        streamXOR.clear();
    }



    /// <summary>
    /// The CRC is computed over the encrypted bytes, not the plaintext; the result is appended to
    /// streamXOR, which the caller clears.
    /// </summary>
    private MemoryStream FixBuffer(byte[] buffer, bool bCompressed)
    {
        if (buffer == null)
        {
            return null;

        }
        byte[] EncryptBuff = CRC16AndXOR.Instance.EncryptComm(buffer);//异或加密   
        Int16 Crc16 = CRC16AndXOR.Instance.GetCrc16(EncryptBuff);//取CRC值
                                                                 //在最前面加上一个字节标记是否压缩，0表示不压缩，1表示压缩
        if (bCompressed)
        {
            streamXOR.WriteByte(1);
        }
        else
        {
            streamXOR.WriteByte(0);
        }

        //再在字节标记后面加上两个字节的CRC值
        streamXOR.WriteShort(Crc16);

        //最后加上加密后的数据
        streamXOR.WriteBlob(EncryptBuff, false);

        //构建数据包完成   
        return streamXOR;
    }



}
