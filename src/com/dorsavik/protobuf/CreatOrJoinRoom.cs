/*
 * Defines the request and reply for the room step. C2SCreatOrJoinRoom sends roomId and
 * isContainAi, and S2CCreatOrJoinRoom returns fightServer and roomId. Each field has a fixed
 * protobuf-net tag, and any field left at its default is not written, so receivers must treat ""
 * and false as possibly unset.
 */
namespace com.dorsavik.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"C2SCreatOrJoinRoom")]
    public class C2SCreatOrJoinRoom : global::ProtoBuf.IExtensible
    {
        public C2SCreatOrJoinRoom() { }

        private string _roomId = "";
        /// <summary>
        /// Strings are written as length-prefixed UTF-8. An empty roomId is skipped on write, and a
        /// message without tag 1 leaves it as "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roomId
        {
            get { return _roomId; }
            set { _roomId = value; }
        }
        private bool _isContainAi = default(bool);
        /// <summary>
        /// Bools go out as a varint 0 or 1. Only true is ever written, because false matches the
        /// default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isContainAi", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isContainAi
        {
            get { return _isContainAi; }
            set { _isContainAi = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2CCreatOrJoinRoom")]
    public class S2CCreatOrJoinRoom : global::ProtoBuf.IExtensible
    {
        public S2CCreatOrJoinRoom() { }

        private string _fightServer = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fightServer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string fightServer
        {
            get { return _fightServer; }
            set { _fightServer = value; }
        }
        private string _roomId = "";
        /// <summary>
        /// This field uses tag 2, while the request uses tag 1 for roomId. Tags are scoped to each
        /// message, so the two do not clash.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roomId
        {
            get { return _roomId; }
            set { _roomId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
