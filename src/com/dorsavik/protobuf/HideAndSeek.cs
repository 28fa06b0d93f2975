/*
 * Declares plain data classes that protobuf-net maps to and from protocol buffer messages, one
 * class per message, with no behavior beyond getting and setting properties. Messages nest:
 * PBPosition is embedded in PBAi, PBRole, PBBuffPosition and C2SBombStartAction; PBHideUser
 * combines PBUserInfo, PBRole and PBAi and is repeated inside S2CWatchRoom and S2CRoleAllot;
 * S2CBuffPosition repeats PBBuffPosition. Instances share no state and need no call order. The
 * numbers in the ProtoMember attributes are the contract with the other side of the connection, so
 * they must stay unique within a class and unchanged. Each class also keeps fields it does not
 * recognise in a private extension slot, so they can be written back out.
 */
#pragma warning disable CS1591, CS0612
#region Designer generated code

using scg = global::System.Collections.Generic;
namespace com.dorsavik.protobuf {
  /// <summary>
  /// Profile data for one user: two strings, five integers and one flag, numbered 1 to 8. No field
  /// is required, so an instance with every value at its default serializes to zero bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PBUserInfo")] [global::System.Serializable]
  public class PBUserInfo : global::ProtoBuf.IExtensible {
    public PBUserInfo() {}

    /// <summary>
    /// Starts as the empty string, which also matches the DefaultValue below, so protobuf-net
    /// writes nothing for "" and a message without field 1 leaves this as "". A receiver therefore
    /// cannot tell an empty id from one that was never sent.
    /// </summary>
    private string _userId = "";
    /// <summary>
    /// Only the number 1 goes on the wire, never the name. A string field is length-delimited: "ab"
    /// becomes key byte 10 (1*8+2), length byte 2, then the two UTF-8 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    private string _nickName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nickName", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string nickName {
      get { return _nickName; }
      set { _nickName = value; }
    }

    /// <summary>
    /// TwosComplement writes an int as a plain varint. Level 5 becomes key byte 24 (3*8+0) and
    /// value byte 5. Zero equals the default and is skipped. A negative value is sign-extended to
    /// 64 bits and takes ten bytes.
    /// </summary>
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }

    private int _colorId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"colorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int colorId {
      get { return _colorId; }
      set { _colorId = value; }
    }

    private int _titleId;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int titleId {
      get { return _titleId; }
      set { _titleId = value; }
    }

    private int _barrageId;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"barrageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int barrageId {
      get { return _barrageId; }
      set { _barrageId = value; }
    }

    private int _trackId;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"trackId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int trackId {
      get { return _trackId; }
      set { _trackId = value; }
    }

    /// <summary>
    /// False equals the default and is not written; true is written as varint 1 under field 8.
    /// </summary>
    private bool _shieldAdvertisement;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"shieldAdvertisement", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool shieldAdvertisement {
      get { return _shieldAdvertisement; }
      set { _shieldAdvertisement = value; }
    }

    /// <summary>
    /// Stays null until protobuf-net asks for it with createIfMissing set. It then holds any fields
    /// whose numbers this class does not declare, so a newer sender's extra fields are not lost
    /// when this object is written again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Delegates to protobuf-net's helper, which passes the backing field by ref so it can create
    /// and store the extension object on first use. Called with false on a class that has no
    /// unknown data, it returns null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Nine integer fields numbered 1 to 9, followed by a string at number 10. Each integer that is
  /// zero is skipped, so an instance whose only non-default value is p4 = 7 serializes to two
  /// bytes: key 32 (4*8+0) and 7.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PBPosition")] [global::System.Serializable]
  public class PBPosition : global::ProtoBuf.IExtensible {
    public PBPosition() {}

    /// <summary>
    /// p1 through p9 share one pattern: a varint int with a default of zero. A field absent from
    /// the input keeps the zero the field starts with.
    /// </summary>
    private int _p1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"p1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int p1 {
      get { return _p1; }
      set { _p1 = value; }
    }

    private int _p2;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"p2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int p2 {
      get { return _p2; }
      set { _p2 = value; }
    }

    private int _p3;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"p3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int p3 {
      get { return _p3; }
      set { _p3 = value; }
    }

    private int _p4;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"p4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int p4 {
      get { return _p4; }
      set { _p4 = value; }
    }

    private int _p5;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"p5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int p5 {
      get { return _p5; }
      set { _p5 = value; }
    }

    private int _p6;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"p6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int p6 {
      get { return _p6; }
      set { _p6 = value; }
    }

    private int _p7;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"p7", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int p7 {
      get { return _p7; }
      set { _p7 = value; }
    }

    private int _p8;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"p8", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int p8 {
      get { return _p8; }
      set { _p8 = value; }
    }

    private int _p9;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"p9", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int p9 {
      get { return _p9; }
      set { _p9 = value; }
    }

    /// <summary>
    /// userId takes number 10, directly after the nine integers. A new field added to this class
    /// needs an unused number, 11 or higher.
    /// </summary>
    private string _userId = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    /// <summary>
    /// Same extension slot as the other classes; it is per instance and never shared.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds an integer type and level, a nested PBPosition and an owner id string. Nothing here
  /// checks that ownerId refers to any user listed elsewhere.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PBAi")] [global::System.Serializable]
  public class PBAi : global::ProtoBuf.IExtensible {
    public PBAi() {}

    private int _aiType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"aiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int aiType {
      get { return _aiType; }
      set { _aiType = value; }
    }

    /// <summary>
    /// A nested message is written length-delimited under key 18 (2*8+2). A null reference is
    /// skipped. Reading a message without field 2 leaves this null, so callers must check before
    /// reading its members.
    /// </summary>
    private PBPosition _position;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBPosition position {
      get { return _position; }
      set { _position = value; }
    }

    /// <summary>
    /// Empty by default and omitted when empty, like the other string fields.
    /// </summary>
    private string _ownerId = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ownerId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string ownerId {
      get { return _ownerId; }
      set { _ownerId = value; }
    }

    /// <summary>
    /// Unrelated to PBUserInfo.level; the two are separate fields in separate messages.
    /// </summary>
    private int _aiLevel;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"aiLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int aiLevel {
      get { return _aiLevel; }
      set { _aiLevel = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Role data: an integer type, hp, a cosPlayId and a nested position. As in PBAi, position is
  /// null unless it was set or received.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PBRole")] [global::System.Serializable]
  public class PBRole : global::ProtoBuf.IExtensible {
    public PBRole() {}

    private int _roleType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int roleType {
      get { return _roleType; }
      set { _roleType = value; }
    }

    /// <summary>
    /// Zero hp is not written, so a receiver sees the field as absent and keeps its own zero.
    /// </summary>
    private int _hp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int hp {
      get { return _hp; }
      set { _hp = value; }
    }

    private int _cosPlayId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"cosPlayId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int cosPlayId {
      get { return _cosPlayId; }
      set { _cosPlayId = value; }
    }

    /// <summary>
    /// Holds a reference, not a copy, so one PBPosition set on several messages is shared and a
    /// change through one is seen by the others.
    /// </summary>
    private PBPosition _position;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBPosition position {
      get { return _position; }
      set { _position = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Aggregates a user's state: an id, three optional nested messages, counters and flags.
  /// userInfo, role and ai are each null unless present, and any subset may arrive.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PBHideUser")] [global::System.Serializable]
  public class PBHideUser : global::ProtoBuf.IExtensible {
    public PBHideUser() {}

    /// <summary>
    /// Separate from userInfo.userId; nothing in this class ties the two together or keeps them
    /// equal.
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// Serialized in full as a nested message when non-null; null means field 2 is not written at
    /// all.
    /// </summary>
    private PBUserInfo _userInfo;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"userInfo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBUserInfo userInfo {
      get { return _userInfo; }
      set { _userInfo = value; }
    }

    private PBRole _role;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"role", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBRole role {
      get { return _role; }
      set { _role = value; }
    }

    /// <summary>
    /// Same handling as role: null is skipped on write and stays null on read if field 4 is absent.
    /// </summary>
    private PBAi _ai;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"ai", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBAi ai {
      get { return _ai; }
      set { _ai = value; }
    }

    /// <summary>
    /// killNum and killNumTotal, and second and secondTotal, are independent fields; no code here
    /// derives a total from the other value.
    /// </summary>
    private int _killNum;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int killNum {
      get { return _killNum; }
      set { _killNum = value; }
    }

    private int _second;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"second", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int second {
      get { return _second; }
      set { _second = value; }
    }

    /// <summary>
    /// False is omitted; only true is sent, as varint 1 under field 7.
    /// </summary>
    private bool _isDeath;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"isDeath", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isDeath {
      get { return _isDeath; }
      set { _isDeath = value; }
    }

    private int _killNumTotal;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"killNumTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int killNumTotal {
      get { return _killNumTotal; }
      set { _killNumTotal = value; }
    }

    private int _secondTotal;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"secondTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int secondTotal {
      get { return _secondTotal; }
      set { _secondTotal = value; }
    }

    /// <summary>
    /// The enum goes on the wire as its integer value under varint encoding. A value equal to
    /// UserState.NONE is skipped because of the DefaultValue attribute. When field 10 is absent on
    /// read, the field keeps default(UserState).
    /// </summary>
    private UserState _userState;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"userState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(UserState.NONE)]
    public UserState userState {
      get { return _userState; }
      set { _userState = value; }
    }

    /// <summary>
    /// Omitted when false, like isDeath.
    /// </summary>
    private bool _invisible;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"invisible", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool invisible {
      get { return _invisible; }
      set { _invisible = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A list of PBHideUser entries plus one integer.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CWatchRoom")] [global::System.Serializable]
  public class S2CWatchRoom : global::ProtoBuf.IExtensible {
    public S2CWatchRoom() {}

    /// <summary>
    /// Readonly with no setter, so callers fill it with Add and cannot replace it. Each element
    /// goes out as its own field-1 entry. An empty list writes nothing, and every entry read from
    /// the input is appended in order.
    /// </summary>
    private readonly scg::List<PBHideUser> _users = new scg::List<PBHideUser>();
    /// <summary>
    /// Repeated fields carry no IsRequired or DefaultValue: zero elements is already the empty
    /// state.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"users", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PBHideUser> users {
      get { return _users; }
    }

    private int _second;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"second", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int second {
      get { return _second; }
      set { _second = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a single integer under field 1. When the value is zero the whole message serializes to
  /// zero bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CWaitUser")] [global::System.Serializable]
  public class S2CWaitUser : global::ProtoBuf.IExtensible {
    public S2CWaitUser() {}

    private int _second;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"second", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int second {
      get { return _second; }
      set { _second = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same user list and second as S2CWatchRoom, plus two counts at fields 3 and 4.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CRoleAllot")] [global::System.Serializable]
  public class S2CRoleAllot : global::ProtoBuf.IExtensible {
    public S2CRoleAllot() {}

    private readonly scg::List<PBHideUser> _users = new scg::List<PBHideUser>();
    [global::ProtoBuf.ProtoMember(1, Name = @"users", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PBHideUser> users {
      get { return _users; }
    }

    private int _second;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"second", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int second {
      get { return _second; }
      set { _second = value; }
    }

    /// <summary>
    /// hiderNum and seekerNum are sent as given; nothing checks them against the number or roles of
    /// entries in users.
    /// </summary>
    private int _hiderNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"hiderNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int hiderNum {
      get { return _hiderNum; }
      set { _hiderNum = value; }
    }

    private int _seekerNum;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"seekerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int seekerNum {
      get { return _seekerNum; }
      set { _seekerNum = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A nested position, an integer buffId and a string id, numbered 1 to 3.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PBBuffPosition")] [global::System.Serializable]
  public class PBBuffPosition : global::ProtoBuf.IExtensible {
    public PBBuffPosition() {}

    private PBPosition _position;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBPosition position {
      get { return _position; }
      set { _position = value; }
    }

    /// <summary>
    /// An int here, while C2SPickBuff.buffId is a string. The two are different fields in different
    /// messages, and no conversion between them exists in these classes.
    /// </summary>
    private int _buffId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"buffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int buffId {
      get { return _buffId; }
      set { _buffId = value; }
    }

    private string _id = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a repeated list of PBBuffPosition; it has no other fields.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CBuffPosition")] [global::System.Serializable]
  public class S2CBuffPosition : global::ProtoBuf.IExtensible {
    public S2CBuffPosition() {}

    /// <summary>
    /// Filled by Add and appended to on read, as in S2CWatchRoom.users. Entries may carry a null
    /// position.
    /// </summary>
    private readonly scg::List<PBBuffPosition> _buffs = new scg::List<PBBuffPosition>();
    [global::ProtoBuf.ProtoMember(1, Name = @"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PBBuffPosition> buffs {
      get { return _buffs; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two id strings followed by three integers.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SHitAction")] [global::System.Serializable]
  public class C2SHitAction : global::ProtoBuf.IExtensible {
    public C2SHitAction() {}

    private string _beAttackerId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"beAttackerId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string beAttackerId {
      get { return _beAttackerId; }
      set { _beAttackerId = value; }
    }

    private string _attackerId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"attackerId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string attackerId {
      get { return _attackerId; }
      set { _attackerId = value; }
    }

    /// <summary>
    /// p1 to p3 here use numbers 3 to 5, unlike PBPosition, where p1 is number 1. The messages are
    /// distinct, so values with the same name are never read across them.
    /// </summary>
    private int _p1;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"p1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int p1 {
      get { return _p1; }
      set { _p1 = value; }
    }

    private int _p2;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"p2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int p2 {
      get { return _p2; }
      set { _p2 = value; }
    }

    private int _p3;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"p3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int p3 {
      get { return _p3; }
      set { _p3 = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A userId and four integers. Any integer left at zero is omitted, so a receiver that updates
  /// only from non-zero fields would never apply a real change to zero.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CUserChange")] [global::System.Serializable]
  public class S2CUserChange : global::ProtoBuf.IExtensible {
    public S2CUserChange() {}

    private string _userId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    private int _hp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int hp {
      get { return _hp; }
      set { _hp = value; }
    }

    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }

    private int _exp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int exp {
      get { return _exp; }
      set { _exp = value; }
    }

    /// <summary>
    /// Varint like the other ints; a negative gold value would cost ten bytes.
    /// </summary>
    private int _gold;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int gold {
      get { return _gold; }
      set { _gold = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two strings under numbers 1 and 2. Both default to "" and are omitted when empty.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SPickBuff")] [global::System.Serializable]
  public class C2SPickBuff : global::ProtoBuf.IExtensible {
    public C2SPickBuff() {}

    private string _userId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    /// <summary>
    /// A string field. A value read from PBBuffPosition.buffId (an int) would have to be converted
    /// by the caller before it is stored here.
    /// </summary>
    private string _buffId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"buffId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string buffId {
      get { return _buffId; }
      set { _buffId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two id strings and five integers, numbered 1 to 7. The counts are sent as set; nothing here
  /// relates hiderNum, seekerNum, killNum or continueKill to each other.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CUserDeath")] [global::System.Serializable]
  public class S2CUserDeath : global::ProtoBuf.IExtensible {
    public S2CUserDeath() {}

    private string _hiderId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"hiderId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string hiderId {
      get { return _hiderId; }
      set { _hiderId = value; }
    }

    private string _seekerId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"seekerId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string seekerId {
      get { return _seekerId; }
      set { _seekerId = value; }
    }

    private int _hiderNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"hiderNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int hiderNum {
      get { return _hiderNum; }
      set { _hiderNum = value; }
    }

    private int _killNum;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int killNum {
      get { return _killNum; }
      set { _killNum = value; }
    }

    /// <summary>
    /// Independent of the second fields in the other messages; each message carries its own copy.
    /// </summary>
    private int _second;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"second", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int second {
      get { return _second; }
      set { _second = value; }
    }

    private int _continueKill;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"continueKill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int continueKill {
      get { return _continueKill; }
      set { _continueKill = value; }
    }

    private int _seekerNum;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"seekerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int seekerNum {
      get { return _seekerNum; }
      set { _seekerNum = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A userId and a nested PBPosition. position is null unless set, and a null position is not
  /// written.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SBombStartAction")] [global::System.Serializable]
  public class C2SBombStartAction : global::ProtoBuf.IExtensible {
    public C2SBombStartAction() {}

    private string _userId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    private PBPosition _position;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBPosition position {
      get { return _position; }
      set { _position = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two strings: an attacker id and beAttackerIds.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SBombAction")] [global::System.Serializable]
  public class C2SBombAction : global::ProtoBuf.IExtensible {
    public C2SBombAction() {}

    private string _attackerId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"attackerId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string attackerId {
      get { return _attackerId; }
      set { _attackerId = value; }
    }

    /// <summary>
    /// A single string field, not a repeated one. Whatever it carries is one length-delimited value
    /// on the wire, and any splitting into several ids is up to code outside these classes.
    /// </summary>
    private string _beAttackerIds = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"beAttackerIds", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string beAttackerIds {
      get { return _beAttackerIds; }
      set { _beAttackerIds = value; }
    }

    /// <summary>
    /// Per-instance extension slot, created on demand, as in every class above.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#pragma warning restore CS1591, CS0612
#endregion
