using System;
using System.IO;
using ProtoBuf;

/// <summary>
/// protobuf-net reads and writes of message bodies.
/// </summary>
public static class PBMessagenHandle
{
    /// <summary>
    /// Reads a T from the rest of the stream; null when there is no stream or the bytes don't
    /// parse as a T.
    /// </summary>
    public static T Deserialize<T>(MemoryStream_LittleEndian ms)
    {
        if (ms == null)
        {
            return default(T);
        }
        try
        {
            return Serializer.Deserialize<T>(ms);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("PBMessagenHandle.Deserialize<" + typeof(T).Name + ">: " + e.Message);
            return default(T);
        }
    }

    public static byte[] Serialize<T>(T msg)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, msg);
            return ms.ToArray();
        }
    }
}
