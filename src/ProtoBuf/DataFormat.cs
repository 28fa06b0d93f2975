namespace ProtoBuf
{
    /// <summary>
    /// Indicates the data-format used to encode interger data. The same value is required to
    /// encode and decode the data, and keeping it separate to the member allows the same member
    /// to be encoded in different ways, even though the library normally does this for you by
    /// inference from the member-type.
    /// </summary>
    public enum DataFormat
    {
        Default = 0,
        /// <summary>
        /// Maps signed values to unsigned ones: -1 becomes 1 and 1 becomes 2, so small negative
        /// numbers stay short.
        /// </summary>
        ZigZag = 1,
        TwosComplement = 2,
        /// <summary>
        /// Always 4 or 8 bytes, whatever the value.
        /// </summary>
        FixedSize = 3,
        /// <summary>
        /// Data is encoded using "group" markers rather than length-prefixed
        /// </summary>
        Group = 4
    }
}
