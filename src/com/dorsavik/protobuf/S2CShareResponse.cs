/*
 * Defines S2CShareResponse, with two int fields for protobuf-net: shareGlodCount at tag 1 and
 * todayShareGlod at tag 2.
 */
namespace com.dorsavik.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2CShareResponse")]
    public class S2CShareResponse : global::ProtoBuf.IExtensible
    {
        public S2CShareResponse() { }

        private int _shareGlodCount = default(int);
        /// <summary>
        /// Plain varint at tag 1. A value of 0 equals the default and is not written, so a zero
        /// count and a missing field read back alike.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"shareGlodCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int shareGlodCount
        {
            get { return _shareGlodCount; }
            set { _shareGlodCount = value; }
        }
        private int _todayShareGlod = default(int);
        /// <summary>
        /// Tag 2 follows the same rule. A reply with todayShareGlod at 0 carries only tag 1, or no
        /// bytes at all if both values are 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"todayShareGlod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int todayShareGlod
        {
            get { return _todayShareGlod; }
            set { _todayShareGlod = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
