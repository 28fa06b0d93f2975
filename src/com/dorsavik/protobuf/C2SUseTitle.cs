/*
 * Defines the C2SUseTitle message, which carries one int, titleId, at tag 1 for protobuf-net to
 * write and read.
 */
namespace com.dorsavik.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"C2SUseTitle")]
    public class C2SUseTitle : global::ProtoBuf.IExtensible
    {
        public C2SUseTitle() { }

        private int _titleId = default(int);
        /// <summary>
        /// Since 0 equals the declared default, it is never written, so a reader sees no difference
        /// between titleId 0 and a missing field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int titleId
        {
            get { return _titleId; }
            set { _titleId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
