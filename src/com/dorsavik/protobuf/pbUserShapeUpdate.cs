/*
 * Defines pbUserShapeUpdate, whose only field is a repeated int list, shapeList, at tag 1.
 */
namespace com.dorsavik.protobuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"pbUserShapeUpdate")]
  public class pbUserShapeUpdate : global::ProtoBuf.IExtensible
  {
    public pbUserShapeUpdate() {}
    
    /// <summary>
    /// Readonly and never null. The list is not packed, so each int gets its own tag and varint,
    /// and reading appends to whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _shapeList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"shapeList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> shapeList
    {
      get { return _shapeList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
