// Stand-in for the KBEngine plugin's MemoryStream: a little-endian byte buffer with a read
// position (rpos) and a write position (wpos).
using System;

namespace KBEngine
{
    public class MemoryStream
    {
        private byte[] datas_ = new byte[256];
        private int rpos = 0;
        private int wpos = 0;

        /// <summary>
        /// The backing array itself: written bytes start at index 0 (read ones included) and the
        /// array may be longer than what was written.
        /// </summary>
        public byte[] data()
        {
            return datas_;
        }

        /// <summary>
        /// Bytes written and not yet read.
        /// </summary>
        public uint length()
        {
            return (uint)(wpos - rpos);
        }

        /// <summary>
        /// A copy of the bytes written and not yet read.
        /// </summary>
        public byte[] getbuffer()
        {
            byte[] buf = new byte[wpos - rpos];
            Array.Copy(datas_, rpos, buf, 0, buf.Length);
            return buf;
        }

        public void clear()
        {
            rpos = wpos = 0;
        }

        public void WriteByte(byte v)
        {
            reserve(1);
            datas_[wpos++] = v;
        }

        public void WriteShort(short v)
        {
            reserve(2);
            datas_[wpos++] = (byte)(v & 0xff);
            datas_[wpos++] = (byte)((v >> 8) & 0xff);
        }

        /// <summary>
        /// Appends the bytes, after their 4-byte length when withLength is set.
        /// </summary>
        public void WriteBlob(byte[] v, bool withLength)
        {
            if (withLength)
            {
                uint size = (uint)v.Length;
                for (int i = 0; i < 4; i++)
                    WriteByte((byte)(size >> (8 * i)));
            }
            append(v, 0, (uint)v.Length);
        }

        public void append(byte[] datas, uint offset, uint size)
        {
            reserve((int)size);
            Array.Copy(datas, (int)offset, datas_, wpos, (int)size);
            wpos += (int)size;
        }

        public short ReadShort()
        {
            if (wpos - rpos < 2)
                throw new IndexOutOfRangeException("MemoryStream::ReadShort: only " + (wpos - rpos) + " bytes left");
            short v = (short)(datas_[rpos] | (datas_[rpos + 1] << 8));
            rpos += 2;
            return v;
        }

        private void reserve(int size)
        {
            if (wpos + size <= datas_.Length)
                return;
            int capacity = datas_.Length * 2;
            while (capacity < wpos + size)
                capacity *= 2;
            Array.Resize(ref datas_, capacity);
        }
    }
}
