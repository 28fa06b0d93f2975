using UnityEngine;

public class HotUpdateCfg
{
    /// <summary>
    /// 大资源的标识，此资源变化会导致进入的时候直接进入TOLoading的时候进去
    /// </summary>
    public static string BigVersionFileName = "info.txt";
    /// <summary>
    /// 配置的列表,文件的变化不会导致直接切换TOLoading，会在进入TOLogin之后进入TOLoading
    /// </summary>
    public static string VersionFileName = "Assets.xml";
    //服务器地址
    public static string ServerABBase = "http://res.game-cdn.example/";
    //本地流文件地址
    public static string LocalABBasePath = string.Concat(Application.streamingAssetsPath, "/");
    ///更新的表数据
    public static string LocalPersistentDataPath = string.Concat("file://", Application.persistentDataPath, "/");
}
