/*
 * Pairs C2SUnlockObject, which sends sceneId and an isFree flag, with S2CUnlockObject, which
 * returns success, objId and sceneId. The reply carries sceneId at tag 3, not tag 1 as in the
 * request, because tags are scoped to each message. Any field left at 0 or false is dropped on
 * write, so both sides read a missing field as its default.
 */
namespace com.dorsavik.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"C2SUnlockObject")]
    public class C2SUnlockObject : global::ProtoBuf.IExtensible
    {
        public C2SUnlockObject() { }

        private int _sceneId = default(int);
        /// <summary>
        /// Plain varint. A sceneId of 0 is not written, and negative values take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sceneId
        {
            get { return _sceneId; }
            set { _sceneId = value; }
        }
        private bool _isFree = default(bool);
        /// <summary>
        /// Only true is written. A request with isFree false carries just tag 1, or nothing at all
        /// if sceneId is also 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isFree", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isFree
        {
            get { return _isFree; }
            set { _isFree = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2CUnlockObject")]
    public class S2CUnlockObject : global::ProtoBuf.IExtensible
    {
        public S2CUnlockObject() { }

        private bool _success = default(bool);
        /// <summary>
        /// A failed reply with objId and sceneId at 0 holds no fields and serializes to zero bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
        private int _objId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"objId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int objId
        {
            get { return _objId; }
            set { _objId = value; }
        }
        private int _sceneId = default(int);
        /// <summary>
        /// Tag 3 here against tag 1 in C2SUnlockObject: each number belongs to its own message, and
        /// changing either one breaks peers that still use the old number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"sceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sceneId
        {
            get { return _sceneId; }
            set { _sceneId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
