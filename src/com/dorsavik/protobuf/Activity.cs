#pragma warning disable CS1591, CS0612
#region Designer generated code

using scg = global::System.Collections.Generic;
namespace com.dorsavik.protobuf {
  /// <summary>
  /// One leaderboard row. S2CLeaderboard uses it for both of its lists and for its two single
  /// entries.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PBLeaderboardInfo")] [global::System.Serializable]
  public class PBLeaderboardInfo : global::ProtoBuf.IExtensible {
    public PBLeaderboardInfo() {}

    private int _characterId;
    /// <summary>
    /// TwosComplement writes a plain varint, so a negative value costs ten bytes on the wire. Zero
    /// matches the default and is not written, so an absent field and a zero read back the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"characterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int characterId {
      get { return _characterId; }
      set { _characterId = value; }
    }

    private string _userId = "";
    /// <summary>
    /// Starts as "" rather than null. An empty string equals the default and is skipped on write,
    /// so a reader sees "" whether the field was sent empty or not sent at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }

    private string _nickName = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nickName", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string nickName {
      get { return _nickName; }
      set { _nickName = value; }
    }

    private int _nameColor;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"nameColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int nameColor {
      get { return _nameColor; }
      set { _nameColor = value; }
    }

    /// <summary>
    /// Same encoding as characterId. Scores of zero are never sent.
    /// </summary>
    private int _score;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int score {
      get { return _score; }
      set { _score = value; }
    }

    private int _rank;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int rank {
      get { return _rank; }
      set { _rank = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The leaderboard reply. It carries two row lists, the caller's own row for each board, and
  /// three plain integers.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CLeaderboard")] [global::System.Serializable]
  public class S2CLeaderboard : global::ProtoBuf.IExtensible {
    public S2CLeaderboard() {}

    /// <summary>
    /// Get-only and created with the object, so it is never null. The reader appends each incoming
    /// element with tag 1 to this list. Reading a second message into the same instance would add
    /// to the old rows rather than replace them.
    /// </summary>
    private readonly scg::List<PBLeaderboardInfo> _victoryLeaderboradInfos = new scg::List<PBLeaderboardInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = @"victoryLeaderboradInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PBLeaderboardInfo> victoryLeaderboradInfos {
      get { return _victoryLeaderboradInfos; }
    }

    private readonly scg::List<PBLeaderboardInfo> _killLeaderboradInfos = new scg::List<PBLeaderboardInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = @"killLeaderboradInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PBLeaderboardInfo> killLeaderboradInfos {
      get { return _killLeaderboradInfos; }
    }

    private PBLeaderboardInfo _userkillLeaderborad;
    /// <summary>
    /// The default is null, so nothing is written while it is unset. After a read it stays null
    /// when the sender omitted it, and callers must check for null before using its fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"userkillLeaderborad", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBLeaderboardInfo userkillLeaderborad {
      get { return _userkillLeaderborad; }
      set { _userkillLeaderborad = value; }
    }

    private PBLeaderboardInfo _userVictoryLeaderborad;
    /// <summary>
    /// Same rule as userkillLeaderborad: null when absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"userVictoryLeaderborad", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue((string)null)]
    public PBLeaderboardInfo userVictoryLeaderborad {
      get { return _userVictoryLeaderborad; }
      set { _userVictoryLeaderborad = value; }
    }

    /// <summary>
    /// Ints 5 to 7 use the same varint form, and each reads as 0 when not sent.
    /// </summary>
    private int _second;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"second", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int second {
      get { return _second; }
      set { _second = value; }
    }

    private int _lastVictoryRank;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"lastVictoryRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int lastVictoryRank {
      get { return _lastVictoryRank; }
      set { _lastVictoryRank = value; }
    }

    private int _lastKillRank;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"lastKillRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int lastKillRank {
      get { return _lastKillRank; }
      set { _lastKillRank = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with a single int under tag 1. A type of 0 is not written, so the message is then
  /// empty on the wire.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SReceiveLeaderboardReward")] [global::System.Serializable]
  public class C2SReceiveLeaderboardReward : global::ProtoBuf.IExtensible {
    public C2SReceiveLeaderboardReward() {}

    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply to the reward request: the granted items and a success flag.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CReceiveLeaderboardReward")] [global::System.Serializable]
  public class S2CReceiveLeaderboardReward : global::ProtoBuf.IExtensible {
    public S2CReceiveLeaderboardReward() {}

    /// <summary>
    /// Filled from repeated tag 1 in arrival order. It is empty, never null, when no items came.
    /// </summary>
    private readonly scg::List<PbItem> _items = new scg::List<PbItem>();
    [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<PbItem> items {
      get { return _items; }
    }

    /// <summary>
    /// False is the default and is not written. A failed reply and a reply with the flag missing
    /// read the same.
    /// </summary>
    private bool _result;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool result {
      get { return _result; }
      set { _result = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two ints under tags 1 and 2, each read as 0 when absent.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PBActiveTask")] [global::System.Serializable]
  public class PBActiveTask : global::ProtoBuf.IExtensible {
    public PBActiveTask() {}

    private int _progress;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int progress {
      get { return _progress; }
      set { _progress = value; }
    }

    private int _state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int state {
      get { return _state; }
      set { _state = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two independent int states, tags 1 and 2. Nothing here links their values.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PBUserActivity")] [global::System.Serializable]
  public class PBUserActivity : global::ProtoBuf.IExtensible {
    public PBUserActivity() {}

    private int _state;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int state {
      get { return _state; }
      set { _state = value; }
    }

    private int _state2;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"state2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int state2 {
      get { return _state2; }
      set { _state2 = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One activity entry of S2CActivityList: an id, a list of reward ids, one int value and two date
  /// strings.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"SimpleActivity")] [global::System.Serializable]
  public class SimpleActivity : global::ProtoBuf.IExtensible {
    public SimpleActivity() {}

    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// IsPacked is not set, so each element is written as its own tagged varint. The reader appends
    /// them in order.
    /// </summary>
    private readonly scg::List<int> _rewardIds = new scg::List<int>();
    [global::ProtoBuf.ProtoMember(2, Name = @"rewardIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<int> rewardIds {
      get { return _rewardIds; }
    }

    private int _activityValue;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"activityValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int activityValue {
      get { return _activityValue; }
      set { _activityValue = value; }
    }

    /// <summary>
    /// Kept as raw text. Nothing here parses or checks the format, and both dates read as "" when
    /// absent.
    /// </summary>
    private string _startDate = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"startDate", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string startDate {
      get { return _startDate; }
      set { _startDate = value; }
    }

    private string _endDate = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"endDate", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string endDate {
      get { return _endDate; }
      set { _endDate = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply holding every activity entry under repeated tag 1. It is empty, never null, when none
  /// came.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"S2CActivityList")] [global::System.Serializable]
  public class S2CActivityList : global::ProtoBuf.IExtensible {
    public S2CActivityList() {}

    /// <summary>
    /// Readonly field behind a get-only property. Callers add to or clear this one list and cannot
    /// swap it for another.
    /// </summary>
    private readonly scg::List<SimpleActivity> _activityList = new scg::List<SimpleActivity>();
    [global::ProtoBuf.ProtoMember(1, Name = @"activityList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<SimpleActivity> activityList {
      get { return _activityList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reward request naming an activity by its string id plus an int index. An index of 0 is not
  /// written, and the reader restores it as 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"C2SRewardActivity")] [global::System.Serializable]
  public class C2SRewardActivity : global::ProtoBuf.IExtensible {
    public C2SRewardActivity() {}

    private string _activityId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"activityId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string activityId {
      get { return _activityId; }
      set { _activityId = value; }
    }

    private int _index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int index {
      get { return _index; }
      set { _index = value; }
    }

    /// <summary>
    /// Starts null. Extensible.GetExtensionObject creates it only when createIfMissing is true,
    /// which is when unknown fields need storing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reached only through the IExtensible interface and does not
    /// appear among the class's public members.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#pragma warning restore CS1591, CS0612
#endregion
