// Stand-in for the KBEngine plugin's NetworkInterface: a real TCP client. Connect is asynchronous
// and fires "_onConnectStatus"(bool) on the Event; process() (the socket's network thread) reads
// what has arrived and fires "Recv"(byte[]) once per packet, with the plain [id][protobuf] bytes;
// a lost connection fires "_onDisableConnect". Packets travel in the game's frame, the one
// MMOGameSocket.Send writes: [len u16][compressed u8][crc16 of E][E], E being the XOR
// (CRC16AndXOR.EncryptComm) of the [id][protobuf] bytes, deflated first (ZlibHelper) when
// compressed is 1; all little-endian. The receive side here undoes it.
using System;
using System.Net.Sockets;

namespace KBEngine
{
    public class NetworkInterface
    {
        private readonly Event _event;
        private Socket _socket;
        private bool _connected;

        private byte[] _recvBuffer = new byte[8192];
        private byte[] _pending = new byte[8192];
        private int _pendingLength;

        public NetworkInterface(Event evt)
        {
            _event = evt;
        }

        public void Connect(string ip, int port, object userData)
        {
            Socket old;
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.NoDelay = true;
            lock (this)
            {
                old = _socket;
                _socket = socket;
                _connected = false;
            }
            if (old != null)
                old.Close();
            try
            {
                socket.BeginConnect(ip, port, onConnect, socket);
            }
            catch (Exception e)
            {
                Dbg.WARNING_MSG("NetworkInterface::Connect(" + ip + ":" + port + "): " + e.Message);
                lock (this)
                {
                    if (_socket == socket)
                        _socket = null;
                }
                socket.Close();
                _event.fireOut("_onConnectStatus", false);
            }
        }

        private void onConnect(IAsyncResult ar)
        {
            Socket socket = (Socket)ar.AsyncState;
            bool success = false;
            try
            {
                socket.EndConnect(ar);
                success = true;
            }
            catch (Exception e)
            {
                Dbg.WARNING_MSG("NetworkInterface::onConnect: " + e.Message);
            }
            lock (this)
            {
                if (_socket != socket)
                {
                    // A later Connect replaced this attempt; its own status follows.
                    socket.Close();
                    return;
                }
                if (success)
                {
                    _connected = true;
                    _pendingLength = 0;
                }
                else
                {
                    _socket = null;
                    socket.Close();
                }
            }
            _event.fireOut("_onConnectStatus", success);
        }

        public bool IsConnected()
        {
            lock (this)
            {
                return _socket != null && _connected;
            }
        }

        /// <summary>
        /// Safe to call from two threads (a socket reconnected after a failed connect runs a second
        /// network thread): one reads at a time.
        /// </summary>
        public void process()
        {
            lock (_recvBuffer)
            {
                receive();
            }
        }

        private void receive()
        {
            Socket socket;
            lock (this)
            {
                if (!_connected)
                    return;
                socket = _socket;
            }
            try
            {
                while (socket.Poll(0, SelectMode.SelectRead))
                {
                    int n = socket.Receive(_recvBuffer);
                    if (n == 0)
                    {
                        Dbg.WARNING_MSG("NetworkInterface::process: the server closed the connection");
                        close();
                        return;
                    }
                    keep(_recvBuffer, n);
                }
            }
            catch (Exception e)
            {
                Dbg.WARNING_MSG("NetworkInterface::process: " + e.Message);
                close();
                return;
            }
            unpackFrames();
        }

        public void send(byte[] datas, int size)
        {
            Socket socket;
            lock (this)
            {
                socket = _connected ? _socket : null;
            }
            if (socket == null)
            {
                Dbg.WARNING_MSG("NetworkInterface::send: not connected, " + size + " bytes dropped");
                return;
            }
            try
            {
                int sent = 0;
                while (sent < size)
                    sent += socket.Send(datas, sent, size - sent, SocketFlags.None);
            }
            catch (Exception e)
            {
                Dbg.WARNING_MSG("NetworkInterface::send: " + e.Message);
                close();
            }
        }

        /// <summary>
        /// Closes the socket; when it was connected, the loss is reported with "_onDisableConnect".
        /// </summary>
        public void close()
        {
            Socket socket;
            bool wasConnected;
            lock (this)
            {
                socket = _socket;
                wasConnected = _connected;
                _socket = null;
                _connected = false;
            }
            if (socket == null)
                return;
            try
            {
                if (wasConnected)
                    socket.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException)
            {
            }
            socket.Close();
            if (wasConnected)
                _event.fireOut("_onDisableConnect");
        }

        private void keep(byte[] datas, int size)
        {
            if (_pendingLength + size > _pending.Length)
                Array.Resize(ref _pending, Math.Max(_pending.Length * 2, _pendingLength + size));
            Array.Copy(datas, 0, _pending, _pendingLength, size);
            _pendingLength += size;
        }

        private void unpackFrames()
        {
            int offset = 0;
            while (_pendingLength - offset >= 2)
            {
                int len = _pending[offset] | (_pending[offset + 1] << 8);
                if (_pendingLength - offset - 2 < len)
                    break;
                byte[] packet = unpack(_pending, offset + 2, len);
                offset += 2 + len;
                if (packet != null)
                    _event.fireOut("Recv", new object[] { packet });
            }
            Array.Copy(_pending, offset, _pending, 0, _pendingLength - offset);
            _pendingLength -= offset;
        }

        /// <summary>
        /// One frame body ([compressed][crc16][E]) back to [id][protobuf]; null, with a log line,
        /// when it is too short or its CRC does not match.
        /// </summary>
        private static byte[] unpack(byte[] datas, int offset, int len)
        {
            if (len < 3)
            {
                Dbg.ERROR_MSG("NetworkInterface::unpack: a frame of " + len + " bytes, dropped");
                return null;
            }
            bool compressed = datas[offset] != 0;
            short crc = (short)(datas[offset + 1] | (datas[offset + 2] << 8));
            byte[] encrypted = new byte[len - 3];
            Array.Copy(datas, offset + 3, encrypted, 0, encrypted.Length);
            if (CRC16AndXOR.Instance.GetCrc16(encrypted) != crc)
            {
                Dbg.ERROR_MSG("NetworkInterface::unpack: CRC mismatch, a frame of " + len + " bytes dropped");
                return null;
            }
            byte[] plain = CRC16AndXOR.Instance.EncryptComm(encrypted);
            if (!compressed)
                return plain;
            try
            {
                return ZlibHelper.DeCompressBytesToBytes(plain);
            }
            catch (System.IO.InvalidDataException e)
            {
                Dbg.ERROR_MSG("NetworkInterface::unpack: " + e.Message + ", a frame of " + len + " bytes dropped");
                return null;
            }
        }
    }
}
