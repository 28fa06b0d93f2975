/*
 * Holds the game's process-wide state as static fields that any script reads and writes directly:
 * scene and map IDs, match and reward values, reconnect and buff flags, config row caches, and the
 * player's titles, tracks and tasks. A few settings (volume, barrage, control type, language,
 * total pay) are properties backed by PlayerPrefs, so writes persist at once and reads fall back
 * to stored values. The helpers below build on that state: GetMapName localizes by Language,
 * GetNameColor wraps a name in a color tag taken from config, and RoleType finds the local user's
 * role in the current user list.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;

using com.dorsavik.protobuf;

public class GL
{
    public static bool isFirstPlay = false;
    public static string playName = string.Empty;


    #region Scene
    public static int policeID = 1201;
    public static int playerNameID = 1203;
    public static int changeNameID = 1204;
    public static int scene1ID = 11001;
    public static int scene2ID = 11002;
    public static int scene3ID = 11003;
    public static int scene4ID = 11004;
    public static int scene5ID = 11005;
    public static int scene6ID = 11006;
    public static int scene7ID = 11007;
    public static bool isOpenChat = false;

    #endregion

    #region Play
    public static PBPosition pos;
    public static int curSceneID = 0;
    public static int playerBlood = 0;
    public static bool whichWin = false;
    public static int message = 0;

    public static float BoomAmount;
    public static float startTimer;
    public static int boomCount;
    public static float boomTime;
    public static bool HaveBoom;
    public static string UserID;
    #endregion

    #region 版本更新
    public static bool isUpdate = false;
    public static string iosURL = string.Empty;
    public static string androidURL = string.Empty;
    public static string updateInfo = string.Empty;
    #endregion


    #region 奖励
    public static int goldAward = 0;
    #endregion

    #region 结算奖励
    public static int gold = 0;
    public static bool isPlayGold = false;

    public static int exp = 0;
    public static int level = 0;
    public static bool isPlayLevel = false;
    #endregion

    #region 购买

    public static bool isBuyProp = false;

    public static bool isBuySkin = false;
    public static int skinID = 0;
    #endregion

    #region 计费

    public static bool isUseTD = true;
    public static bool isUseAppsflyer = true;
    #endregion
    #region 兑换
    public static int shareSuccessCount = 0;
    public static int shareCount = 0;
    #endregion

    #region 地图

    /// <summary>
    /// Starts at 11001, the same value as scene1ID.
    /// </summary>
    public static int mapID = 11001;
    public static bool isCustomRoom = false;

    #endregion

    #region live
    public static string mapName = "办公室";
    #endregion

    #region 设置
    /// <summary>
    /// Starts at 0.5, the value the Volume getter treats as not yet loaded.
    /// </summary>
    static float _volume = 0.5f;
    /// <summary>
    /// Lazily loaded: while the cached value equals 0.5, the getter reads "_volume" from
    /// PlayerPrefs with 0.5 as the default. A stored 0.8 is read once and then cached, but a stored
    /// or current 0.5 makes every read query PlayerPrefs again. The setter updates the cache and
    /// writes through immediately.
    /// </summary>
    public static float Volume
    {
        get
        {
            if (_volume == 0.5f)
            {
                _volume = PlayerPrefs.GetFloat("_volume", 0.5f);
            }
            return _volume;
        }
        set
        {
            _volume = value;
            PlayerPrefs.SetFloat("_volume", _volume);
        }
    }

    /// <summary>
    /// Starts at 1, the value the Barrage getter treats as not yet loaded.
    /// </summary>
    static float _barrage = 1;
    /// <summary>
    /// Follows the same lazy pattern as Volume, with 1 as both the sentinel and the default: a
    /// stored 0.3 is cached after the first read, while a value of 1 is re-read from "_barrage" on
    /// every access.
    /// </summary>
    public static float Barrage
    {
        get
        {
            if (_barrage == 1)
            {
                _barrage = PlayerPrefs.GetFloat("_barrage", 1f);
            }
            return _barrage;
        }
        set
        {
            _barrage = value;
            PlayerPrefs.SetFloat("_barrage", _barrage);
        }
    }

    private static int _controlType = 1;
    /// <summary>
    /// Unlike Volume, the getter reads "_controlType" from PlayerPrefs on every access, so the
    /// field only mirrors the last read or write. It returns 1 when nothing is stored.
    /// </summary>
    public static int ControlType
    {
        get
        {
            _controlType = PlayerPrefs.GetInt("_controlType", 1);
            return _controlType;
        }
        set
        {
            _controlType = value;
            PlayerPrefs.SetInt("_controlType", _controlType);
        }
    }

    private static int _language = 2;
    /// <summary>
    /// The default depends on the device language: Chinese, ChineseSimplified or ChineseTraditional
    /// give 1, and anything else gives 2. A value saved through the setter overrides both. The
    /// value is read from PlayerPrefs on every access. Callers in this code treat 1 as Chinese text
    /// and other values as English; UICharge also checks for 3.
    /// </summary>
    public static int Language
    {
        get
        {
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                _language = PlayerPrefs.GetInt("_language", 1);
            }
            else
            {
                _language = PlayerPrefs.GetInt("_language", 2);
            }
            return _language;
        }
        set
        {
            _language = value;
            PlayerPrefs.SetInt("_language", _language);
        }
    }
    #endregion

    #region 皮肤初始化
    public static Dictionary<int, SkinCfgRowData> skinDic = new Dictionary<int, SkinCfgRowData>();
    public static List<SkinCfgRowData> skins = new List<SkinCfgRowData>();
    public static List<SkinCfgRowData> PriceSkins = new List<SkinCfgRowData>();
    #endregion

    #region 平局奖励
    public static int shareTotal = 0;
    public static int shareToday = 0;

    #endregion

    #region 称号
    public static List<TitleCfgRowData> titleDic = new List<TitleCfgRowData>();
    #endregion

    #region 尾巴
    public static List<TrackCfgRowData> trackDic = new List<TrackCfgRowData>();
    #endregion

    #region 根据地图显示周围物件
    public static List<ObjectsCfgRowData> objectsList = new List<ObjectsCfgRowData>();
    #endregion

    public static Dictionary<int, ObjectsCfgRowData> objectDic = new Dictionary<int, ObjectsCfgRowData>();

    public static bool isMute = false;

    public static bool isRecording = false;

    #region 改名

    public static bool isChangeName = true;

    public static bool isChangeScene = false;
    public static bool isFirstChange = false;
    public static bool isHideLoading = false;
    #endregion

    #region 连续杀敌

    public static int continueKill = 0;
    public static int continueKillBroad = 0;

    #endregion

    #region buff

    public static PBBuffPosition buffPos = null;

    public static string userIDInvisible = string.Empty;

    public static string userIDProp = string.Empty;
    public static int iceTimeLeft = 0;
    #endregion

    #region 重连

    public static bool isReconnect = false;
    public static bool isGoback = false;
    public static bool isGameReconnect = false;
    public static C2SPickBuff buffInfo = null;

    public static bool isFirstLogin = false;

    public static Dictionary<string, int> userPropChange = new Dictionary<string, int>();
    #endregion


    #region 旁观
    public static PBHideUser bestUser = null;

    public static int killNum = 0;
    #endregion

    #region 兑换
    public static bool isExchange = false;

    public static List<PbItem> exchangeID = new List<PbItem>();

    public static int exchangeDescID = 0;
    #endregion

    #region 免费奖励
    public static bool isGetFreeObject = false;
    #endregion

    #region 称号
    public static List<PBTitle> userTitles = new List<PBTitle>();
    public static int userTitleId = 0;
    #endregion

    #region 尾迹
    public static List<PBTrack> userTracks = new List<PBTrack>();
    public static int userTrackId = 0;
    #endregion

    #region facebook
    public static int facebookInvite = 0;
    public static int facebookShare = 0;
    #endregion


    #region M10
    public static List<int> totalMapID = new List<int>();
    #endregion

    #region 按钮引导
    public static bool isOpenedContronl = false;
    #endregion

    #region ObjectL2
    public static int objectMapID = 0;
    #endregion

    #region ActiveTask
    public static List<ActivityTaskCfgRowData> activityList = new List<ActivityTaskCfgRowData>();

    public static List<ActiveBoxCfgRowData> boxList = new List<ActiveBoxCfgRowData>();

    public static List<PBActiveTask> userActiveTask = new List<PBActiveTask>();
    /// <summary>
    /// 领取活跃度的任务
    /// </summary>
    public static List<int> activeBoxList = new List<int>();
    /// <summary>
    /// 获得的奖励数据
    /// </summary>
    public static List<int> boxAwardList = new List<int>();

    public static List<BoxCfgRowData> boxWList = new List<BoxCfgRowData>();

    //存储当前要开启的那个宝箱（根据倒计时长存）为-1时表示无宝箱（两个）
    public static int openIndex = -1;
    //存储打开宝箱的时间戳(秒)（用于记录宝箱在应用关闭后的状态）
    public static int lastOpenSecond = 0;
    #endregion
    #region 记录充值的总额
    static string totalPay = "0";
    /// <summary>
    /// Kept as a string. Each read reloads "totalPay" from PlayerPrefs, falling back to the
    /// in-memory value ("0" until set), and each write stores the value immediately.
    /// </summary>
    public static string TotalPay
    {
        get
        {
            totalPay = PlayerPrefs.GetString("totalPay", totalPay.ToString());
            return totalPay;
        }
        set
        {
            totalPay = value;
            PlayerPrefs.SetString("totalPay", totalPay);
        }
    }
    #endregion

    #region isLogin
    public static bool isLogin = false;
    public static bool isFBLogin = false;
    public static string fbname = "Player";
    public static bool isClickFB = false;
    #endregion


    #region 正则
    /// <summary>
    /// Returns true when str contains at least one ASCII letter a–z or A–Z: "abc1" and "1a" give
    /// true, while "123" or text with only accented or non-Latin letters gives false. Regex.Matches
    /// throws ArgumentNullException for a null str.
    /// </summary>
    public static bool IsContainChar(string str)
    {
        var matches = Regex.Matches(str, @"[a-zA-Z]");
        return matches.Count > 0;
    }
    #endregion




    /// <summary>
    /// Returns the display name for map IDs 11010 to 11024; 11015 has no case. Language 1 gives
    /// Chinese text and any other value gives English, so 11012 with Language 2 returns "Gym".
    /// Unknown IDs return an empty string. Each case reads the Language property, which queries
    /// PlayerPrefs.
    /// </summary>
    public static string GetMapName(int id)
    {
        switch (id)
        {
            case 11010:
                if (GL.Language == 1)
                    return "别墅1";
                else
                    return "Villa1";
            case 11011:
                if (GL.Language == 1)
                    return "别墅2";
                else
                    return "Villa2";
            case 11012:
                if (GL.Language == 1)
                    return "健身房";
                else
                    return "Gym";
            case 11013:
                if (GL.Language == 1)
                    return "摄影棚";
                else
                    return "Studio";
            case 11014:
                if (GL.Language == 1)
                    return "海盗船1";
                else
                    return "Pirate1";
            case 11016:
                if (GL.Language == 1)
                    return "四合院";
                else
                    return "Quad";
            case 11017:
                if (GL.Language == 1)
                    return "儿童乐园";
                else
                    return "Kid Park";
            case 11018:
                if (GL.Language == 1)
                    return "别墅";
                else
                    return "Villa";
            case 11019:
                if (GL.Language == 1)
                    return "海盗船";
                else
                    return "Pirate";
            case 11020:
                if (GL.Language == 1)
                    return "西部小镇";
                else
                    return "Town";
            case 11021:
                if (GL.Language == 1)
                    return "精灵花园";
                else
                    return "Garden";
            case 11022:
                if (GL.Language == 1)
                    return "避暑山庄";
                else
                    return "Resort";
            case 11023:
                if (GL.Language == 1)
                    return "马戏团";
                else
                    return "Circus";
            case 11024:
                if (GL.Language == 1)
                    return "健康会所";
                else
                    return "Health Club";
        }
        return string.Empty;
    }

    /// <summary>
    /// Wraps name in an NGUI color tag built by concatenating the rr, gg and bb fields of the
    /// DMMColorCfg row for id. With "ff", "80" and "00" and the name "A", the result is
    /// "[ff8000]A[-]", where "[-]" ends the color. The row is looked up three times.
    /// </summary>
    public static string GetNameColor(string name, int id)
    {
        return "[" + GameSettings.DMMColorCfg.GetData(id).rr + GameSettings.DMMColorCfg.GetData(id).gg + GameSettings.DMMColorCfg.GetData(id).bb + "]" + name + "[-]";
    }
    /// <summary>
    /// Scans User.Local.AllUsers in order for the entry whose userInfo.userId equals
    /// User.Local.PrimaryKey and returns that entry's role.roleType. It returns 0 when the list is
    /// empty or the local user is not in it.
    /// </summary>
    public static int RoleType()
    {
        for (int i = 0; i < User.Local.AllUsers.Count; i++)
        {
            if (User.Local.AllUsers[i].userInfo.userId == User.Local.PrimaryKey)
            {
                return User.Local.AllUsers[i].role.roleType;
            }
        }
        return 0;
    }
}
