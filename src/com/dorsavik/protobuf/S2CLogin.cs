/*
 * Holds the S2CLogin reply, which gathers strings, flags, ints and nested state messages into one
 * protobuf-net contract with tags 1 to 27. Reading sets only the members whose tags appear in the
 * bytes. The rest keep their initial values: "" for strings, false or 0 for scalars, null for
 * nested messages, and an empty chargeIds list. Writing skips any member equal to those defaults,
 * so an unset field and one set to its default look the same to the receiver. Tags the class does
 * not declare are kept in the extension object rather than dropped.
 */
namespace com.dorsavik.protobuf
{
  /// <summary>
  /// The contract name is the message name protobuf-net uses for its schema. The bytes themselves
  /// carry only tag numbers, never member or message names.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CLogin")]
  public class S2CLogin : global::ProtoBuf.IExtensible
  {
    public S2CLogin() {}
    
    private string _primarykey = "";
    /// <summary>
    /// The strings at tags 1 to 3 are omitted when empty, so a login reply without them leaves
    /// primarykey, nickname and matchurl at "".
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"primarykey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string primarykey
    {
      get { return _primarykey; }
      set { _primarykey = value; }
    }
    private string _nickname = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }
    private string _matchurl = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"matchurl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string matchurl
    {
      get { return _matchurl; }
      set { _matchurl = value; }
    }
    private com.dorsavik.protobuf.PbCurrency _pbCurrency = null;
    /// <summary>
    /// Like every nested message member in this class, this starts as null and stays null when its
    /// tag is absent, so code reading it must check for null first. If the same tag appears more
    /// than once in the bytes, protobuf-net merges the occurrences into one object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pbCurrency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PbCurrency pbCurrency
    {
      get { return _pbCurrency; }
      set { _pbCurrency = value; }
    }
    private com.dorsavik.protobuf.PbUserExtra _userExtra = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"userExtra", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PbUserExtra userExtra
    {
      get { return _userExtra; }
      set { _userExtra = value; }
    }
    private com.dorsavik.protobuf.PbUserStatistics _userStatistics = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"userStatistics", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PbUserStatistics userStatistics
    {
      get { return _userStatistics; }
      set { _userStatistics = value; }
    }
    private com.dorsavik.protobuf.PbUserLevel _userLevel = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"userLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PbUserLevel userLevel
    {
      get { return _userLevel; }
      set { _userLevel = value; }
    }
    private com.dorsavik.protobuf.PbUserCharacter _userCharacter = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"userCharacter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PbUserCharacter userCharacter
    {
      get { return _userCharacter; }
      set { _userCharacter = value; }
    }
    private com.dorsavik.protobuf.PbUserStorage _userStorage = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"userStorage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PbUserStorage userStorage
    {
      get { return _userStorage; }
      set { _userStorage = value; }
    }
    private bool _isTeached = default(bool);
    /// <summary>
    /// isTeached, like the other bools here, is written only when true; a reader treats a missing
    /// tag as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"isTeached", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isTeached
    {
      get { return _isTeached; }
      set { _isTeached = value; }
    }
    private com.dorsavik.protobuf.ServerInfo _serverInfo = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"serverInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.ServerInfo serverInfo
    {
      get { return _serverInfo; }
      set { _serverInfo = value; }
    }
    private bool _isNewUser = default(bool);
    /// <summary>
    /// isNewUser follows the same false-means-absent rule, so a sender that never sets tag 12
    /// yields false on the reading side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"isNewUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isNewUser
    {
      get { return _isNewUser; }
      set { _isNewUser = value; }
    }
    private com.dorsavik.protobuf.PBUserSign _userSign = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"userSign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PBUserSign userSign
    {
      get { return _userSign; }
      set { _userSign = value; }
    }
    private com.dorsavik.protobuf.PBUserLeaderboard _userLeaderboard = null;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"userLeaderboard", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PBUserLeaderboard userLeaderboard
    {
      get { return _userLeaderboard; }
      set { _userLeaderboard = value; }
    }
    private com.dorsavik.protobuf.PBUserTitle _userTitle = null;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"userTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PBUserTitle userTitle
    {
      get { return _userTitle; }
      set { _userTitle = value; }
    }
    private com.dorsavik.protobuf.PBUserBarrage _userBarrage = null;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"userBarrage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PBUserBarrage userBarrage
    {
      get { return _userBarrage; }
      set { _userBarrage = value; }
    }
    private com.dorsavik.protobuf.PBUserInvite _userInvite = null;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"userInvite", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PBUserInvite userInvite
    {
      get { return _userInvite; }
      set { _userInvite = value; }
    }
    private string _faceBookId = "";
    /// <summary>
    /// faceBookId follows the same rule as the other strings: an empty value is not written and
    /// reads back as "".
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"faceBookId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string faceBookId
    {
      get { return _faceBookId; }
      set { _faceBookId = value; }
    }
    private com.dorsavik.protobuf.PBUserShare _userShare = null;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"userShare", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PBUserShare userShare
    {
      get { return _userShare; }
      set { _userShare = value; }
    }
    private com.dorsavik.protobuf.PBUserTrack _userTrack = null;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"userTrack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PBUserTrack userTrack
    {
      get { return _userTrack; }
      set { _userTrack = value; }
    }
    private int _goldMultiple = default(int);
    /// <summary>
    /// A plain varint int. A value of 0 is omitted, so a reader cannot tell a multiple of 0 from an
    /// absent one, and negative values take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"goldMultiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goldMultiple
    {
      get { return _goldMultiple; }
      set { _goldMultiple = value; }
    }
    private bool _shieldAdvertisement = default(bool);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"shieldAdvertisement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool shieldAdvertisement
    {
      get { return _shieldAdvertisement; }
      set { _shieldAdvertisement = value; }
    }
    private com.dorsavik.protobuf.PBUserActive _userActive = null;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"userActive", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PBUserActive userActive
    {
      get { return _userActive; }
      set { _userActive = value; }
    }
    /// <summary>
    /// A repeated int field at tag 24 with no IsPacked, so each id is written with its own tag and
    /// varint. The list is readonly and created with the object, so it is never null, and
    /// deserialization adds to it. Reading into an instance that already holds ids appends rather
    /// than replaces, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _chargeIds = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(24, Name=@"chargeIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> chargeIds
    {
      get { return _chargeIds; }
    }
  
    private int _score = default(int);
    /// <summary>
    /// score at tag 25 sits between two nested members. Member order in the class does not matter,
    /// but each tag number must stay unique within S2CLogin, and any new member needs an unused
    /// number such as 28.
    /// </summary>
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private com.dorsavik.protobuf.PBUserVip _userVip = null;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"userVip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PBUserVip userVip
    {
      get { return _userVip; }
      set { _userVip = value; }
    }
    private com.dorsavik.protobuf.PBUserActivity _userActivity = null;
    /// <summary>
    /// This is the highest tag in the message, 27; userActive at tag 23 is a separate member of a
    /// separate type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"userActivity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.dorsavik.protobuf.PBUserActivity userActivity
    {
      get { return _userActivity; }
      set { _userActivity = value; }
    }
    /// <summary>
    /// A lazily created store that protobuf-net fills with any tag this class does not declare, so
    /// such fields survive a read followed by a rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// An explicit interface method. With createIfMissing false it returns the store only if it
    /// already exists; with true it creates the store on demand.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
