// Stand-in for the game's servers: one client connection, speaking the game's frame
// ([len u16][compressed u8][crc16 of E][E], E = XOR of the (deflated when over 300 bytes) [id u16][protobuf]).
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace GameServerStandIn
{
    public class Link
    {
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly object sendLock = new object();
        public readonly Server Server;
        /// <summary>The lobby user of this link, once logged in (or named in a matchmaking/gameplay request).</summary>
        public UserState User;
        public event Action<Link> Closed;

        public Link(Server server, TcpClient client)
        {
            Server = server;
            this.client = client;
            client.NoDelay = true;
            stream = client.GetStream();
        }

        public void Start(Action<Link, int, byte[]> onPacket)
        {
            var thread = new Thread(() => ReadLoop(onPacket)) { IsBackground = true, Name = "GameServer link" };
            thread.Start();
        }

        private void ReadLoop(Action<Link, int, byte[]> onPacket)
        {
            try
            {
                var header = new byte[2];
                while (ReadExactly(header, 2))
                {
                    int len = header[0] | (header[1] << 8);
                    var frame = new byte[len];
                    if (!ReadExactly(frame, len))
                        break;
                    byte[] plain = Unpack(frame);
                    if (plain == null || plain.Length < 2)
                        continue;
                    int id = (short)(plain[0] | (plain[1] << 8));
                    var body = new byte[plain.Length - 2];
                    Array.Copy(plain, 2, body, 0, body.Length);
                    onPacket(this, id, body);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            Close();
        }

        private bool ReadExactly(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return false;
                read += n;
            }
            return true;
        }

        private static byte[] Unpack(byte[] frame)
        {
            if (frame.Length < 3)
                return null;
            var encrypted = new byte[frame.Length - 3];
            Array.Copy(frame, 3, encrypted, 0, encrypted.Length);
            if (CRC16AndXOR.Instance.GetCrc16(encrypted) != (short)(frame[1] | (frame[2] << 8)))
                return null;
            byte[] plain = CRC16AndXOR.Instance.EncryptComm(encrypted);
            return frame[0] != 0 ? ZlibHelper.DeCompressBytesToBytes(plain) : plain;
        }

        public void Send(int id, object message)
        {
            var body = new MemoryStream();
            body.WriteByte((byte)id);
            body.WriteByte((byte)(id >> 8));
            if (message != null)
                ProtoBuf.Serializer.NonGeneric.Serialize(body, message);
            byte[] plain = body.ToArray();
            bool compressed = plain.Length > 300;
            if (compressed)
                plain = ZlibHelper.CompressBytesToBytes(plain, 1);
            byte[] encrypted = CRC16AndXOR.Instance.EncryptComm(plain);
            short crc = CRC16AndXOR.Instance.GetCrc16(encrypted);
            int len = 3 + encrypted.Length;
            var frame = new byte[2 + len];
            frame[0] = (byte)len;
            frame[1] = (byte)(len >> 8);
            frame[2] = (byte)(compressed ? 1 : 0);
            frame[3] = (byte)crc;
            frame[4] = (byte)(crc >> 8);
            Array.Copy(encrypted, 0, frame, 5, encrypted.Length);
            try
            {
                lock (sendLock)
                    stream.Write(frame, 0, frame.Length);
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }

        private int closed;
        public void Close()
        {
            if (Interlocked.Exchange(ref closed, 1) != 0)
                return;
            client.Close();
            Closed?.Invoke(this);
        }
    }
}
