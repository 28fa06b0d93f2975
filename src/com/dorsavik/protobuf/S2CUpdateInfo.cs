/*
 * Defines S2CUpdateInfo, with three strings at tags 1 to 3: androidUrl, iosUrl and info.
 * protobuf-net writes each as length-prefixed UTF-8 and skips any that is empty.
 */
namespace com.dorsavik.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2CUpdateInfo")]
    public class S2CUpdateInfo : global::ProtoBuf.IExtensible
    {
        public S2CUpdateInfo() { }

        private string _androidUrl = "";
        /// <summary>
        /// Starts as "" and stays so when tag 1 is absent, so after a read, test for empty rather
        /// than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"androidUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string androidUrl
        {
            get { return _androidUrl; }
            set { _androidUrl = value; }
        }
        private string _iosUrl = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iosUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string iosUrl
        {
            get { return _iosUrl; }
            set { _iosUrl = value; }
        }
        private string _info = "";
        /// <summary>
        /// An empty info is not sent, and a message with all three strings empty serializes to zero
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
