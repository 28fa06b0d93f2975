/*
 * Defines the S2CChangNameColor message, with a success flag at tag 1 and an int colorId at tag 2.
 * Each field is left off the wire when it holds its default.
 */
namespace com.dorsavik.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2CChangNameColor")]
    public class S2CChangNameColor : global::ProtoBuf.IExtensible
    {
        public S2CChangNameColor() { }

        private bool _success = default(bool);
        /// <summary>
        /// False is the default, so a reply carrying success false has no tag 1 at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
        private int _colorId = default(int);
        /// <summary>
        /// A colorId of 0 is likewise omitted and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"colorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int colorId
        {
            get { return _colorId; }
            set { _colorId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
