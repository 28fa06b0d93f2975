/*
 * Defines protobuf-net message contracts: four requests that each carry one integer, and a set of
 * records for a player's currency, profile, statistics, owned items and progress. Each class maps
 * its properties to protobuf field tags through ProtoMember attributes, and protobuf-net reads and
 * writes them. The classes hold no logic beyond get and set. Several records nest others through
 * lists, for example PbUserStorage holds PBUserMapObject entries and PBUserTitle holds PBTitle
 * entries, so those lists are filled one element at a time as a message is read. Every class keeps
 * an extension slot so that fields with tags it does not declare survive a read followed by a
 * rewrite.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;


namespace com.dorsavik.protobuf
{
  
	/// <summary>
	/// Request message with a single integer field on tag 1; the tag number and the Name in
	/// ProtoContract form the wire contract that both peers must share.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2SUnlockTitle")]
	public class C2SUnlockTitle : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Backing value for tag 1; a fresh instance holds 0, the same value DefaultValue declares.
		/// </summary>
		private int _titleId;
  

		/// <summary>
		/// TwosComplement writes the int as a plain varint, so a negative id takes ten bytes on the
		/// wire. Because IsRequired is false and the default is 0, a value of 0 is not written, and
		/// a missing field reads back as 0, so a receiver cannot tell "sent as 0" from "not sent".
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int titleId
		{
			get { return _titleId; }
			set { _titleId = value; }
		}
		/// <summary>
		/// Holds fields read from the wire whose tags this class does not declare; protobuf-net
		/// creates it on demand through GetExtensionObject and writes its contents back out, so
		/// unknown fields pass through a read and rewrite unchanged.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so it is reachable only through an IExtensible
		/// reference; passing the field by ref lets the helper store a newly created extension
		/// object when createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
  
	/// <summary>
	/// Same one-field shape as C2SUnlockTitle, with its own contract name so the two messages stay
	/// distinct on the receiving side.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2SUnlockBarrage")]
	public class C2SUnlockBarrage : global::ProtoBuf.IExtensible
	{
		
		private int _barrageId;
  

		/// <summary>
		/// Zero is the default and is omitted on write, so an id of 0 and an absent field look the
		/// same to the reader.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"barrageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int barrageId
		{
			get { return _barrageId; }
			set { _barrageId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
  
	/// <summary>
	/// One-field request; its field layout is identical to C2SUseTrack, and only the contract name
	/// tells them apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2SUnlockTrack")]
	public class C2SUnlockTrack : global::ProtoBuf.IExtensible
	{
		
		private int _trackId;
  

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"trackId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int trackId
		{
			get { return _trackId; }
			set { _trackId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
  
	/// <summary>
	/// One-field request sharing trackId on tag 1 with C2SUnlockTrack; the two classes are
	/// independent, so changing one does not change the other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2SUseTrack")]
	public class C2SUseTrack : global::ProtoBuf.IExtensible
	{
		
		private int _trackId;
  

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"trackId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int trackId
		{
			get { return _trackId; }
			set { _trackId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
  
	/// <summary>
	/// Four integer balances on tags 1 to 4; renaming a property does not change the wire format,
	/// but changing a tag number breaks compatibility with any peer using the old number.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PbCurrency")]
	public class PbCurrency : global::ProtoBuf.IExtensible
	{
		
		private int _gold;
		
		/// <summary>
		/// The property and Name keep this capitalisation; the Name string is what protobuf-net
		/// reports for the field, so it should stay in step with the peer's definition.
		/// </summary>
		private int _SkinCoupon;
		
		private int _PartsCoupon;
		
		private int _diamond;
  

		/// <summary>
		/// Each balance is a signed varint with default 0, so a zero balance is not written and a
		/// missing balance reads as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"SkinCoupon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int SkinCoupon
		{
			get { return _SkinCoupon; }
			set { _SkinCoupon = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"PartsCoupon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int PartsCoupon
		{
			get { return _PartsCoupon; }
			set { _PartsCoupon = value; }
		}

		/// <summary>
		/// Tag 4 follows the three earlier balances; adding a new balance needs a fresh, unused tag
		/// number rather than reusing one of these.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
  
	/// <summary>
	/// Profile record mixing three integers and one flag on tags 1 to 4.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PbUserExtra")]
	public class PbUserExtra : global::ProtoBuf.IExtensible
	{
		
		private int _channelId;
		private int _versionCode;
		private int _nameColorId;
		
		/// <summary>
		/// Bool backing field; false is both the C# default and the declared DefaultValue.
		/// </summary>
		private bool _isBuySkinShare;
  

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"channelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int channelId
		{
			get { return _channelId; }
			set { _channelId = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"versionCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int versionCode
		{
			get { return _versionCode; }
			set { _versionCode = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"nameColorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int nameColorId
		{
			get { return _nameColorId; }
			set { _nameColorId = value; }
		}

		/// <summary>
		/// A bool is written as a varint 0 or 1; with default false and IsRequired false, only true
		/// is sent, and an absent field reads back as false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"isBuySkinShare", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
		public bool isBuySkinShare
		{
			get { return _isBuySkinShare; }
			set { _isBuySkinShare = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
  
	/// <summary>
	/// Two integers on tags 1 and 2; the class does not link levelId to exploit, so any rule
	/// between them comes from whoever fills the message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PbUserLevel")]
	public class PbUserLevel : global::ProtoBuf.IExtensible
	{
		
		private int _levelId;
		private int _exploit;
  

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"levelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int levelId
		{
			get { return _levelId; }
			set { _levelId = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"exploit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int exploit
		{
			get { return _exploit; }
			set { _exploit = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
  
	/// <summary>
	/// Counters plus one string on tags 1 to 7; tag 2 is the only string and so the only
	/// length-delimited field here.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PbUserStatistics")]
	public class PbUserStatistics : global::ProtoBuf.IExtensible
	{
		
		private int _feedBackCount;
		/// <summary>
		/// Starting at "" matches DefaultValue(""), so a new instance and a message that lacks tag
		/// 2 give the same value.
		/// </summary>
		private string _shareAddress = "";
		private int _guideStep;
		private int _mainAdvertisementCount;
		private int _partAdvertisementCount;
		private int _seekKillNum;
		private int _normalWinNum;
  

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"feedBackCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int feedBackCount
		{
			get { return _feedBackCount; }
			set { _feedBackCount = value; }
		}

		/// <summary>
		/// DataFormat.Default for a string means length-prefixed UTF-8; an empty string equals the
		/// default and is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"shareAddress", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
		public string shareAddress
		{
			get { return _shareAddress; }
			set { _shareAddress = value; }
		}

		/// <summary>
		/// Back to varint integers from tag 3 on; each counter is independent and none is bounded
		/// by the class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"guideStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int guideStep
		{
			get { return _guideStep; }
			set { _guideStep = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"mainAdvertisementCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int mainAdvertisementCount
		{
			get { return _mainAdvertisementCount; }
			set { _mainAdvertisementCount = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"partAdvertisementCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int partAdvertisementCount
		{
			get { return _partAdvertisementCount; }
			set { _partAdvertisementCount = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"seekKillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int seekKillNum
		{
			get { return _seekKillNum; }
			set { _seekKillNum = value; }
		}

		/// <summary>
		/// Tag 7 is the highest tag in this record; a new counter needs an unused tag number above
		/// the existing ones.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"normalWinNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int normalWinNum
		{
			get { return _normalWinNum; }
			set { _normalWinNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	/// <summary>
	/// Holds a list of integers together with a selected id and an index; the class does not check
	/// that usingCharacterId appears in characterList or that usingIndex falls within its range.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PbUserCharacter")]
	public class PbUserCharacter : global::ProtoBuf.IExtensible
	{

		/// <summary>
		/// Readonly and exposed without a setter, so the list object is never replaced;
		/// protobuf-net adds read elements to this same list, and deserializing into an instance
		/// that already holds items appends to them.
		/// </summary>
		private readonly List<int> _characterList = new List<int>();
		/// <summary>
		/// A repeated field with no IsPacked flag, so each element is written with its own tag 1
		/// header; an empty list writes nothing at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"characterList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int > characterList
		{
			get
			{
			    return this._characterList;
			}
		}

		/// <summary>
		/// Declared next to its attribute, unlike the earlier classes that group fields first;
		/// declaration order has no effect on the format.
		/// </summary>
		private int _usingCharacterId;
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"usingCharacterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int usingCharacterId
		{
			get { return _usingCharacterId; }
			set { _usingCharacterId = value; }
		}

	    private int _usingIndex;

        /// <summary>
        /// Tag 3 follows the list and the selected id; with default 0, index 0 is not written and
        /// reads back as 0 when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"usingIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
        public int usingIndex
        {
            get { return _usingIndex; }
            set { _usingIndex = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
	    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
  
	/// <summary>
	/// Groups an integer list, a string and a list of nested PBUserMapObject records on tags 1 to
	/// 3.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PbUserStorage")]
	public class PbUserStorage : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Getter-only list; callers add and remove items through shapeList, and a read appends to
		/// whatever it already holds.
		/// </summary>
		private readonly List<int> _shapeList = new List<int>();
		
		private string _showList = "";
		
		/// <summary>
		/// Each element is written as its own length-delimited sub-message under tag 3, so the
		/// order of the list is kept on the wire.
		/// </summary>
		private readonly List<PBUserMapObject> _mapObject = new List<PBUserMapObject>();

		[global::ProtoBuf.ProtoMember(1, Name=@"shapeList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> shapeList
		{
			get { return _shapeList; }
		}

		/// <summary>
		/// Plain string field, initialised to "" to match its DefaultValue so an empty string is
		/// not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"showList", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
		public string showList
		{
			get { return _showList; }
			set { _showList = value; }
		}

		/// <summary>
		/// DataFormat.Default on a list of message types nests each entry as a full
		/// PBUserMapObject, including that object's own extension data.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"mapObject", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PBUserMapObject> mapObject
		{
			get { return _mapObject; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
  
	/// <summary>
	/// Nested record used inside PbUserStorage.mapObject: an integer key, a repeated integer list
	/// and a count on tags 1 to 3.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUserMapObject")]
	public class PBUserMapObject : global::ProtoBuf.IExtensible
	{
		
		private int _mapId;
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int mapId
		{
			get { return _mapId; }
			set { _mapId = value; }
		}

        /// <summary>
        /// Repeated tag 2 sits between the two scalar fields; protobuf-net matches by tag number,
        /// so the element order inside the list is what the sender wrote.
        /// </summary>
        private readonly List<int> _unlockId = new List<int>();
        [global::ProtoBuf.ProtoMember(2, Name = @"unlockId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> unlockId
        {
            get { return _unlockId; }
        }



        /// <summary>
        /// The class does not relate objNum to the length of unlockId; both are stored as received.
        /// </summary>
        private int _objNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"objNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int objNum
		{
			get { return _objNum; }
			set { _objNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}


		/// <summary>
		/// A flag and two integers; none of the three values is checked against the others.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUserSign")]
	public class PBUserSign : global::ProtoBuf.IExtensible
	{

		private bool _sign;
		/// <summary>
		/// Bool on tag 1; only true is written because false is the default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
		public bool sign
		{
			get { return _sign; }
			set { _sign = value; }
		}

		private int _signDays;
		/// <summary>
		/// Signed varint with default 0, so a count of zero is not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"signDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int signDays
		{
			get { return _signDays; }
			set { _signDays = value; }
		}

		private int _signType;
		/// <summary>
		/// Tag 3 holds a plain int; any meaning of its values lives outside this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"signType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int signType
		{
			get { return _signType; }
			set { _signType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}


	/// <summary>
	/// Six integer statistics on tags 1 to 6; the class does not tie each current value to its
	/// maximum, so whoever fills the message decides any relation between them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUserLeaderboard")]
	public class PBUserLeaderboard : global::ProtoBuf.IExtensible
	{

		private int _victoryTimes;
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"victoryTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int victoryTimes
		{
			get { return _victoryTimes; }
			set { _victoryTimes = value; }
		}

		/// <summary>
		/// Stored as received; nothing here keeps it at or above victoryTimes.
		/// </summary>
		private int _maxVictoryTimes;
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"maxVictoryTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int maxVictoryTimes
		{
			get { return _maxVictoryTimes; }
			set { _maxVictoryTimes = value; }
		}

		private int _killNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int killNum
		{
			get { return _killNum; }
			set { _killNum = value; }
		}

		private int _maxKillNum;
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"maxKillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int maxKillNum
		{
			get { return _maxKillNum; }
			set { _maxKillNum = value; }
		}

		/// <summary>
		/// Tags 5 and 6 carry integer state values; their meaning is not defined by this class.
		/// </summary>
		private int _victoryState;
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"victoryState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int victoryState
		{
			get { return _victoryState; }
			set { _victoryState = value; }
		}

		private int _killState;
		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"killState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int killState
		{
			get { return _killState; }
			set { _killState = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	/// <summary>
	/// A list of nested PBTitle records with an integer usingId; the class does not check that
	/// usingId matches the id of any entry in titles.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUserTitle")]
	public class PBUserTitle : global::ProtoBuf.IExtensible
	{

		/// <summary>
		/// Getter-only list of sub-messages; reading a message into an existing instance adds to
		/// the entries already present.
		/// </summary>
		private readonly List<PBTitle> _titles = new List<PBTitle>();
		[global::ProtoBuf.ProtoMember(1, Name=@"titles", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PBTitle> titles
		{
			get { return _titles; }
		}

		private int _usingId;
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"usingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int usingId
		{
			get { return _usingId; }
			set { _usingId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

		/// <summary>
		/// Element type of PBUserTitle.titles, with two integers on tags 1 and 2; both default to 0
		/// and are omitted when zero.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTitle")]
	public class PBTitle : global::ProtoBuf.IExtensible
	{
		private int _id;
  

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// A second integer next to id on tag 2; it uses the same varint rules, so a negative value
		/// takes ten bytes.
		/// </summary>
		private int _second;
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"second", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int second
		{
			get { return _second; }
			set { _second = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same layout as PBUserTitle, with PBBarrage elements in place of PBTitle.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUserBarrage")]
	public class PBUserBarrage : global::ProtoBuf.IExtensible
	{

		/// <summary>
		/// Repeated sub-message field; an empty list writes no bytes for tag 1.
		/// </summary>
		private readonly List<PBBarrage> _barrages = new List<PBBarrage>();
		[global::ProtoBuf.ProtoMember(1, Name=@"barrages", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PBBarrage> barrages
		{
			get { return _barrages; }
		}

		private int _usingId;
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"usingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int usingId
		{
			get { return _usingId; }
			set { _usingId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

		/// <summary>
		/// Element type holding a single integer on tag 1; an entry with id 0 is written as an
		/// empty sub-message, since the zero value is omitted.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBBarrage")]
	public class PBBarrage : global::ProtoBuf.IExtensible
	{
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A list of PBInviteInfo entries on tag 1 and an integer count on tag 2; the class does not
	/// keep the count equal to the number of entries in the list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUserInvite")]
	public class PBUserInvite : global::ProtoBuf.IExtensible
	{

		private readonly List<PBInviteInfo> _inviteInfos = new List<PBInviteInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"inviteInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PBInviteInfo> inviteInfos
		{
			get { return _inviteInfos; }
		}

		/// <summary>
		/// The misspelled name is part of both the property and its Name string, so it is kept as
		/// it stands.
		/// </summary>
		private int _inviteSucessNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"inviteSucessNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int inviteSucessNum
		{
			get { return _inviteSucessNum; }
			set { _inviteSucessNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

		/// <summary>
		/// Unlike the other id fields in this document, this id is a string, written
		/// length-prefixed under tag 1.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBInviteInfo")]
	public class PBInviteInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Starts as "", matching DefaultValue(""), so an empty id is not sent and reads back as
		/// "".
		/// </summary>
		private string _id = "";
		
		private int _state;
		

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
		public string id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Integer state on tag 2; its values are not interpreted by this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
  
	/// <summary>
	/// Single integer counter on tag 1, defaulting to 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUserShare")]
	public class PBUserShare : global::ProtoBuf.IExtensible
	{
		
		private int _facebookCount;
  

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"facebookCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int facebookCount
		{
			get { return _facebookCount; }
			set { _facebookCount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	/// <summary>
	/// Same layout as PBUserTitle, with PBTrack elements; usingId is not checked against the ids in
	/// tracks.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUserTrack")]
	public class PBUserTrack : global::ProtoBuf.IExtensible
	{

		/// <summary>
		/// Getter-only list; protobuf-net adds decoded PBTrack entries to this existing list rather
		/// than assigning a new one.
		/// </summary>
		private readonly List<PBTrack> _tracks = new List<PBTrack>();
		[global::ProtoBuf.ProtoMember(1, Name=@"tracks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PBTrack> tracks
		{
			get { return _tracks; }
		}

		private int _usingId;
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"usingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int usingId
		{
			get { return _usingId; }
			set { _usingId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Element type for PBUserTrack.tracks; its field layout matches PBTitle, but the two classes
	/// are separate types under separate contract names.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTrack")]
	public class PBTrack : global::ProtoBuf.IExtensible
	{
		
		private int _id;
  

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _second;
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"second", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int second
		{
			get { return _second; }
			set { _second = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// An integer on tag 1 followed by a list of PBActiveTask entries and an integer list; the
	/// members are declared out of tag order, but protobuf-net lays the message out by tag number,
	/// so reordering them here does not change the format.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUserActive")]
	public class PBUserActive : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Backing field for tag 1, whose property is declared further down after the two lists.
		/// </summary>
		private int _active;

        /// <summary>
        /// Repeated sub-messages on tag 2; each PBActiveTask entry is nested as its own
        /// length-delimited message.
        /// </summary>
        private readonly List<PBActiveTask> _activeTasks = new List<PBActiveTask>();
        [global::ProtoBuf.ProtoMember(2, Name = @"activeTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBActiveTask> activeTasks
        {
            get { return _activeTasks; }
        }

        private readonly List<int> _boxList = new List<int>();
        /// <summary>
        /// Repeated integers on tag 3, written without packing, so each value carries its own tag
        /// header.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"boxList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> boxList
        {
            get { return _boxList; }
        }

    

        /// <summary>
        /// Tag 1 although it is declared last; zero is omitted on write and an absent field reads
        /// as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"active", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue((int)0)]
		public int active
		{
			get { return _active; }
			set { _active = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
  
}
