/*
 * Carries S2CNoticeMsg: two repeated lists of the nested PBNotice message, noticeList at tag 1 and
 * englishNoticeList at tag 2, each entry holding a title and content. While reading, protobuf-net
 * creates one PBNotice for each occurrence of a list's tag and adds it to that list. On output, it
 * writes each entry under its list's tag.
 */
namespace com.dorsavik.protobuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CNoticeMsg")]
  public class S2CNoticeMsg : global::ProtoBuf.IExtensible
  {
    public S2CNoticeMsg() {}
    
    /// <summary>
    /// Readonly and created here, so the list is never null and only its contents change. Reading
    /// into an instance that already has notices appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<com.dorsavik.protobuf.S2CNoticeMsg.PBNotice> _noticeList = new global::System.Collections.Generic.List<com.dorsavik.protobuf.S2CNoticeMsg.PBNotice>();
    [global::ProtoBuf.ProtoMember(1, Name=@"noticeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<com.dorsavik.protobuf.S2CNoticeMsg.PBNotice> noticeList
    {
      get { return _noticeList; }
    }
  
    private readonly global::System.Collections.Generic.List<com.dorsavik.protobuf.S2CNoticeMsg.PBNotice> _englishNoticeList = new global::System.Collections.Generic.List<com.dorsavik.protobuf.S2CNoticeMsg.PBNotice>();
    /// <summary>
    /// Same rules as noticeList, under tag 2; an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"englishNoticeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<com.dorsavik.protobuf.S2CNoticeMsg.PBNotice> englishNoticeList
    {
      get { return _englishNoticeList; }
    }
  
    /// <summary>
    /// A nested contract, so its tags 1 and 2 are local to PBNotice and do not clash with the outer
    /// list tags. An empty title or content is not written and reads back as "".
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBNotice")]
    public class PBNotice : global::ProtoBuf.IExtensible
    {
      public PBNotice() {}
      
      private string _title = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string title
      {
        get { return _title; }
        set { _title = value; }
      }
      private string _content = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string content
      {
        get { return _content; }
        set { _content = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
