namespace ProtoBuf
{
    /// <summary>
    /// Indicates the unit used for a serialized time-span value
    /// </summary>
    internal enum TimeSpanScale
    {
        /// <summary>
        /// Days through Ticks are 0 to 5, and MinMax jumps to 15.
        /// </summary>
        Days,
        Hours,
        Minutes,
        Seconds,
        Milliseconds,
        Ticks,
        MinMax = 15
    }
}
