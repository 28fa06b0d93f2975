namespace ProtoBuf
{
    /// <summary>
    /// Indicates how to process the length prefix of a message
    /// </summary>
    public enum PrefixStyle
    {
        /// <summary>
        /// No length prefix is used; the data extends to the end of the stream
        /// </summary>
        None,
        /// <summary>
        /// Uses base-128 (least significant group first) encoding, as per "protocol buffers"
        /// </summary>
        Base128,
        /// <summary>
        /// Uses a fixed sice (little-endian) 32-bit length prefix
        /// </summary>
        Fixed32,
        /// <summary>
        /// Uses a fixed sice (big-endian) 32-bit length prefix
        /// </summary>
        Fixed32BigEndian
        
    }
}
