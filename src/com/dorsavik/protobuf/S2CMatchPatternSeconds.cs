/*
 * Defines S2CMatchPatternSeconds, with two int fields handled by protobuf-net: iceSecond at tag 1
 * and normalSecond at tag 2.
 */
namespace com.dorsavik.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2CMatchPatternSeconds")]
    public class S2CMatchPatternSeconds : global::ProtoBuf.IExtensible
    {
        public S2CMatchPatternSeconds() { }

        private int _iceSecond = default(int);
        /// <summary>
        /// Plain varint. A value of 0 is skipped on write, so a reply with only normalSecond set
        /// arrives with iceSecond at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iceSecond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iceSecond
        {
            get { return _iceSecond; }
            set { _iceSecond = value; }
        }
        private int _normalSecond = default(int);
        /// <summary>
        /// Same encoding at tag 2: a negative count would take ten bytes, and 0 cannot be told
        /// apart from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"normalSecond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int normalSecond
        {
            get { return _normalSecond; }
            set { _normalSecond = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
