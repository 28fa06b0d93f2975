/*
 * Defines protobuf-net message contracts for matching, ping, in-room positions and actions, buffs,
 * rescues, chat, and round-end results and rewards. Each class maps its properties to numbered
 * protobuf fields. Scalar fields are initialized to the same values as their DefaultValue, so
 * unset values are not written and decode back to those same values. Repeated fields are readonly
 * lists that decoding appends to. Nested message members, such as PBPosition, PBHideUser,
 * PBBuffPosition, PBUserInfo and S2CMapInfo, start as null and stay null when absent. Each class
 * holds an extension object, created on demand, that keeps undeclared tags so they are written
 * back out on re-encode.
 */
#pragma warning disable CS1591, CS0612
#region Designer generated code

using scg = global::System.Collections.Generic;
namespace com.dorsavik.protobuf {
  /// <summary>
  /// The three fields use tags 1 to 3. A level of 5 is written as the bytes 24, 5 (key (3 &lt;&lt;
  /// 3) | 0, then the varint). A level of 0 is skipped, and an empty userId or matchId adds
  /// nothing.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SStartMatching")] [global::System.Serializable]
  public class C2SStartMatching : global::ProtoBuf.IExtensible {
    public C2SStartMatching() {}

    private string _userId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    private string _matchId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"matchId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string matchId {
      get { return _matchId; }
      set { _matchId = value; }
    }

    /// <summary>
    /// As an int32 varint, values up to 127 take one byte and larger ones take more. Negative
    /// levels are sign-extended to ten bytes because TwosComplement is used rather than ZigZag.
    /// </summary>
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// result is the only field, and false is its default. A false result therefore encodes as an
  /// empty message, byte for byte the same as an instance whose result was never set.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CAddMatchingResult")] [global::System.Serializable]
  public class S2CAddMatchingResult : global::ProtoBuf.IExtensible {
    public S2CAddMatchingResult() {}

    private bool _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool result {
      get { return _result; }
      set { _result = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// This is the widest outgoing contract, with seven fields. The four bools (tags 4, 5 and 7, plus
  /// isAI) are written only when true, and ratioType is written only when nonzero. A message that
  /// sets only userId and roomId carries just those two strings.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SEnterReady")] [global::System.Serializable]
  public class C2SEnterReady : global::ProtoBuf.IExtensible {
    public C2SEnterReady() {}

    private string _userId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    /// <summary>
    /// mapIds has no IsPacked option, so each element is written with its own key byte 16 ((2
    /// &lt;&lt; 3) | 0) followed by its varint. The list [1, 2, 3] takes six bytes. The order of
    /// elements is kept on the wire.
    /// </summary>
    private readonly scg::List<int> _mapIds = new scg::List<int>();
    [global::ProtoBuf.ProtoMember(2, Name = @"mapIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<int> mapIds {
      get { return _mapIds; }
    }

    private string _roomId = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"roomId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string roomId {
      get { return _roomId; }
      set { _roomId = value; }
    }

    private bool _isAI;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"isAI", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isAI {
      get { return _isAI; }
      set { _isAI = value; }
    }

    private bool _isVoice;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"isVoice", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isVoice {
      get { return _isVoice; }
      set { _isVoice = value; }
    }

    private int _ratioType;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"ratioType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ratioType {
      get { return _ratioType; }
      set { _ratioType = value; }
    }

    private bool _isDefine;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"isDefine", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isDefine {
      get { return _isDefine; }
      set { _isDefine = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// mapId sits at tag 1 and the repeated hideObjs at tag 2. This type is also nested as tag 4 of
  /// S2CBreakReconnectionRoomData, so any change to its tags affects both uses.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CMapInfo")] [global::System.Serializable]
  public class S2CMapInfo : global::ProtoBuf.IExtensible {
    public S2CMapInfo() {}

    private int _mapId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int mapId {
      get { return _mapId; }
      set { _mapId = value; }
    }

    /// <summary>
    /// hideObjs is an unpacked repeated int, written one key and one varint per element. Because
    /// decoding appends, an instance reused across messages keeps the ids it already held unless
    /// the list is cleared.
    /// </summary>
    private readonly scg::List<int> _hideObjs = new scg::List<int>();
    [global::ProtoBuf.ProtoMember(2, Name = @"hideObjs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<int> hideObjs {
      get { return _hideObjs; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Both values are int32 varints at tags 1 and 2. Zero is left out, and a negative value costs
  /// ten bytes. Anything wider than int32 has to be narrowed by the caller before it is assigned.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SPing")] [global::System.Serializable]
  public class C2SPing : global::ProtoBuf.IExtensible {
    public C2SPing() {}

    private int _clientTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"clientTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int clientTime {
      get { return _clientTime; }
      set { _clientTime = value; }
    }

    private int _ping;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ping", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ping {
      get { return _ping; }
      set { _ping = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The string id sits at tag 1 and a nested PBPosition at tag 2. When position is null, tag 2 is
  /// not written and the receiver decodes null.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SPotionChange")] [global::System.Serializable]
  public class C2SPotionChange : global::ProtoBuf.IExtensible {
    public C2SPotionChange() {}

    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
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
  /// PBUserPos is the element type of S2CRoomUserPos.changeUserPos. It pairs a userId string (tag
  /// 1) with a nested PBPosition (tag 2), which stays null after decoding when it was not sent.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PBUserPos")] [global::System.Serializable]
  public class PBUserPos : global::ProtoBuf.IExtensible {
    public PBUserPos() {}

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
  /// changeUserPos is a repeated PBUserPos. Each entry is a separate length-delimited record with
  /// key 10 ((1 &lt;&lt; 3) | 2), and an empty list makes the whole message zero bytes long.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CRoomUserPos")] [global::System.Serializable]
  public class S2CRoomUserPos : global::ProtoBuf.IExtensible {
    public S2CRoomUserPos() {}

    private readonly scg::List<PBUserPos> _changeUserPos = new scg::List<PBUserPos>();
    [global::ProtoBuf.ProtoMember(1, Name = @"changeUserPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PBUserPos> changeUserPos {
      get { return _changeUserPos; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A type of 0 matches the default and is not sent. On the receiving side, type 0 and a missing
  /// type both decode to 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SUserAction")] [global::System.Serializable]
  public class C2SUserAction : global::ProtoBuf.IExtensible {
    public C2SUserAction() {}

    private string _userId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two strings at tags 1 and 2. Either one, if left as "", is not written and decodes back as "".
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CAiOwnerChange")] [global::System.Serializable]
  public class S2CAiOwnerChange : global::ProtoBuf.IExtensible {
    public S2CAiOwnerChange() {}

    private string _aiId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"aiId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string aiId {
      get { return _aiId; }
      set { _aiId = value; }
    }

    private string _newOwnerId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"newOwnerId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string newOwnerId {
      get { return _newOwnerId; }
      set { _newOwnerId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The counts at tags 2 and 3 are varints. A count of 0 is omitted and decodes as 0, so a
  /// receiver reading these fields always gets an int, never an absent marker.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CUserLeaveRoom")] [global::System.Serializable]
  public class S2CUserLeaveRoom : global::ProtoBuf.IExtensible {
    public S2CUserLeaveRoom() {}

    private string _userId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    private int _hiderNum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hiderNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int hiderNum {
      get { return _hiderNum; }
      set { _hiderNum = value; }
    }

    private int _seekerNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"seekerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int seekerNum {
      get { return _seekerNum; }
      set { _seekerNum = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Mixes scalar counts (tags 1, 4 and 5), a single seekerId string (tag 2) and a repeated string
  /// list (tag 3). Fields that hold defaults are left out independently of each other.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CBombAction")] [global::System.Serializable]
  public class S2CBombAction : global::ProtoBuf.IExtensible {
    public S2CBombAction() {}

    private int _continueKill;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"continueKill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int continueKill {
      get { return _continueKill; }
      set { _continueKill = value; }
    }

    private string _seekerId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"seekerId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string seekerId {
      get { return _seekerId; }
      set { _seekerId = value; }
    }

    /// <summary>
    /// Each string element is written under key 26 ((3 &lt;&lt; 3) | 2) with its own length. Unlike
    /// the scalar members, list elements are not compared with a default, so an empty string
    /// element is still written as key 26 followed by length 0.
    /// </summary>
    private readonly scg::List<string> _hiderId = new scg::List<string>();
    [global::ProtoBuf.ProtoMember(3, Name = @"hiderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<string> hiderId {
      get { return _hiderId; }
    }

    private int _hiderNum;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"hiderNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int hiderNum {
      get { return _hiderNum; }
      set { _hiderNum = value; }
    }

    private int _seekerNum;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"seekerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int seekerNum {
      get { return _seekerNum; }
      set { _seekerNum = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The class has a single int at tag 1, sharing its tag and type with field 1 of S2CBombAction.
  /// Bytes holding only that field decode the same way into either class.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CContinueKill")] [global::System.Serializable]
  public class S2CContinueKill : global::ProtoBuf.IExtensible {
    public S2CContinueKill() {}

    private int _continueKill;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"continueKill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int continueKill {
      get { return _continueKill; }
      set { _continueKill = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The class has one int member, glod, at tag 1. A value of 0 yields an empty message.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CFirstWinReward")] [global::System.Serializable]
  public class S2CFirstWinReward : global::ProtoBuf.IExtensible {
    public S2CFirstWinReward() {}

    private int _glod;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"glod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int glod {
      get { return _glod; }
      set { _glod = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// userId is at tag 1 and two int counts are at tags 2 and 3. A count of 0 is omitted and decodes
  /// as 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CUserPropChange")] [global::System.Serializable]
  public class S2CUserPropChange : global::ProtoBuf.IExtensible {
    public S2CUserPropChange() {}

    private string _userId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    private int _bombNum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"bombNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int bombNum {
      get { return _bombNum; }
      set { _bombNum = value; }
    }

    private int _trapNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"trapNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int trapNum {
      get { return _trapNum; }
      set { _trapNum = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// cosplayId is the only field. An id of 0 cannot be sent as a distinct value, because it matches
  /// the default and produces an empty message.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CHint")] [global::System.Serializable]
  public class S2CHint : global::ProtoBuf.IExtensible {
    public S2CHint() {}

    private int _cosplayId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cosplayId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int cosplayId {
      get { return _cosplayId; }
      set { _cosplayId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// isSeekWin defaults to false. A message where it is false serializes to zero bytes and is
  /// indistinguishable from an unset instance.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CTeamWin")] [global::System.Serializable]
  public class S2CTeamWin : global::ProtoBuf.IExtensible {
    public S2CTeamWin() {}

    private bool _isSeekWin;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"isSeekWin", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isSeekWin {
      get { return _isSeekWin; }
      set { _isSeekWin = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Here the nested PBPosition takes tag 1 and buffId takes tag 2, the reverse of the order in
  /// C2SPotionChange. Decoding goes by tag, so only the numbers matter, not the order of
  /// declaration.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SCastBuff")] [global::System.Serializable]
  public class C2SCastBuff : global::ProtoBuf.IExtensible {
    public C2SCastBuff() {}

    private PBPosition _position;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBPosition position {
      get { return _position; }
      set { _position = value; }
    }

    private int _buffId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"buffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int buffId {
      get { return _buffId; }
      set { _buffId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The class's only content is a nested PBBuffPosition. When it is null, the message is empty and
  /// the receiver decodes buffPosition as null.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CRefreshBuff")] [global::System.Serializable]
  public class S2CRefreshBuff : global::ProtoBuf.IExtensible {
    public S2CRefreshBuff() {}

    private PBBuffPosition _buffPosition;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"buffPosition", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBBuffPosition buffPosition {
      get { return _buffPosition; }
      set { _buffPosition = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// This class has no data members, so it encodes to zero bytes and only its type carries meaning.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CBuffDisappear")] [global::System.Serializable]
  public class S2CBuffDisappear : global::ProtoBuf.IExtensible {
    public S2CBuffDisappear() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// IceUser is the element type of S2CNextIceUserMsg.nextIceUsers. A lastSecond of 0 is omitted
  /// and a negative value costs ten bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"IceUser")] [global::System.Serializable]
  public class IceUser : global::ProtoBuf.IExtensible {
    public IceUser() {}

    private string _userId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    private int _lastSecond;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lastSecond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int lastSecond {
      get { return _lastSecond; }
      set { _lastSecond = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"S2CNextIceUserMsg")] [global::System.Serializable]
  public class S2CNextIceUserMsg : global::ProtoBuf.IExtensible {
    public S2CNextIceUserMsg() {}

    /// <summary>
    /// Each IceUser is written as a separate length-delimited record under key 10. Decoding appends
    /// entries in wire order.
    /// </summary>
    private readonly scg::List<IceUser> _nextIceUsers = new scg::List<IceUser>();
    [global::ProtoBuf.ProtoMember(1, Name = @"nextIceUsers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<IceUser> nextIceUsers {
      get { return _nextIceUsers; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Both ids are strings at tags 1 and 2, the same layout as the first two fields of
  /// S2CRescueUserMsg.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SRescueUser")] [global::System.Serializable]
  public class C2SRescueUser : global::ProtoBuf.IExtensible {
    public C2SRescueUser() {}

    private string _goodUserId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"goodUserId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string goodUserId {
      get { return _goodUserId; }
      set { _goodUserId = value; }
    }

    private string _deathUserId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"deathUserId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string deathUserId {
      get { return _deathUserId; }
      set { _deathUserId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Tags 1 and 2 match C2SRescueUser in number and type. Bytes encoded from a C2SRescueUser
  /// therefore decode into this class with hideNum left at 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CRescueUserMsg")] [global::System.Serializable]
  public class S2CRescueUserMsg : global::ProtoBuf.IExtensible {
    public S2CRescueUserMsg() {}

    private string _goodUserId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"goodUserId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string goodUserId {
      get { return _goodUserId; }
      set { _goodUserId = value; }
    }

    private string _deathUserId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"deathUserId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string deathUserId {
      get { return _deathUserId; }
      set { _deathUserId = value; }
    }

    private int _hideNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"hideNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int hideNum {
      get { return _hideNum; }
      set { _hideNum = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// bestUser is a nested PBHideUser at tag 1 and stays null when it is not sent. isSeekWin and
  /// killNum follow the usual rule of omitting defaults.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CIceGameEnd")] [global::System.Serializable]
  public class S2CIceGameEnd : global::ProtoBuf.IExtensible {
    public S2CIceGameEnd() {}

    private PBHideUser _bestUser;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bestUser", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBHideUser bestUser {
      get { return _bestUser; }
      set { _bestUser = value; }
    }

    private bool _isSeekWin;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isSeekWin", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isSeekWin {
      get { return _isSeekWin; }
      set { _isSeekWin = value; }
    }

    private int _killNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int killNum {
      get { return _killNum; }
      set { _killNum = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One int member at tag 1. A roleType of 0 makes an empty message.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CRewardUpperLimit")] [global::System.Serializable]
  public class S2CRewardUpperLimit : global::ProtoBuf.IExtensible {
    public S2CRewardUpperLimit() {}

    private int _roleType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int roleType {
      get { return _roleType; }
      set { _roleType = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// userId and roomId are strings at tags 1 and 2. If either is left as "", it is dropped from the
  /// output.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SBreakReconnection")] [global::System.Serializable]
  public class C2SBreakReconnection : global::ProtoBuf.IExtensible {
    public C2SBreakReconnection() {}

    private string _userId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    private string _roomId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roomId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string roomId {
      get { return _roomId; }
      set { _roomId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The largest contract here, with tags 1 to 10. Every key up to tag 15 fits in one byte; for
  /// example, tag 10 as a varint is key 80 ((10 &lt;&lt; 3) | 0). The three repeated and nested
  /// members (users, mapInfo, roomBuff) are length-delimited, while the rest are varints.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CBreakReconnectionRoomData")] [global::System.Serializable]
  public class S2CBreakReconnectionRoomData : global::ProtoBuf.IExtensible {
    public S2CBreakReconnectionRoomData() {}

    private bool _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool result {
      get { return _result; }
      set { _result = value; }
    }

    private bool _activeSend;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"activeSend", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool activeSend {
      get { return _activeSend; }
      set { _activeSend = value; }
    }

    /// <summary>
    /// users is a repeated PBHideUser written one record per element. Decoding into a reused
    /// instance appends to the existing players instead of replacing them.
    /// </summary>
    private readonly scg::List<PBHideUser> _users = new scg::List<PBHideUser>();
    [global::ProtoBuf.ProtoMember(3, Name = @"users", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PBHideUser> users {
      get { return _users; }
    }

    /// <summary>
    /// mapInfo nests a whole S2CMapInfo, including its own repeated hideObjs. It stays null after
    /// decoding if tag 4 is absent.
    /// </summary>
    private S2CMapInfo _mapInfo;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mapInfo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public S2CMapInfo mapInfo {
      get { return _mapInfo; }
      set { _mapInfo = value; }
    }

    private int _roomState;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"roomState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int roomState {
      get { return _roomState; }
      set { _roomState = value; }
    }

    private bool _explosion;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"explosion", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool explosion {
      get { return _explosion; }
      set { _explosion = value; }
    }

    /// <summary>
    /// roomBuff is an unpacked repeated PBBuffPosition at tag 7. An empty list contributes no
    /// bytes.
    /// </summary>
    private readonly scg::List<PBBuffPosition> _roomBuff = new scg::List<PBBuffPosition>();
    [global::ProtoBuf.ProtoMember(7, Name = @"roomBuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PBBuffPosition> roomBuff {
      get { return _roomBuff; }
    }

    private int _second;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"second", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int second {
      get { return _second; }
      set { _second = value; }
    }

    private int _hiderNum;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"hiderNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int hiderNum {
      get { return _hiderNum; }
      set { _hiderNum = value; }
    }

    private int _seekerNum;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"seekerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int seekerNum {
      get { return _seekerNum; }
      set { _seekerNum = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A nested PBHideUser (tag 1), the explosion flag (tag 2) and two counts (tags 3 and 4). The
  /// counts use the same tag numbers as in S2CUserLeaveRoom and S2CBombAction only by coincidence,
  /// because each class numbers its own fields.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CJoinHalfWay")] [global::System.Serializable]
  public class S2CJoinHalfWay : global::ProtoBuf.IExtensible {
    public S2CJoinHalfWay() {}

    private PBHideUser _user;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"user", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBHideUser user {
      get { return _user; }
      set { _user = value; }
    }

    private bool _explosion;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"explosion", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool explosion {
      get { return _explosion; }
      set { _explosion = value; }
    }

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
  /// The class's only content is a nested PBHideUser. When it is null, the message encodes as zero
  /// bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CInvisibleEnd")] [global::System.Serializable]
  public class S2CInvisibleEnd : global::ProtoBuf.IExtensible {
    public S2CInvisibleEnd() {}

    private PBHideUser _user;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"user", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBHideUser user {
      get { return _user; }
      set { _user = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"S2CChangeCosplay")] [global::System.Serializable]
  public class S2CChangeCosplay : global::ProtoBuf.IExtensible {
    public S2CChangeCosplay() {}

    private string _userId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    private int _cosplayId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cosplayId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int cosplayId {
      get { return _cosplayId; }
      set { _cosplayId = value; }
    }

    /// <summary>
    /// The property's name is capitalized, unlike the others, and its ProtoContract Name copies it.
    /// The wire still identifies the field only by tag 3, and true is written as key 24 followed by
    /// 1.
    /// </summary>
    private bool _SpecialEffectsFlag;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"SpecialEffectsFlag", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool SpecialEffectsFlag {
      get { return _SpecialEffectsFlag; }
      set { _SpecialEffectsFlag = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"S2CForcedChange")] [global::System.Serializable]
  public class S2CForcedChange : global::ProtoBuf.IExtensible {
    public S2CForcedChange() {}

    /// <summary>
    /// Here cosplayId is a repeated int, unlike the scalar cosplayId in S2CHint, S2CChangeCosplay
    /// and C2SConfirmChange. Each element is written with key 8 ((1 &lt;&lt; 3) | 0) followed by
    /// its varint.
    /// </summary>
    private readonly scg::List<int> _cosplayId = new scg::List<int>();
    [global::ProtoBuf.ProtoMember(1, Name = @"cosplayId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<int> cosplayId {
      get { return _cosplayId; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One int at tag 1, laid out like S2CHint, so the two classes read each other's bytes the same
  /// way.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SConfirmChange")] [global::System.Serializable]
  public class C2SConfirmChange : global::ProtoBuf.IExtensible {
    public C2SConfirmChange() {}

    private int _cosplayId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cosplayId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int cosplayId {
      get { return _cosplayId; }
      set { _cosplayId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// user is a repeated PBHideUser, and its order on the wire is kept on decode. An empty list
  /// gives an empty message.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CRanking")] [global::System.Serializable]
  public class S2CRanking : global::ProtoBuf.IExtensible {
    public S2CRanking() {}

    private readonly scg::List<PBHideUser> _user = new scg::List<PBHideUser>();
    [global::ProtoBuf.ProtoMember(1, Name = @"user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PBHideUser> user {
      get { return _user; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single string at tag 1. An empty chatContent is not written at all.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SChat")] [global::System.Serializable]
  public class C2SChat : global::ProtoBuf.IExtensible {
    public C2SChat() {}

    private string _chatContent = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"chatContent", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string chatContent {
      get { return _chatContent; }
      set { _chatContent = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// chatContent shares tag 1 and its type with C2SChat. The bytes of a C2SChat therefore decode
  /// here with the other five fields at their defaults: empty userName and userId, and zero
  /// nameColor, contentType and contentId.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CChat")] [global::System.Serializable]
  public class S2CChat : global::ProtoBuf.IExtensible {
    public S2CChat() {}

    private string _chatContent = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"chatContent", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string chatContent {
      get { return _chatContent; }
      set { _chatContent = value; }
    }

    private string _userName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"userName", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userName {
      get { return _userName; }
      set { _userName = value; }
    }

    private int _nameColor;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nameColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int nameColor {
      get { return _nameColor; }
      set { _nameColor = value; }
    }

    private string _userId = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    private int _contentType;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"contentType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int contentType {
      get { return _contentType; }
      set { _contentType = value; }
    }

    private int _contentId;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"contentId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int contentId {
      get { return _contentId; }
      set { _contentId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"S2CHiderDeathBalance")] [global::System.Serializable]
  public class S2CHiderDeathBalance : global::ProtoBuf.IExtensible {
    public S2CHiderDeathBalance() {}

    private int _second;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"second", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int second {
      get { return _second; }
      set { _second = value; }
    }

    private int _glod;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"glod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int glod {
      get { return _glod; }
      set { _glod = value; }
    }

    /// <summary>
    /// userInfo is a nested PBUserInfo at tag 3. It stays null when it is not sent, and an assigned
    /// but empty instance is still written as key 26 followed by length 0.
    /// </summary>
    private PBUserInfo _userInfo;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"userInfo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBUserInfo userInfo {
      get { return _userInfo; }
      set { _userInfo = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Both ints are at tags 1 and 2. When both are 0, the message has no content bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CSeekerDeathBalance")] [global::System.Serializable]
  public class S2CSeekerDeathBalance : global::ProtoBuf.IExtensible {
    public S2CSeekerDeathBalance() {}

    private int _killNum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int killNum {
      get { return _killNum; }
      set { _killNum = value; }
    }

    private int _glod;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"glod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int glod {
      get { return _glod; }
      set { _glod = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The two int32 varints at tags 1 and 2 are independent on the wire. Nothing in this class
  /// relates speedMax to speedMin.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CUserSpeed")] [global::System.Serializable]
  public class S2CUserSpeed : global::ProtoBuf.IExtensible {
    public S2CUserSpeed() {}

    private int _speedMax;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"speedMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int speedMax {
      get { return _speedMax; }
      set { _speedMax = value; }
    }

    private int _speedMin;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"speedMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int speedMin {
      get { return _speedMin; }
      set { _speedMin = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One int member at tag 1. A boxId of 0 gives an empty message.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CUserBoxShow")] [global::System.Serializable]
  public class S2CUserBoxShow : global::ProtoBuf.IExtensible {
    public S2CUserBoxShow() {}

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

}

#pragma warning restore CS1591, CS0612
#endregion
