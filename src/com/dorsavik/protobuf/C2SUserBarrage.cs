/*
 * Defines the C2SUserBarrage message, whose only field is the int barrageId at tag 1.
 */
namespace com.dorsavik.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"C2SUserBarrage")]
    public class C2SUserBarrage : global::ProtoBuf.IExtensible
    {
        public C2SUserBarrage() { }

        private int _barrageId = default(int);
        /// <summary>
        /// Tag 1 is the field's identity on the wire: renaming the property keeps existing bytes
        /// readable, but changing the number does not. A value of 0 is omitted on write.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"barrageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int barrageId
        {
            get { return _barrageId; }
            set { _barrageId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
