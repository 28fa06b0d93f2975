/*
 * Builds the requests of the lobby socket, one class per request, each deriving from
 * LoginMessagePacket. SendMsgID gives the 16-bit id of the request and RecvMsgID the id of the
 * awaited reply. Serialize either turns the held C2S protobuf message into bytes through
 * PBMessagenHandle or returns an empty body. Where Recv is overridden, it decodes the reply from a
 * little-endian stream into a held message that the class's getters read, so those getters hold
 * data only after Recv has run. Constructors copy their arguments into the outgoing message, so a
 * packet can be serialized as soon as it is built. The two room packets also write the room's game
 * server and id into the static URLConfig, which later code reads.
 */
using System.Collections.Generic;
using MMOGameNetwork;
using DorsaVik;
using com.dorsavik.protobuf;

// Requests of the lobby (login) socket: each sends its C2S message and, when it awaits one, reads its reply.

/// <summary>
/// Logs in with the device's user id; the reply is the whole profile.
/// </summary>
public class MsgLogin : LoginMessagePacket
{
    /// <summary>
    /// Outgoing request, created with the packet so the constructor can fill it at once; Serialize
    /// reads it, and nothing here changes it after construction.
    /// </summary>
    private C2SLogin m_Send = new C2SLogin();
    /// <summary>
    /// Decoded reply. It is null until Recv runs, so every getter below throws
    /// NullReferenceException if read before the reply has been received.
    /// </summary>
    private S2CLogin m_Recv;

    /// <summary>
    /// Copies the four login values into m_Send. Field initializers run before this body, so m_Send
    /// already exists when it is filled.
    /// </summary>
    public MsgLogin(string userId, int appId, int versionCode, LoginType loginType)
    {
        m_Send.userId = userId;
        m_Send.appId = appId;
        m_Send.versionCode = versionCode;
        m_Send.loginType = loginType;
    }

    /// <summary>
    /// The enum value is cast to short because the packet base works with 16-bit ids; the same
    /// pattern recurs in every class below.
    /// </summary>
    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Login; }
    }

    /// <summary>
    /// Pairs this request with S2C_Login, the message type that Recv below decodes.
    /// </summary>
    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Login; }
    }

    /// <summary>
    /// Encodes only m_Send. The id is not part of these bytes; it comes from SendMsgID.
    /// </summary>
    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }

    /// <summary>
    /// Replaces m_Recv with the message read from ms. A second call overwrites the first reply, and
    /// every getter then reads the new one.
    /// </summary>
    public override void Recv(MemoryStream_LittleEndian ms)
    {
        m_Recv = PBMessagenHandle.Deserialize<S2CLogin>(ms);
    }

    public string PrimaryKey
    {
        get { return m_Recv.primarykey; }
    }

    public string NickName
    {
        get { return m_Recv.nickname; }
    }

    public string Mtchurl
    {
        get { return m_Recv.matchurl; }
    }

    public PbCurrency pbCurrency
    {
        get { return m_Recv.pbCurrency; }
    }

    public PbUserExtra userExtra
    {
        get { return m_Recv.userExtra; }
    }

    public PbUserStatistics userStatistics
    {
        get { return m_Recv.userStatistics; }
    }

    public PbUserLevel userLevel
    {
        get { return m_Recv.userLevel; }
    }

    public PbUserCharacter userCharacter
    {
        get { return m_Recv.userCharacter; }
    }

    public PbUserStorage userserStorage
    {
        get { return m_Recv.userStorage; }
    }

    public bool IsTeach
    {
        get { return m_Recv.isTeached; }
    }

    public bool IsNewUser
    {
        get { return m_Recv.isNewUser; }
    }

    /// <summary>
    /// SignDays, IsSign and SignType read through the nested userSign message rather than a
    /// top-level field. They need that inner message to be present as well as m_Recv.
    /// </summary>
    public int SignDays
    {
        get { return m_Recv.userSign.signDays; }
    }

    public bool IsSign
    {
        get { return m_Recv.userSign.sign; }
    }

    public int SignType
    {
        get { return m_Recv.userSign.signType; }
    }

    public PBUserLeaderboard userLeaderboard
    {
        get { return m_Recv.userLeaderboard; }
    }

    public PBUserTitle userTitles
    {
        get { return m_Recv.userTitle; }
    }

    public PBUserBarrage UserBarrage
    {
        get { return m_Recv.userBarrage; }
    }

    public PBUserTrack userTrack
    {
        get { return m_Recv.userTrack; }
    }

    public int GoldMultiple
    {
        get { return m_Recv.goldMultiple; }
    }

    public bool ShieldAdvertisement
    {
        get { return m_Recv.shieldAdvertisement; }
    }

    public PBUserActive userserActive
    {
        get { return m_Recv.userActive; }
    }

    /// <summary>
    /// Returns the list held by the decoded reply, with no conversion in this getter.
    /// </summary>
    public List<int> HaveBuyChargeIds
    {
        get { return m_Recv.chargeIds; }
    }

    public PBUserActivity UserActivity
    {
        get { return m_Recv.userActivity; }
    }
}

/// <summary>
/// Asks for a new nickname; the reply says whether it was accepted, and the name.
/// </summary>
public class MsgChangeName : LoginMessagePacket
{
    /// <summary>
    /// Carries the requested name; the reply's name is read back separately through NickName.
    /// </summary>
    private C2SChangeName m_Send = new C2SChangeName();
    private S2CChangeName_Ret m_Recv;

    public MsgChangeName(string name)
    {
        m_Send.name = name;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_ChangeName; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_ChangeName_Ret; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }

    /// <summary>
    /// After this runs, IsSuccess and NickName both read the same decoded reply.
    /// </summary>
    public override void Recv(MemoryStream_LittleEndian ms)
    {
        m_Recv = PBMessagenHandle.Deserialize<S2CChangeName_Ret>(ms);
    }

    /// <summary>
    /// Only meaningful once Recv has filled m_Recv. Check it before using NickName as the player's
    /// new name.
    /// </summary>
    public bool IsSuccess
    {
        get { return m_Recv.success; }
    }

    public string NickName
    {
        get { return m_Recv.name; }
    }
}

/// <summary>
/// Asks the server for a random nickname.
/// </summary>
public class MsgRandomName : LoginMessagePacket
{
    private C2SRandomName m_Send = new C2SRandomName();
    private S2CRandomName m_Recv;

    /// <summary>
    /// The type is forwarded unchanged to the server; nothing here checks its range.
    /// </summary>
    public MsgRandomName(int type)
    {
        m_Send.type = type;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_RandomName; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_RandomName; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }

    public override void Recv(MemoryStream_LittleEndian ms)
    {
        m_Recv = PBMessagenHandle.Deserialize<S2CRandomName>(ms);
    }

    /// <summary>
    /// Returns the server's suggestion only. Using it as the player's name needs a separate
    /// MsgChangeName request.
    /// </summary>
    public string RandomName
    {
        get { return m_Recv.randomName; }
    }
}

/// <summary>
/// Asks for a new nickname colour; the reply carries the colour id.
/// </summary>
public class MsgChangeColor : LoginMessagePacket
{
    /// <summary>
    /// There is no outgoing message field, because the request carries no data of its own.
    /// </summary>
    private S2CChangNameColor m_Recv;

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_ChangeNameColor; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_ChangeNameColor; }
    }

    /// <summary>
    /// The request has no fields, so the body is an empty array, made new on each call.
    /// </summary>
    public override byte[] Serialize()
    {
        return new byte[0];
    }

    /// <summary>
    /// The reply is the only data this packet keeps; ColorId is valid after this has run.
    /// </summary>
    public override void Recv(MemoryStream_LittleEndian ms)
    {
        m_Recv = PBMessagenHandle.Deserialize<S2CChangNameColor>(ms);
    }

    public int ColorId
    {
        get { return m_Recv.colorId; }
    }
}

/// <summary>
/// Signs in for today; the reply is the sign-in state.
/// </summary>
public class MsgSignIn : LoginMessagePacket
{
    /// <summary>
    /// Holds a PBUserSign directly, the same message type that MsgLogin reaches through its reply's
    /// userSign field.
    /// </summary>
    private PBUserSign m_Recv;

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Sign; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Sign; }
    }

    public override byte[] Serialize()
    {
        return new byte[0];
    }

    public override void Recv(MemoryStream_LittleEndian ms)
    {
        // Decodes the reply straight into the sign-in state, with no wrapper message around it.
        m_Recv = PBMessagenHandle.Deserialize<PBUserSign>(ms);
    }

    public int SignDays
    {
        get { return m_Recv.signDays; }
    }

    public bool IsSign
    {
        get { return m_Recv.sign; }
    }
}

/// <summary>
/// Unlocks a shape of a map, free or paid; the reply names the object won.
/// </summary>
public class MsgChangeShape : LoginMessagePacket
{
    private C2SUnlockObject m_Send = new C2SUnlockObject();
    private S2CUnlockObject m_Recv;

    /// <summary>
    /// The sceneId picks the map, and isFree selects the free or the paid unlock; both go out
    /// unchanged.
    /// </summary>
    public MsgChangeShape(int sceneId, bool isFree)
    {
        m_Send.sceneId = sceneId;
        m_Send.isFree = isFree;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_BuyShape; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_BuyShape_Ret; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }

    public override void Recv(MemoryStream_LittleEndian ms)
    {
        m_Recv = PBMessagenHandle.Deserialize<S2CUnlockObject>(ms);
    }

    /// <summary>
    /// Read this first. ObjID and MapID come from the same reply and are read regardless of its
    /// value.
    /// </summary>
    public bool IsSuccess
    {
        get { return m_Recv.success; }
    }

    public int ObjID
    {
        get { return m_Recv.objId; }
    }

    /// <summary>
    /// Returns the sceneId echoed in the reply. Callers can match it against the sceneId they sent.
    /// </summary>
    public int MapID
    {
        get { return m_Recv.sceneId; }
    }
}

/// <summary>
/// Buys a skin with the given currency item.
/// </summary>
public class MsgSendModelID : LoginMessagePacket
{
    private C2SUpdateCharacter m_Send = new C2SUpdateCharacter();

    /// <summary>
    /// The currency type selects which currency item pays for the skin; both ids are sent as given.
    /// </summary>
    public MsgSendModelID(int characterId, int currencyType)
    {
        m_Send.characterId = characterId;
        m_Send.currencyType = currencyType;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_UpdateCharacter; }
    }

    /// <summary>
    /// The awaited id is S2C_ChangeCharacter_Ret, while Recv decodes the body as
    /// S2CUpdateCharacter_Ret.
    /// </summary>
    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_ChangeCharacter_Ret; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }

    public override void Recv(MemoryStream_LittleEndian ms)
    {
        RecvData = PBMessagenHandle.Deserialize<S2CUpdateCharacter_Ret>(ms);
    }

    /// <summary>
    /// Unlike the other classes, this one exposes the whole decoded reply through a public getter
    /// with a private setter, so only Recv can set it.
    /// </summary>
    public S2CUpdateCharacter_Ret RecvData { get; private set; }

    /// <summary>
    /// Reads through RecvData, which is null until Recv runs.
    /// </summary>
    public bool IsSuccess
    {
        get { return RecvData.success; }
    }
}

/// <summary>
/// Puts on a skin; the server answers with the updated character list.
/// </summary>
public class MsgChangeModel : LoginMessagePacket
{
    private C2SUseCharacter m_Send = new C2SUseCharacter();

    public MsgChangeModel(int characterId)
    {
        m_Send.characterId = characterId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_USE_Character; }
    }

    /// <summary>
    /// There is no Recv override here, so this class keeps no fields of the character-list reply.
    /// </summary>
    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_UserCharacter_Update; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Chooses which of the owned characters is used; the reply echoes the index.
/// </summary>
public class MsgChooseCharacter : LoginMessagePacket
{
    private C2SChangeUsingCharacter m_Send = new C2SChangeUsingCharacter();
    private C2SChangeUsingCharacter m_Recv;

    /// <summary>
    /// Sends the index of an owned character. Any range check is left to the server, since none
    /// happens here.
    /// </summary>
    public MsgChooseCharacter(int index)
    {
        m_Send.index = index;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_ChangeUsingCharacter; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_ChangeUsingCharacter; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }

    public override void Recv(MemoryStream_LittleEndian ms)
    {
        m_Recv = PBMessagenHandle.Deserialize<C2SChangeUsingCharacter>(ms);
    }

    /// <summary>
    /// Returns the index from the decoded reply, so it is valid only after Recv.
    /// </summary>
    public int GetIndex
    {
        get { return m_Recv.index; }
    }
}

/// <summary>
/// Claims the reward for a completed map collection; the gold comes with S2C_Check_Reward.
/// </summary>
public class MsgCheckReward : LoginMessagePacket
{
    private C2SCheckReward m_Send = new C2SCheckReward();

    /// <summary>
    /// The sceneId names the collection whose reward is claimed.
    /// </summary>
    public MsgCheckReward(int sceneId)
    {
        m_Send.sceneId = sceneId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Check_Reward; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Check_Reward; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Uses a title; the server answers with the title state.
/// </summary>
public class MsgSendUseTitleID : LoginMessagePacket
{
    private C2SUseTitle m_Send = new C2SUseTitle();

    public MsgSendUseTitleID(int titleId)
    {
        m_Send.titleId = titleId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_USE_TITLE; }
    }

    public override short RecvMsgID
    {
        // Without a Recv override, the title state is not kept by this packet.
        get { return (short)ProtocolEnum.S2C_TITLE_CHANGE; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Uses a barrage; the server answers with the barrage state.
/// </summary>
public class MsgSendUseBarrageID : LoginMessagePacket
{
    private C2SUserBarrage m_Send = new C2SUserBarrage();

    public MsgSendUseBarrageID(int barrageId)
    {
        m_Send.barrageId = barrageId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_USE_BARRAGE; }
    }

    public override short RecvMsgID
    {
        // As with titles, the barrage state reply is not decoded here.
        get { return (short)ProtocolEnum.S2C_BARRAGE_CHANGE; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Unlocks a track; the server answers with the track state.
/// </summary>
public class MsgSendTrackID : LoginMessagePacket
{
    private C2SUnlockTrack m_Send = new C2SUnlockTrack();

    public MsgSendTrackID(int trackId)
    {
        m_Send.trackId = trackId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_UNLOCK_TRACK; }
    }

    /// <summary>
    /// Unlocking a track and using one (MsgUseTrackID) both await S2C_TRACK_CHANGE, so the reply
    /// alone does not show which request caused it.
    /// </summary>
    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_TRACK_CHANGE; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Uses a track; the server answers with the track state.
/// </summary>
public class MsgUseTrackID : LoginMessagePacket
{
    private C2SUseTrack m_Send = new C2SUseTrack();

    /// <summary>
    /// This uses the same single trackId field as MsgSendTrackID; only the send id differs.
    /// </summary>
    public MsgUseTrackID(int trackId)
    {
        m_Send.trackId = trackId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_USE_TRACK; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_TRACK_CHANGE; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Buys a gift pack with diamonds.
/// </summary>
public class MsgBuyGiftDiamond : LoginMessagePacket
{
    private C2SDiamondBuy m_Send = new C2SDiamondBuy();

    /// <summary>
    /// The chargeId names the gift pack to buy with diamonds.
    /// </summary>
    public MsgBuyGiftDiamond(int chargeId)
    {
        m_Send.chargeId = chargeId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_DIAMOND_BUY; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_DIAMOND_BUY_SUC; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Buys the opening of a box; the reply lists its items.
/// </summary>
public class MsgBuyBox : LoginMessagePacket
{
    /// <summary>
    /// MsgBuyBox, MsgStartOpenBox and MsgOpenBox all send a C2SOpenBox that carries only the box
    /// index. Only SendMsgID tells the server which action is meant.
    /// </summary>
    private C2SOpenBox m_Send = new C2SOpenBox();

    public MsgBuyBox(int index)
    {
        m_Send.index = index;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Buy_Box; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Buy_Box; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Starts unlocking a box; the server answers with the box state.
/// </summary>
public class MsgStartOpenBox : LoginMessagePacket
{
    /// <summary>
    /// The index is the same box slot that MsgOpenBox later opens.
    /// </summary>
    private C2SOpenBox m_Send = new C2SOpenBox();

    public MsgStartOpenBox(int index)
    {
        m_Send.index = index;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_StartOpenBox; }
    }

    public override short RecvMsgID
    {
        // The reply is the box state update, not an item list like MsgBuyBox and MsgOpenBox
        // receive.
        get { return (short)ProtocolEnum.S2C_UserBox_Update; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Opens an unlocked box; the reply lists its items.
/// </summary>
public class MsgOpenBox : LoginMessagePacket
{
    /// <summary>
    /// Sent once the box unlocked by MsgStartOpenBox is ready, using the same index.
    /// </summary>
    private C2SOpenBox m_Send = new C2SOpenBox();

    public MsgOpenBox(int index)
    {
        m_Send.index = index;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_OpenBox; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_OpenBox; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Opens an activity-points box.
/// </summary>
public class MsgOpenAward : LoginMessagePacket
{
    private C2SOpenActiveBox m_Send = new C2SOpenActiveBox();

    /// <summary>
    /// The boxId names which activity-points box is opened.
    /// </summary>
    public MsgOpenAward(int boxId)
    {
        m_Send.boxId = boxId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_OPEN_ACTIVE_BOX; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_OPEN_ACTIVE_BOX; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Claims the pay activity's reward; the server answers with the activity state.
/// </summary>
public class MsgSendReceiveActivityReward : LoginMessagePacket
{
    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_RECEIVE_ACTIVITY_REWARD; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_ACTIVITY_CHANGE; }
    }

    /// <summary>
    /// The request has no fields, so the body is empty; the activity state reply is not decoded
    /// here.
    /// </summary>
    public override byte[] Serialize()
    {
        return new byte[0];
    }
}

/// <summary>
/// Claims reward step index of an event; the server answers with the event list.
/// </summary>
public class MsgRewardActivity : LoginMessagePacket
{
    private C2SRewardActivity m_Send = new C2SRewardActivity();

    /// <summary>
    /// Both the event id and the reward step index are needed. The reply is the whole event list,
    /// not just the claimed step.
    /// </summary>
    public MsgRewardActivity(string activityId, int index)
    {
        m_Send.activityId = activityId;
        m_Send.index = index;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_RewardActivity; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_ActivityList; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Reports a watched advertisement; the server answers with the advertisement counts.
/// </summary>
public class MsgAD : LoginMessagePacket
{
    private C2SAdvertisementEnd m_Send = new C2SAdvertisementEnd();

    /// <summary>
    /// The type tells the server which advertisement was watched; the count reply is not decoded
    /// here.
    /// </summary>
    public MsgAD(int type)
    {
        m_Send.type = type;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_ADVERTISEMENT_END; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_ADVERTISEMENT_COUNT; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Reports the advertisement watched for a box.
/// </summary>
public class MsgPlayADBox : LoginMessagePacket
{
    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Box_Ad; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Box_Ad; }
    }

    /// <summary>
    /// The request has no body, so nothing in it says which box the advertisement was for.
    /// </summary>
    public override byte[] Serialize()
    {
        return new byte[0];
    }
}

/// <summary>
/// Redeems a voucher code; the result comes with S2C_Voucher.
/// </summary>
public class MsgSendVoucherID : LoginMessagePacket
{
    private C2SVoucher m_Send = new C2SVoucher();

    /// <summary>
    /// The code string is sent as given; any trimming or case change would have to happen before
    /// construction.
    /// </summary>
    public MsgSendVoucherID(string id)
    {
        m_Send.id = id;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Voucher; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Voucher; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Sends feedback.
/// </summary>
public class MsgSubmitIdea : LoginMessagePacket
{
    private C2SFeedBack m_Send = new C2SFeedBack();

    /// <summary>
    /// The version is supplied by the caller rather than read here, so feedback carries whatever
    /// string is passed.
    /// </summary>
    public MsgSubmitIdea(int adviceType, string advice, string contactWay, string version)
    {
        m_Send.adviceType = adviceType;
        m_Send.advice = advice;
        m_Send.contactWay = contactWay;
        m_Send.version = version;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_FeedBack; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_FeedBack_Result; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Stores the tutorial step reached.
/// </summary>
public class MsgSendGuideStep : LoginMessagePacket
{
    private C2STeach m_Send = new C2STeach();

    public MsgSendGuideStep(int step)
    {
        m_Send.step = step;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Teach; }
    }

    public override short RecvMsgID
    {
        // Returns MessageDefine.Invalid instead of a reply id, so this request names no reply of
        // its own.
        get { return MessageDefine.Invalid; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Checks the tutorial with the server.
/// </summary>
public class MsgGuide : LoginMessagePacket
{
    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Guide; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Guide_Ret; }
    }

    public override byte[] Serialize()
    {
        // An empty body; the request id alone asks for the check.
        return new byte[0];
    }
}

/// <summary>
/// Reports a share from the main screen; the reply is the share gold of today and in total.
/// </summary>
public class MsgMainShare : LoginMessagePacket
{
    private S2CShareResponse m_Recv;

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Share_Req; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Share_Reponse; }
    }

    public override byte[] Serialize()
    {
        return new byte[0];
    }

    /// <summary>
    /// Decodes the share gold counts that Today and Total then read.
    /// </summary>
    public override void Recv(MemoryStream_LittleEndian ms)
    {
        m_Recv = PBMessagenHandle.Deserialize<S2CShareResponse>(ms);
    }

    /// <summary>
    /// Gold from shares today, taken from the reply's todayShareGlod field.
    /// </summary>
    public int Today
    {
        get { return m_Recv.todayShareGlod; }
    }

    /// <summary>
    /// Total share gold, taken from the reply's shareGlodCount field.
    /// </summary>
    public int Total
    {
        get { return m_Recv.shareGlodCount; }
    }
}

/// <summary>
/// Reports a chat-app share of the given kind.
/// </summary>
public class MsgWechatShare : LoginMessagePacket
{
    private C2SChatShare m_Send = new C2SChatShare();

    /// <summary>
    /// The type is the kind of chat share, passed on unchanged.
    /// </summary>
    public MsgWechatShare(int type)
    {
        m_Send.type = type;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_ShareChat; }
    }

    public override short RecvMsgID
    {
        // No reply id is named, as with the other fire-and-forget requests in this set.
        get { return MessageDefine.Invalid; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Reports a Facebook share; the server answers with the share count.
/// </summary>
public class MsgFacebookShare : LoginMessagePacket
{
    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_FACEBOOK_SHARE; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_FACEBOOK_SHARE; }
    }

    public override byte[] Serialize()
    {
        // The request has no fields; the share count reply is not kept by this class.
        return new byte[0];
    }
}

/// <summary>
/// Binds a Facebook account and its friends' ids.
/// </summary>
public class MsgBindFacebook : LoginMessagePacket
{
    private C2SBindFacebook m_Send = new C2SBindFacebook();

    /// <summary>
    /// The friend ids travel as one string, exactly as given by the caller.
    /// </summary>
    public MsgBindFacebook(string faceBookId, string friendIds)
    {
        m_Send.faceBookId = faceBookId;
        m_Send.friendIds = friendIds;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_BIND_FACEBOOK; }
    }

    public override short RecvMsgID
    {
        get { return MessageDefine.Invalid; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Invites a Facebook friend; the server answers with the invite count.
/// </summary>
public class MsgInviteFacebook : LoginMessagePacket
{
    private C2SInviteFacebook m_Send = new C2SInviteFacebook();

    public MsgInviteFacebook(string faceBookId)
    {
        // One friend id per request, so inviting several friends needs one packet each.
        m_Send.faceBookId = faceBookId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_INVITE_FACEBOOK; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_INVITE_CHANGE; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Unbinds the Facebook account.
/// </summary>
public class MsgUnbindFacebook : LoginMessagePacket
{
    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_UNBOUND_FACEBOOK; }
    }

    public override short RecvMsgID
    {
        // An empty body with no reply id; the account to unbind is not named in the request.
        get { return MessageDefine.Invalid; }
    }

    public override byte[] Serialize()
    {
        return new byte[0];
    }
}

/// <summary>
/// Asks someone to be a friend.
/// </summary>
public class MsgAddFriend : LoginMessagePacket
{
    private C2SAddFriend m_Send = new C2SAddFriend();

    public MsgAddFriend(string friendId)
    {
        // The friendId is the player asked to become a friend.
        m_Send.friendId = friendId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Add_Friend; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Add_Friend_RET; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Accepts or refuses a friend request.
/// </summary>
public class MsgAddFriendReply : LoginMessagePacket
{
    private C2SAddFriendReply m_Send = new C2SAddFriendReply();

    /// <summary>
    /// The isAgree flag chooses between accepting and refusing the request from friendId.
    /// </summary>
    public MsgAddFriendReply(string friendId, bool isAgree)
    {
        m_Send.friendId = friendId;
        m_Send.isAgree = isAgree;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Add_Friend_Reply; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Add_Friend_Reply; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Removes a friend; the reply names the friend removed.
/// </summary>
public class MsgDelFriend : LoginMessagePacket
{
    /// <summary>
    /// Reuses the C2SAddFriend message, since removal needs only the friend's id. The
    /// C2S_Del_Friend send id is what makes this a removal.
    /// </summary>
    private C2SAddFriend m_Send = new C2SAddFriend();

    public MsgDelFriend(string friendId)
    {
        m_Send.friendId = friendId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Del_Friend; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Del_Friend_RET; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Looks a player up by id; the reply is the player found.
/// </summary>
public class MsgSearchFriend : LoginMessagePacket
{
    /// <summary>
    /// Reuses C2SAddFriend as well, here carrying the id to look up.
    /// </summary>
    private C2SAddFriend m_Send = new C2SAddFriend();

    public MsgSearchFriend(string friendId)
    {
        m_Send.friendId = friendId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Search_Friend; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Search_Friend_RET; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Asks for the friend and request lists.
/// </summary>
public class MsgRefreshFriend : LoginMessagePacket
{
    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_Refresh_Friend; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_Friend_Update; }
    }

    public override byte[] Serialize()
    {
        // The request has no fields; the reply updates both the friend and the request lists.
        return new byte[0];
    }
}

/// <summary>
/// Invites friends into a custom room; the invite goes to them, not back.
/// </summary>
public class MsgInvitFriends : LoginMessagePacket
{
    private C2SInviteFriends m_Send = new C2SInviteFriends();

    /// <summary>
    /// The fight server, room id and ratio type let invited friends reach the same room.
    /// </summary>
    public MsgInvitFriends(string fightServer, string roomId, int ratioType, List<PBFriend> friends)
    {
        m_Send.fightServer = fightServer;
        m_Send.roomId = roomId;
        m_Send.ratioType = ratioType;
        // Appends the given friends to the message's friends collection, which starts out empty
        // for a new packet.
        m_Send.friends.AddRange(friends);
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_InvitFriends; }
    }

    public override short RecvMsgID
    {
        get { return MessageDefine.Invalid; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}

/// <summary>
/// Creates a custom room; its game server and id are kept in URLConfig.
/// </summary>
public class MsgCreatRoom : LoginMessagePacket
{
    private C2SCreatOrJoinRoom m_Send = new C2SCreatOrJoinRoom();
    private S2CCreatOrJoinRoom m_Recv;

    /// <summary>
    /// The isContainAi flag is sent with the room id when the room is created.
    /// </summary>
    public MsgCreatRoom(string roomId, bool isContainAi)
    {
        m_Send.roomId = roomId;
        m_Send.isContainAi = isContainAi;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_createOrJoinRoom; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_createOrJoinRoom; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }

    /// <summary>
    /// After decoding, the reply's fight server and room id are written into URLConfig. Code that
    /// connects to the room reads them from there once this has run.
    /// </summary>
    public override void Recv(MemoryStream_LittleEndian ms)
    {
        m_Recv = PBMessagenHandle.Deserialize<S2CCreatOrJoinRoom>(ms);
        // This static write replaces whatever server an earlier room packet stored.
        URLConfig.GamePlayURL = m_Recv.fightServer;
        URLConfig.roomID = m_Recv.roomId;
    }
}

/// <summary>
/// Joins a custom room by id; its game server ("-1" for no such room) and id are kept in URLConfig.
/// </summary>
public class MsgJoinRoom : LoginMessagePacket
{
    private C2SCreatOrJoinRoom m_Send = new C2SCreatOrJoinRoom();
    private S2CCreatOrJoinRoom m_Recv;

    /// <summary>
    /// This reuses the create message but sets only roomId, leaving isContainAi at the message's
    /// default.
    /// </summary>
    public MsgJoinRoom(string roomId)
    {
        m_Send.roomId = roomId;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_JoinRoom; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_JoinRoom; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }

    /// <summary>
    /// Both values are written whatever the reply says, so a failed join still overwrites the
    /// server and room kept from earlier. Check GamePlayURL before connecting.
    /// </summary>
    public override void Recv(MemoryStream_LittleEndian ms)
    {
        m_Recv = PBMessagenHandle.Deserialize<S2CCreatOrJoinRoom>(ms);
        URLConfig.GamePlayURL = m_Recv.fightServer;
        URLConfig.roomID = m_Recv.roomId;
    }
}

/// <summary>
/// Asks for the leaderboards; they come with S2C_RANKING.
/// </summary>
public class RankList : LoginMessagePacket
{
    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_RANKING; }
    }

    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.S2C_RANKING; }
    }

    public override byte[] Serialize()
    {
        // The request has no fields, and this class does not decode the leaderboards.
        return new byte[0];
    }
}

/// <summary>
/// Claims the leaderboard reward of the given kind; the items come back under the request's own id.
/// </summary>
public class RewardRankList : LoginMessagePacket
{
    private C2SReceiveLeaderboardReward m_Send = new C2SReceiveLeaderboardReward();

    /// <summary>
    /// The type chooses which leaderboard's reward is claimed; it is sent unchanged.
    /// </summary>
    public RewardRankList(int type)
    {
        m_Send.type = type;
    }

    public override short SendMsgID
    {
        get { return (short)ProtocolEnum.C2S_RECEIVE_LEADERBOARD_REWARD; }
    }

    /// <summary>
    /// Returns the send id itself, so both directions of this exchange use
    /// C2S_RECEIVE_LEADERBOARD_REWARD.
    /// </summary>
    public override short RecvMsgID
    {
        get { return (short)ProtocolEnum.C2S_RECEIVE_LEADERBOARD_REWARD; }
    }

    public override byte[] Serialize()
    {
        return PBMessagenHandle.Serialize(m_Send);
    }
}
