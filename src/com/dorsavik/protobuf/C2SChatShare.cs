/*
 * Defines the C2SChatShare message for protobuf-net. Its single int field, type, sits at tag 1 and
 * makes up the whole payload.
 */
namespace com.dorsavik.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"C2SChatShare")]
    public class C2SChatShare : global::ProtoBuf.IExtensible
    {
        public C2SChatShare() { }

        private int _type = default(int);
        /// <summary>
        /// Plain varint encoding: a negative value takes ten bytes. A value of 0 matches
        /// DefaultValue, so it is left out of the bytes and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
