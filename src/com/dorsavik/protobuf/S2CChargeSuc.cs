/*
 * Defines the S2CChargeSuc message, whose one field is the int chargeId at tag 1, read and written
 * by protobuf-net.
 */
namespace com.dorsavik.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2CChargeSuc")]
    public class S2CChargeSuc : global::ProtoBuf.IExtensible
    {
        public S2CChargeSuc() { }

        private int _chargeId = default(int);
        /// <summary>
        /// Plain varint: 0 is left out and read back as 0, and a negative chargeId costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"chargeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int chargeId
        {
            get { return _chargeId; }
            set { _chargeId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
