using System.IO;

/// <summary>
/// The stream handed to message handlers: one received packet, positioned after its 2-byte id.
/// </summary>
public class MemoryStream_LittleEndian : MemoryStream
{
    public MemoryStream_LittleEndian(int capacity) : base(capacity)
    {
    }
}
