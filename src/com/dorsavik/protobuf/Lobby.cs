/*
 * Declares the protobuf-net message contracts named for login, character choice and update, reward
 * checks, box opening, purchases and vouchers, advertisement counts, feedback, tutorial steps and
 * social binding. Each class only holds data: optional scalar properties over private backing
 * fields, read-only repeated lists and a parameterless constructor, with no logic beyond get and
 * set. On the wire a field is known only by its ProtoMember number, so those numbers must match on
 * both ends, while the C# names and the Name strings can change without affecting the bytes.
 * PbItem is the shared record nested inside S2COpenBox, S2CVoucher and S2COpenActiveBox. Every
 * class implements IExtensible, so field numbers it does not declare are kept when read and
 * written out again.
 */
#pragma warning disable CS1591, CS0612
#region Designer generated code

using scg = global::System.Collections.Generic;
namespace com.dorsavik.protobuf {
  /// <summary>
  /// Declares no fields of its own, so a fresh instance encodes to zero bytes and anything a peer
  /// sends under this type is reachable only through the extension object. The contract Name is not
  /// part of the encoded bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ServerInfo")] [global::System.Serializable]
  public class ServerInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// protobuf-net creates each message through its parameterless constructor before it fills the
    /// fields, so every class here keeps one even though it does nothing.
    /// </summary>
    public ServerInfo() {}

    /// <summary>
    /// Stays null until Extensible.GetExtensionObject is called with createIfMissing true, which
    /// the serializer does when it meets a field number the class does not declare. A message that
    /// holds only known fields never allocates it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so only an IExtensible reference can reach it. The ref argument lets
    /// the helper store a newly created extension object back into this instance's own field.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// If a ProtoMember is added here with a number a peer already sends, that data moves out of
  /// extensionObject and into the new property. A number nobody sends leaves the incoming data in
  /// the extension.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PBUserVip")] [global::System.Serializable]
  public class PBUserVip : global::ProtoBuf.IExtensible {
    public PBUserVip() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Four optional fields numbered 1 to 4. Reordering the properties in source leaves the bytes
  /// unchanged, but renumbering a field makes old and new peers read each other's values into the
  /// wrong slots.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SLogin")] [global::System.Serializable]
  public class C2SLogin : global::ProtoBuf.IExtensible {
    public C2SLogin() {}

    /// <summary>
    /// The initializer matches DefaultValue(""), so a new message already holds the value the
    /// serializer treats as absent: an empty userId is left off the wire, and a message without
    /// field 1 reads back as "".
    /// </summary>
    private string _userId = "";
    /// <summary>
    /// A string with DataFormat.Default travels as a length-delimited UTF-8 field. For field 1 the
    /// key byte is 0x0A, so userId "ab" encodes as 0A 02 61 62.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    private int _appId;
    /// <summary>
    /// TwosComplement is a plain varint int32. appId 300 becomes key 0x10 followed by AC 02, while
    /// any negative value takes ten bytes because it is sign-extended to 64 bits before encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"appId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int appId {
      get { return _appId; }
      set { _appId = value; }
    }

    /// <summary>
    /// Zero equals the DefaultValue, so a versionCode of 0 is omitted and cannot be told apart from
    /// a sender that never set it; the receiver sees 0 in both cases.
    /// </summary>
    private int _versionCode;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"versionCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int versionCode {
      get { return _versionCode; }
      set { _versionCode = value; }
    }

    /// <summary>
    /// The initializer and the DefaultValue both name LoginType.XoLogin and must stay equal. The
    /// serializer skips a value equal to the attribute, and a reader that gets no field 4 keeps the
    /// initializer, so if the two differed, a sent XoLogin would arrive as the initializer's value.
    /// </summary>
    private LoginType _loginType = LoginType.XoLogin;
    /// <summary>
    /// Field 4 with varint wire type gives key byte 0x20, that is (4 &lt;&lt; 3) | 0, followed by
    /// the enum's integer value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"loginType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(LoginType.XoLogin)]
    public LoginType loginType {
      get { return _loginType; }
      set { _loginType = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// As declared, an instance exposes nothing through properties; any fields that arrive are kept
  /// only in extensionObject and can be read only through the IExtensible extension API.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CErrorMsg")] [global::System.Serializable]
  public class S2CErrorMsg : global::ProtoBuf.IExtensible {
    public S2CErrorMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Both fields are bare ints with no range limits here, so any rule about which characterId or
  /// currencyType values are allowed has to be applied where the message is built or handled.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SUpdateCharacter")] [global::System.Serializable]
  public class C2SUpdateCharacter : global::ProtoBuf.IExtensible {
    public C2SUpdateCharacter() {}

    private int _characterId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"characterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int characterId {
      get { return _characterId; }
      set { _characterId = value; }
    }

    /// <summary>
    /// Kept as int rather than an enum, so any integer passes through unchanged; 0 is the default
    /// and is not written.
    /// </summary>
    private int _currencyType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"currencyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int currencyType {
      get { return _currencyType; }
      set { _currencyType = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// When success is false and characterId is 0, both fields equal their defaults and the reply
  /// encodes to zero bytes, the same bytes as an instance nobody filled in.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CUpdateCharacter_Ret")] [global::System.Serializable]
  public class S2CUpdateCharacter_Ret : global::ProtoBuf.IExtensible {
    public S2CUpdateCharacter_Ret() {}

    private bool _success;
    /// <summary>
    /// A bool with DataFormat.Default is a one-byte varint: true under key 0x08 encodes as 08 01,
    /// and false is never written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"success", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool success {
      get { return _success; }
      set { _success = value; }
    }

    private int _characterId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"characterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int characterId {
      get { return _characterId; }
      set { _characterId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Names its target by an index field, where C2SUseCharacter uses characterId. Nothing here
  /// checks index against any list, and 0 is omitted on the wire but still reads back as 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SChangeUsingCharacter")] [global::System.Serializable]
  public class C2SChangeUsingCharacter : global::ProtoBuf.IExtensible {
    public C2SChangeUsingCharacter() {}

    private int _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int index {
      get { return _index; }
      set { _index = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has the same shape as C2SChangeUsingCharacter, one int at field 1, so characterId 3 and index
  /// 3 both encode as 08 03; only the message type chosen by the sender tells them apart, never the
  /// bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SUseCharacter")] [global::System.Serializable]
  public class C2SUseCharacter : global::ProtoBuf.IExtensible {
    public C2SUseCharacter() {}

    private int _characterId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"characterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int characterId {
      get { return _characterId; }
      set { _characterId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// C2SCheckReward and S2CCheckReward each hold one int at field 1, so sceneId 5 and gold 5
  /// produce the same bytes 08 05; matching a reply to its request depends on framing outside these
  /// classes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SCheckReward")] [global::System.Serializable]
  public class C2SCheckReward : global::ProtoBuf.IExtensible {
    public C2SCheckReward() {}

    private int _sceneId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int sceneId {
      get { return _sceneId; }
      set { _sceneId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"S2CCheckReward")] [global::System.Serializable]
  public class S2CCheckReward : global::ProtoBuf.IExtensible {
    public S2CCheckReward() {}

    /// <summary>
    /// gold is signed, so a negative amount is accepted here and encodes in ten bytes.
    /// </summary>
    private int _gold;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int gold {
      get { return _gold; }
      set { _gold = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Nested inside a list as a length-delimited message, so even an item with id 0 and count 0
  /// takes two bytes in S2COpenBox (0A 00) and still appears as an element when read back.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PbItem")] [global::System.Serializable]
  public class PbItem : global::ProtoBuf.IExtensible {
    public PbItem() {}

    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int id {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// count is signed and unchecked; at 0 it is left out of the item's bytes, and the nested item
    /// becomes shorter.
    /// </summary>
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"C2SOpenBox")] [global::System.Serializable]
  public class C2SOpenBox : global::ProtoBuf.IExtensible {
    public C2SOpenBox() {}

    /// <summary>
    /// index is a plain int; nothing here ties it to PBUserBox.boxIds or openIndex, so any bounds
    /// check belongs to the code that handles the request.
    /// </summary>
    private int _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int index {
      get { return _index; }
      set { _index = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"S2COpenBox")] [global::System.Serializable]
  public class S2COpenBox : global::ProtoBuf.IExtensible {
    public S2COpenBox() {}

    /// <summary>
    /// Created once and exposed without a setter. protobuf-net fills it by adding to the existing
    /// list, so callers use Add instead of assigning, and merging data into an instance that
    /// already holds items appends to them rather than replacing them.
    /// </summary>
    private readonly scg::List<PbItem> _items = new scg::List<PbItem>();
    /// <summary>
    /// A repeated field has no default to compare against: an empty list writes nothing and reads
    /// back as an empty list, never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PbItem> items {
      get { return _items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"PBUserBox")] [global::System.Serializable]
  public class PBUserBox : global::ProtoBuf.IExtensible {
    public PBUserBox() {}

    /// <summary>
    /// IsPacked is not set, so each element is written with its own key: boxIds [5, 7] become 08 05
    /// 08 07, two bytes per small id instead of one shared length prefix.
    /// </summary>
    private readonly scg::List<int> _boxIds = new scg::List<int>();
    [global::ProtoBuf.ProtoMember(1, Name = @"boxIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<int> boxIds {
      get { return _boxIds; }
    }

    private int _openIndex;
    /// <summary>
    /// openIndex sits beside boxIds, but the class does not link the two, so an openIndex past the
    /// end of boxIds is stored and sent as is.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"openIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int openIndex {
      get { return _openIndex; }
      set { _openIndex = value; }
    }

    private int _lastOpenSecond;
    /// <summary>
    /// Held in an int32, so the largest value it can carry is 2147483647, and negative values are
    /// accepted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"lastOpenSecond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int lastOpenSecond {
      get { return _lastOpenSecond; }
      set { _lastOpenSecond = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"C2SDiamondBuy")] [global::System.Serializable]
  public class C2SDiamondBuy : global::ProtoBuf.IExtensible {
    public C2SDiamondBuy() {}

    /// <summary>
    /// A single chargeId per request; any check against PBUserChargeIds happens outside this type.
    /// </summary>
    private int _chargeId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"chargeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int chargeId {
      get { return _chargeId; }
      set { _chargeId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"PBUserChargeIds")] [global::System.Serializable]
  public class PBUserChargeIds : global::ProtoBuf.IExtensible {
    public PBUserChargeIds() {}

    /// <summary>
    /// Named id but holds many values. Order and duplicates are kept exactly as added, since
    /// List&lt;int&gt; neither sorts nor removes repeats, and each element is written under its own
    /// 0x08 key.
    /// </summary>
    private readonly scg::List<int> _id = new scg::List<int>();
    [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<int> id {
      get { return _id; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"C2SVoucher")] [global::System.Serializable]
  public class C2SVoucher : global::ProtoBuf.IExtensible {
    public C2SVoucher() {}

    /// <summary>
    /// The id is a string, so leading zeros and letters survive that an int field would lose; an
    /// empty id is omitted and reads back as "".
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"S2CVoucher")] [global::System.Serializable]
  public class S2CVoucher : global::ProtoBuf.IExtensible {
    public S2CVoucher() {}

    /// <summary>
    /// result, descId and items are independent, and nothing here enforces a combination: a reply
    /// may carry items with result false, or the reverse.
    /// </summary>
    private bool _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool result {
      get { return _result; }
      set { _result = value; }
    }

    private int _descId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"descId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int descId {
      get { return _descId; }
      set { _descId = value; }
    }

    /// <summary>
    /// items is field 3, so each nested PbItem starts with key byte 0x1A, where S2COpenBox uses
    /// 0x0A.
    /// </summary>
    private readonly scg::List<PbItem> _items = new scg::List<PbItem>();
    [global::ProtoBuf.ProtoMember(3, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PbItem> items {
      get { return _items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"C2SOpenActiveBox")] [global::System.Serializable]
  public class C2SOpenActiveBox : global::ProtoBuf.IExtensible {
    public C2SOpenActiveBox() {}

    /// <summary>
    /// A single boxId per request, compared with the list of the same name in S2COpenActiveBox.
    /// </summary>
    private int _boxId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"boxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int boxId {
      get { return _boxId; }
      set { _boxId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"S2COpenActiveBox")] [global::System.Serializable]
  public class S2COpenActiveBox : global::ProtoBuf.IExtensible {
    public S2COpenActiveBox() {}

    /// <summary>
    /// Repeated here, unlike the request's scalar: a list holding one 0 writes 08 00, while the
    /// request's boxId of 0 writes nothing.
    /// </summary>
    private readonly scg::List<int> _boxId = new scg::List<int>();
    [global::ProtoBuf.ProtoMember(1, Name = @"boxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<int> boxId {
      get { return _boxId; }
    }

    private readonly scg::List<PbItem> _items = new scg::List<PbItem>();
    /// <summary>
    /// Field 2, so each nested PbItem here starts with key byte 0x12.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PbItem> items {
      get { return _items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"C2SAdvertisementEnd")] [global::System.Serializable]
  public class C2SAdvertisementEnd : global::ProtoBuf.IExtensible {
    public C2SAdvertisementEnd() {}

    private int _type;
    /// <summary>
    /// type is an unrestricted int; 0 is omitted on the wire and cannot be told apart from an unset
    /// value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"S2CAdvertisementCount")] [global::System.Serializable]
  public class S2CAdvertisementCount : global::ProtoBuf.IExtensible {
    public S2CAdvertisementCount() {}

    /// <summary>
    /// count and partCount are independent counters; the class does not require partCount to stay
    /// at or below count.
    /// </summary>
    private int _count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }

    private int _partCount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"partCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int partCount {
      get { return _partCount; }
      set { _partCount = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"PBAllowPlayAdvertisement")] [global::System.Serializable]
  public class PBAllowPlayAdvertisement : global::ProtoBuf.IExtensible {
    public PBAllowPlayAdvertisement() {}

    /// <summary>
    /// A list of ints under field 1, written unpacked one key per element; duplicates are kept as
    /// added.
    /// </summary>
    private readonly scg::List<int> _id = new scg::List<int>();
    [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<int> id {
      get { return _id; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"C2SFeedBack")] [global::System.Serializable]
  public class C2SFeedBack : global::ProtoBuf.IExtensible {
    public C2SFeedBack() {}

    /// <summary>
    /// Four optional fields; adviceType is an int with no range check, and the three strings are
    /// free text.
    /// </summary>
    private int _adviceType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"adviceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int adviceType {
      get { return _adviceType; }
      set { _adviceType = value; }
    }

    /// <summary>
    /// No length limit applies here: the string's UTF-8 length goes out as a varint prefix, so 200
    /// bytes of advice need the two-byte prefix C8 01 and 100 bytes need one byte, 64.
    /// </summary>
    private string _advice = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"advice", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string advice {
      get { return _advice; }
      set { _advice = value; }
    }

    private string _contactWay = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"contactWay", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string contactWay {
      get { return _contactWay; }
      set { _contactWay = value; }
    }

    /// <summary>
    /// A string version field, separate from C2SLogin's int versionCode; the two are not converted
    /// into each other here.
    /// </summary>
    private string _version = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string version {
      get { return _version; }
      set { _version = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"C2STeach")] [global::System.Serializable]
  public class C2STeach : global::ProtoBuf.IExtensible {
    public C2STeach() {}

    /// <summary>
    /// step is an int with no ordering rule here; sending the same step twice produces two
    /// identical messages.
    /// </summary>
    private int _step;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int step {
      get { return _step; }
      set { _step = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"S2CGuide")] [global::System.Serializable]
  public class S2CGuide : global::ProtoBuf.IExtensible {
    public S2CGuide() {}

    /// <summary>
    /// Has no declared fields, so it always encodes to zero bytes unless the extension object holds
    /// data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"C2SBindFacebook")] [global::System.Serializable]
  public class C2SBindFacebook : global::ProtoBuf.IExtensible {
    public C2SBindFacebook() {}

    private string _faceBookId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"faceBookId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string faceBookId {
      get { return _faceBookId; }
      set { _faceBookId = value; }
    }

    /// <summary>
    /// One string field, not a repeated one, so several friend ids must travel inside a single
    /// string; field 2 gives key byte 0x12.
    /// </summary>
    private string _friendIds = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"friendIds", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string friendIds {
      get { return _friendIds; }
      set { _friendIds = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"C2SInviteFacebook")] [global::System.Serializable]
  public class C2SInviteFacebook : global::ProtoBuf.IExtensible {
    public C2SInviteFacebook() {}

    /// <summary>
    /// Same first field as C2SBindFacebook, so a faceBookId alone encodes to identical bytes in
    /// both types.
    /// </summary>
    private string _faceBookId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"faceBookId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string faceBookId {
      get { return _faceBookId; }
      set { _faceBookId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"S2CFaceBookShare")] [global::System.Serializable]
  public class S2CFaceBookShare : global::ProtoBuf.IExtensible {
    public S2CFaceBookShare() {}

    /// <summary>
    /// count is a signed int that defaults to 0 and is then left off the wire.
    /// </summary>
    private int _count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#pragma warning restore CS1591, CS0612
#endregion
