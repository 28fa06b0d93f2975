using System.IO;

namespace ProtoBuf
{
    /// <summary>
    /// Represents an instance of an extensible ProtoBuf object
    /// </summary>
    public interface IExtensible
    {
        /// <summary>
        /// Passing false need not create an extension object, so read-only callers avoid allocating
        /// one for objects that carry no extension data. Writers pass true before calling
        /// BeginAppend.
        /// </summary>
        IExtension GetExtensionObject(bool createIfMissing);
    }

    /// <summary>
    /// Holds the extension data of an extensible object
    /// </summary>
    public interface IExtension
    {
        /// <summary>
        /// Retrieves the number of bytes in the stream
        /// </summary>
        /// <returns></returns>
        int GetLength();

        /// <summary>
        /// Obtains a stream to which extension data can be appended
        /// </summary>
        System.IO.Stream BeginAppend();

        /// <summary>
        /// Specifies that writing is complete, updating state information as required
        /// </summary>
        void EndAppend(System.IO.Stream stream, bool commit);
        /// <summary>
        /// Retrieves a stream that represents the data in the extension
        /// </summary>
        Stream BeginQuery();
        /// <summary>
        /// Finishes the usage of the data stream
        /// </summary>
        void EndQuery(Stream stream);
    }
}
