/*
 * Holds every static configuration table in shared static fields and fills them after a resource
 * update check. CreateAndSync builds a hidden GameObject that survives scene loads and carries
 * this component and a HotUpdate component. Awake runs during AddComponent, so empty table objects
 * exist before syncing begins. The update check runs as a coroutine, and its SyncSettingOver
 * callback starts LoadOnlyByteData, which loads the tables one after another. CloudDataLoaded
 * reads false from the start of a sync until the last table has loaded, so callers should wait for
 * it before reading tables. Each TORVATRA property returns the same object as its DMM field.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 用于存储游戏静态配置数据！
/// </summary>
public class GameSettings : MonoBehaviour
{
    /// <summary>
    /// Singleton reference. In the shown code it is only assigned by GetInstance, so a GameSettings
    /// placed in a scene by hand is never stored here.
    /// </summary>
    private static GameSettings m_Instance;

    /// <summary>
    /// HotUpdate component that GetInstance adds to the same hidden GameObject.
    /// </summary>
    private HotUpdate m_HotUpdate;

    /// <summary>
    /// Set to false at the start of each sync and to true only after the last table in
    /// LoadOnlyByteData has finished.
    /// </summary>
    private bool m_AllDataWasLoaded;

    #region 全局变量
    /// <summary>
    /// 全局情况下的技能信息
    /// </summary>
    public static BuffCfg DMMBuffCfg;
    /// <summary>
    /// 全局情况下的颜色信息
    /// </summary>
    public static ColorShopCfg DMMColorCfg;
    /// <summary>
    /// 全局的金币商店信息
    /// </summary>
    public static GoldShopCfg DMMGoldShopCfg;

    /// <summary>
    /// 全局经验值
    /// </summary>
    public static LvCfg DMMLvCfg;
    /// <summary>
    /// 全局地图
    /// </summary>
    public static MapCfg DMMMapCfg;
    /// <summary>
    /// 全局地图按钮
    /// </summary>
    public static MapPointCfg DMMMapPointCfg;
    /// <summary>
    ///全局游戏配置
    /// </summary>
    public static ObjectsCfg DMMObjectsCfg;
    /// <summary>
    /// 全局蛇属性
    /// </summary>
    public static PropertyCfg DMMPropertyCfg;
    /// <summary>
    /// 全局商店
    /// </summary>
    public static ShopCfg DMMShopCfg;
    /// <summary>
    /// 全局商店         打折促销
    /// </summary>
    public static ShopCfg2 DMMShopGiftCfg;

    /// <summary>
    /// 全局商店         皮肤
    /// </summary>
    public static SkinCfg DMMSkinCfg;
    /// <summary>
    /// AI蛇属性信息
    /// </summary>
    public static AIpropertyCfg DMMAIpropertyCfg;
    /// <summary>
    /// 广告信息
    /// </summary>
    public static InformationCfg DMMInformationCfg;
    /// <summary>
    /// 分享变量
    /// </summary>
    public static ShareCfg DMMShareCfg;

    /// <summary>
    /// 排行榜信息
    /// </summary>
    public static RankCfg DMMRankCfg;

    /// <summary>
    /// 称号信息
    /// </summary>
    public static TitleCfg DMMTitleCfg;

    /// <summary>
    /// 签到变量
    /// </summary>
    public static SignCfg DMMSignCfg;

    /// <summary>
    /// 通行赛变量
    /// </summary>
    public static TrackCfg DMMTrackCfg;

    /// <summary>
    /// 活动界面变量
    /// </summary>
    public static ActiveBoxCfg DMMAcitveBoxCfg;

    /// <summary>
    /// 活动任务变量
    /// </summary>
    public static ActivityTaskCfg DMMActivityTaskCfg;

    /// <summary>
    /// 弹幕变量
    /// </summary>
    public static BarrageCfg DMMBarrageCfg;

    /// <summary>
    /// 特效配置变量
    /// </summary>
    public static BoxCfg DMMBoxCfg;

    /// <summary>
    /// 成就变量
    /// </summary>
    public static AchievementCfg DMMAchCfg;

    /// <summary>
    /// 圣诞节通用变量
    /// </summary>
    public static ChristmasExchangeCfg DMMChristmasExchangeCfg;

    /// <summary>
    /// 界面读取的表名，与上面的DMM表是同一份
    /// </summary>
    public static SkinCfg TORVATRASkinCfg { get { return DMMSkinCfg; } }
    public static RankCfg TORVATRARankCfg { get { return DMMRankCfg; } }
    public static ObjectsCfg TORVATRAObjectsCfg { get { return DMMObjectsCfg; } }
    public static TrackCfg TORVATRATrackCfg { get { return DMMTrackCfg; } }
    public static ColorShopCfg TORVATRAColorCfg { get { return DMMColorCfg; } }
    public static InformationCfg TORVATRAInformationCfg { get { return DMMInformationCfg; } }
    public static BoxCfg TORVATRABoxCfg { get { return DMMBoxCfg; } }
    public static ActiveBoxCfg TORVATRAAcitveBoxCfg { get { return DMMAcitveBoxCfg; } }
    public static GoldShopCfg TORVATRAGoldShopCfg { get { return DMMGoldShopCfg; } }
    public static PropertyCfg TORVATRAPropertyCfg { get { return DMMPropertyCfg; } }

    /// <summary>
    /// PropertyCfg中的id：挂机警告倒计时、炸弹冷却时间、每次击杀减少的炸弹冷却
    /// </summary>
    public enum DMMPropertyCfgEnum
    {
        isShowtime = 26,
        kilTime = 27,
        bombMinus = 28,
    }
    
    #endregion

    /// <summary>
    /// Reading this creates the hidden object if none exists yet.
    /// </summary>
    private static GameSettings Instance
    {
        get { return GetInstance(); }
    }

    /// <summary>
    /// 数据是否加载完毕
    /// </summary>
    public static bool CloudDataLoaded
    {
        // Reading this before CreateAndSync creates the object but starts no sync, so the result
        // stays false.
        get { return Instance.m_AllDataWasLoaded; }
    }


    void Awake()
    {
        // Each call replaces every table with a new empty instance, so any previously loaded data
        // is discarded when another GameSettings awakes.
        DMMBuffCfg=new BuffCfg();
        DMMColorCfg=new ColorShopCfg();
        DMMGoldShopCfg=new GoldShopCfg();
        DMMLvCfg=new LvCfg();
        DMMMapCfg=new MapCfg();
        DMMMapPointCfg=new MapPointCfg();
        DMMObjectsCfg=new ObjectsCfg();
        DMMPropertyCfg=new PropertyCfg();
        DMMShopCfg=new ShopCfg();
        DMMShopGiftCfg = new ShopCfg2();
        DMMSkinCfg = new SkinCfg();
        DMMAIpropertyCfg = new AIpropertyCfg();
        DMMInformationCfg = new InformationCfg();
        DMMShareCfg=new ShareCfg();
        DMMRankCfg=new RankCfg();
        DMMTitleCfg=new TitleCfg();
        DMMSignCfg=new SignCfg();
        DMMTrackCfg=new TrackCfg();
        DMMAcitveBoxCfg=new ActiveBoxCfg();
        DMMActivityTaskCfg=new ActivityTaskCfg();
        DMMBarrageCfg=new BarrageCfg();
        DMMBoxCfg=new BoxCfg();
        DMMAchCfg=new AchievementCfg();
        DMMChristmasExchangeCfg=new ChristmasExchangeCfg();
    }

    void Update()
    {
    }

    /// <summary>
    /// The object is created lazily. HideAndDontSave keeps it out of the hierarchy and out of saved
    /// scenes, and DontDestroyOnLoad keeps it alive across scene loads.
    /// </summary>
    private static GameSettings GetInstance()
    {
        if (m_Instance == null)
        {
            var temp = new GameObject("GameSettings");
            temp.hideFlags = HideFlags.HideAndDontSave;
            DontDestroyOnLoad(temp);
            m_Instance = temp.AddComponent<GameSettings>();
            m_Instance.m_HotUpdate = temp.AddComponent<HotUpdate>();
        }
        return m_Instance;
    }

    /// <summary>
    /// Entry point for loading. Each call starts a new sync on the same instance.
    /// </summary>
    public static void CreateAndSync()
    {
        GetInstance();
        m_Instance.SyncSettingsFromCloud();
    }

    private void SyncSettingsFromCloud()
    {
        // Reset before the update check so CloudDataLoaded reads false while new data is on its
        // way.
        m_AllDataWasLoaded = false;
       //开始检测并更新资源
       StartCoroutine(HotUpdate.Instance.CheckResourcesUpdate(SyncSettingOver));
    }

    /// <summary>
    /// Passed to CheckResourcesUpdate as its completion callback, so tables are only read after the
    /// update check reports that it is done.
    /// </summary>
    private void SyncSettingOver()
    {
        StartCoroutine(LoadOnlyByteData());
    }


    /// <summary>
    /// 加载二进制数据
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadOnlyByteData()
    {
        Debug.Log(HotUpdate.LOG_FLAG + "开始初始化特殊的配置数据！");
        // Each yield waits for the previous table's LoadData coroutine to end, so tables load
        // strictly in order. If one never ends, the later tables and the loaded flag never follow.
        yield return StartCoroutine(DMMBuffCfg.LoadData());
        yield return StartCoroutine(DMMColorCfg.LoadData());
        yield return StartCoroutine(DMMGoldShopCfg.LoadData());
        yield return StartCoroutine(DMMLvCfg.LoadData());
        yield return StartCoroutine(DMMMapCfg.LoadData());
        yield return StartCoroutine(DMMMapPointCfg.LoadData());
        yield return StartCoroutine(DMMObjectsCfg.LoadData());
        yield return StartCoroutine(DMMPropertyCfg.LoadData());
        yield return StartCoroutine(DMMShopCfg.LoadData());
        yield return StartCoroutine(DMMShopGiftCfg.LoadData());

        yield return StartCoroutine(DMMSkinCfg.LoadData());

        yield return StartCoroutine(DMMShareCfg.LoadData());

        yield return StartCoroutine(DMMAIpropertyCfg.LoadData());
        yield return StartCoroutine(DMMInformationCfg.LoadData());

        yield return StartCoroutine(DMMRankCfg.LoadData());

        yield return StartCoroutine(DMMTitleCfg.LoadData());

        yield return StartCoroutine(DMMShareCfg.LoadData());

        yield return StartCoroutine(DMMSignCfg.LoadData());
        yield return StartCoroutine(DMMTrackCfg.LoadData());
        yield return StartCoroutine(DMMAcitveBoxCfg.LoadData());
        yield return StartCoroutine(DMMActivityTaskCfg.LoadData());
        yield return StartCoroutine(DMMBarrageCfg.LoadData());
        yield return StartCoroutine(DMMBoxCfg.LoadData());
        yield return StartCoroutine(DMMAchCfg.LoadData());
        yield return StartCoroutine(DMMChristmasExchangeCfg.LoadData());
        // The loaded flag is set only after this point, once every table above has finished.
        Debug.Log(HotUpdate.LOG_FLAG + "结束初始化特殊的配置数据！");
        //这步要注意，切勿遗漏
        m_AllDataWasLoaded = true;
    }
}
