/*
 * Holds the request and reply for a random name. C2SRandomName sends an int type at tag 1, and
 * S2CRandomName returns a string randomName at tag 1.
 */
namespace com.dorsavik.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"C2SRandomName")]
    public class C2SRandomName : global::ProtoBuf.IExtensible
    {
        public C2SRandomName() { }

        private int _type = default(int);
        /// <summary>
        /// Sent as a plain varint, so negative values take ten bytes. A value of 0 is not written,
        /// and it is what a reader gets when the field is absent.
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

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2CRandomName")]
    public class S2CRandomName : global::ProtoBuf.IExtensible
    {
        public S2CRandomName() { }

        private string _randomName = "";
        /// <summary>
        /// An empty randomName is skipped on write and reads back as "", so an empty result and a
        /// missing field look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"randomName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string randomName
        {
            get { return _randomName; }
            set { _randomName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
