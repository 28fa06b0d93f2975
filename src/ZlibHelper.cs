using System;
using System.IO;
using System.IO.Compression;

/// <summary>
/// zlib streams (RFC 1950: a 2-byte header, deflate data, the Adler-32 of the plain bytes) for
/// packets over the compression threshold. Also built into the KBEngine stand-in, whose
/// NetworkInterface inflates received packets.
/// </summary>
public static class ZlibHelper
{
    /// <summary>
    /// level: 0 stores, 1 is the fastest, higher values compress best (zlib's levels 0-9).
    /// </summary>
    public static byte[] CompressBytesToBytes(byte[] bytes, int level)
    {
        CompressionLevel compression = level <= 0 ? CompressionLevel.NoCompression : level == 1 ? CompressionLevel.Fastest : CompressionLevel.Optimal;
        using (MemoryStream output = new MemoryStream())
        {
            // CMF 0x78: deflate with a 32K window; FLG: the level hint, padded so CMF*256+FLG is a
            // multiple of 31.
            int flevel = level <= 1 ? 0 : level < 6 ? 1 : level == 6 ? 2 : 3;
            int flg = flevel << 6;
            flg += (31 - (0x7800 + flg) % 31) % 31;
            output.WriteByte(0x78);
            output.WriteByte((byte)flg);
            using (DeflateStream deflate = new DeflateStream(output, compression, true))
            {
                deflate.Write(bytes, 0, bytes.Length);
            }
            uint adler = Adler32(bytes, bytes.Length);
            output.WriteByte((byte)(adler >> 24));
            output.WriteByte((byte)(adler >> 16));
            output.WriteByte((byte)(adler >> 8));
            output.WriteByte((byte)adler);
            return output.ToArray();
        }
    }

    /// <summary>
    /// The inverse of CompressBytesToBytes; InvalidDataException when the bytes are not a zlib
    /// stream or their checksum does not match.
    /// </summary>
    public static byte[] DeCompressBytesToBytes(byte[] bytes)
    {
        if (bytes.Length < 6 || (bytes[0] & 0x0F) != 8 || ((bytes[0] << 8) | bytes[1]) % 31 != 0)
        {
            throw new InvalidDataException("not a zlib stream");
        }
        using (MemoryStream input = new MemoryStream(bytes, 2, bytes.Length - 6))
        using (DeflateStream inflate = new DeflateStream(input, CompressionMode.Decompress))
        using (MemoryStream output = new MemoryStream())
        {
            inflate.CopyTo(output);
            byte[] result = output.ToArray();
            int end = bytes.Length - 4;
            uint expected = (uint)(bytes[end] << 24 | bytes[end + 1] << 16 | bytes[end + 2] << 8 | bytes[end + 3]);
            if (Adler32(result, result.Length) != expected)
            {
                throw new InvalidDataException("zlib checksum mismatch");
            }
            return result;
        }
    }

    private static uint Adler32(byte[] bytes, int length)
    {
        uint a = 1, b = 0;
        for (int i = 0; i < length; i++)
        {
            a = (a + bytes[i]) % 65521;
            b = (b + a) % 65521;
        }
        return (b << 16) | a;
    }
}
