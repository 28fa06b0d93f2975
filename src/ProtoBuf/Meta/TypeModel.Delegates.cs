namespace ProtoBuf.Meta
{
    /// <summary>
    /// The method signature for an event that supplies details about type formatting
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="args">Event args that relate to the formatting operation.</param>
    public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
    /// <summary>
    /// Represents the method that will handle the <see cref="LockContended"/> event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="args">Event args that related to the lock contention operation.</param>
    public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);
}
