// Stand-in for the KBEngine plugin's Bundle: gathers one outgoing message and writes it to a
// NetworkInterface, then goes back to ObjectPool<Bundle>.
namespace KBEngine
{
    public class Bundle
    {
        private MemoryStream stream = new MemoryStream();

        public void newMessage()
        {
            stream.clear();
        }

        public void writeUint16(ushort v)
        {
            stream.WriteShort((short)v);
        }

        public void append(byte[] datas, uint offset, uint size)
        {
            stream.append(datas, offset, size);
        }

        public void Send(NetworkInterface networkInterface)
        {
            networkInterface.send(stream.data(), (int)stream.length());
            stream.clear();
            ObjectPool<Bundle>.ReclaimObject(this);
        }
    }
}
