/*
 * Holds the request and reply messages for a name change. C2SChangeName sends a name at tag 1, and
 * S2CChangeName_Ret returns success, name and isUnlawful at tags 1 to 3. Both are plain
 * protobuf-net contracts with no logic, and nothing in them ties a reply to its request.
 */
namespace com.dorsavik.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"C2SChangeName")]
    public class C2SChangeName : global::ProtoBuf.IExtensible
    {
        public C2SChangeName() { }

        private string _name = "";
        /// <summary>
        /// An empty name equals the DefaultValue and is not written, so it reads back as "" and
        /// cannot be told apart from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CChangeName_Ret")]
  public class S2CChangeName_Ret : global::ProtoBuf.IExtensible
  {
    public S2CChangeName_Ret() {}
    
    private bool _success = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// A false isUnlawful is not written, so only a true value reaches the wire; a reader that
    /// finds no tag 3 sees false.
    /// </summary>
    private bool _isUnlawful = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isUnlawful", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isUnlawful
    {
      get { return _isUnlawful; }
      set { _isUnlawful = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
