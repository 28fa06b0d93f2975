#pragma warning disable CS1591, CS0612
#region Designer generated code

using scg = global::System.Collections.Generic;
namespace com.dorsavik.protobuf {
  /// <summary>
  /// The Name in ProtoContract is used only when a schema is produced. Decoding matches fields by
  /// tag numbers 1 to 3, so renaming a property leaves the wire format unchanged, while changing a
  /// tag number breaks every peer that still uses the old one.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PBFriend")] [global::System.Serializable]
  public class PBFriend : global::ProtoBuf.IExtensible {
    public PBFriend() {}

    /// <summary>
    /// The field starts as "", matching its DefaultValue, so a reader that never sees tag 1 still
    /// gets "" rather than null. An id that is explicitly empty cannot be told apart from one that
    /// was never sent.
    /// </summary>
    private string _friendId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"friendId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string friendId {
      get { return _friendId; }
      set { _friendId = value; }
    }

    private string _friendName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"friendName", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string friendName {
      get { return _friendName; }
      set { _friendName = value; }
    }

    /// <summary>
    /// TwosComplement encodes a plain varint. A status of 1 is written as the key byte 24 ((3
    /// &lt;&lt; 3) | 0) followed by 1. A negative status is sign-extended and takes ten bytes. A
    /// status of 0 matches the default and is not written.
    /// </summary>
    private int _status;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int status {
      get { return _status; }
      set { _status = value; }
    }

    /// <summary>
    /// Starts as null. GetExtensionObject allocates the buffer only when createIfMissing is true,
    /// which protobuf-net requests when it meets a tag this class does not declare, so most
    /// instances never allocate it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Both members are repeated fields of nested PBFriend messages. Each element is written as its
  /// own length-delimited record under tag 1 or tag 2, and an empty list writes no bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PBUserFriendUpdate")] [global::System.Serializable]
  public class PBUserFriendUpdate : global::ProtoBuf.IExtensible {
    public PBUserFriendUpdate() {}

    /// <summary>
    /// The list is readonly and has only a getter, so it is never null, and the deserializer adds
    /// decoded items to it. Decoding into an instance that already holds entries appends to them,
    /// so clear the list before reusing the object.
    /// </summary>
    private readonly scg::List<PBFriend> _friendList = new scg::List<PBFriend>();
    [global::ProtoBuf.ProtoMember(1, Name = @"friendList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PBFriend> friendList {
      get { return _friendList; }
    }

    private readonly scg::List<PBFriend> _applyList = new scg::List<PBFriend>();
    [global::ProtoBuf.ProtoMember(2, Name = @"applyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PBFriend> applyList {
      get { return _applyList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"C2SAddFriend")] [global::System.Serializable]
  public class C2SAddFriend : global::ProtoBuf.IExtensible {
    public C2SAddFriend() {}

    private string _friendId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"friendId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string friendId {
      get { return _friendId; }
      set { _friendId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// isAgree defaults to false, so a message that declines carries only friendId on the wire. A
  /// receiver cannot tell an explicit false from a flag that was left out.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SAddFriendReply")] [global::System.Serializable]
  public class C2SAddFriendReply : global::ProtoBuf.IExtensible {
    public C2SAddFriendReply() {}

    private string _friendId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"friendId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string friendId {
      get { return _friendId; }
      set { _friendId = value; }
    }

    private bool _isAgree;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isAgree", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isAgree {
      get { return _isAgree; }
      set { _isAgree = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// This class has no data members, so an instance serializes to zero bytes and only its type
  /// carries meaning.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CAddFriendReply")] [global::System.Serializable]
  public class S2CAddFriendReply : global::ProtoBuf.IExtensible {
    public S2CAddFriendReply() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The class mixes scalar fields at tags 1 to 3 with a repeated PBFriend field at tag 4. A
  /// ratioType of 0 is left out, and decoding then yields 0 again.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SInviteFriends")] [global::System.Serializable]
  public class C2SInviteFriends : global::ProtoBuf.IExtensible {
    public C2SInviteFriends() {}

    private string _fightServer = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fightServer", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string fightServer {
      get { return _fightServer; }
      set { _fightServer = value; }
    }

    private string _roomId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roomId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string roomId {
      get { return _roomId; }
      set { _roomId = value; }
    }

    private int _ratioType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ratioType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ratioType {
      get { return _ratioType; }
      set { _ratioType = value; }
    }

    private readonly scg::List<PBFriend> _friends = new scg::List<PBFriend>();
    [global::ProtoBuf.ProtoMember(4, Name = @"friends", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PBFriend> friends {
      get { return _friends; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"S2CInviteFriends")] [global::System.Serializable]
  public class S2CInviteFriends : global::ProtoBuf.IExtensible {
    public S2CInviteFriends() {}

    /// <summary>
    /// This field has no initializer and its default is null. When tag 1 is absent, friend stays
    /// null after decoding, so readers must check it before use. An assigned PBFriend is written
    /// even if all its own fields are defaults, as key 10 followed by length 0.
    /// </summary>
    private PBFriend _friend;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"friend", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBFriend friend {
      get { return _friend; }
      set { _friend = value; }
    }

    private string _fightServer = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"fightServer", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string fightServer {
      get { return _fightServer; }
      set { _fightServer = value; }
    }

    private string _roomId = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"roomId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string roomId {
      get { return _roomId; }
      set { _roomId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#pragma warning restore CS1591, CS0612
#endregion
