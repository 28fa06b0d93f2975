using System;

/// <summary>
/// The packet cipher of the server link: EncryptComm XORs the bytes with a repeating key (the same
/// call decrypts), and GetCrc16 is the CRC-16/CCITT (polynomial 0x1021, start 0xFFFF) that the
/// frame carries for the encrypted bytes. Also built into the KBEngine stand-in, whose
/// NetworkInterface undoes the frame on receive.
/// </summary>
public class CRC16AndXOR
{
    private static readonly CRC16AndXOR m_Instance = new CRC16AndXOR();

    public static CRC16AndXOR Instance
    {
        get { return m_Instance; }
    }

    private static readonly byte[] XorKey = { 0x5A, 0x3C, 0x96, 0xE1, 0x2D, 0x78, 0xB4, 0x0F };

    /// <summary>
    /// Returns a new array; the argument is left as it is.
    /// </summary>
    public byte[] EncryptComm(byte[] buffer)
    {
        byte[] result = new byte[buffer.Length];
        for (int i = 0; i < buffer.Length; i++)
        {
            result[i] = (byte)(buffer[i] ^ XorKey[i % XorKey.Length]);
        }
        return result;
    }

    public Int16 GetCrc16(byte[] buffer)
    {
        ushort crc = 0xFFFF;
        for (int i = 0; i < buffer.Length; i++)
        {
            crc ^= (ushort)(buffer[i] << 8);
            for (int bit = 0; bit < 8; bit++)
            {
                crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
        }
        return (Int16)crc;
    }
}
