/*
 * Keeps server addresses as static state: a fixed host table, a default picked from it by index,
 * and URLs and a room id assigned at runtime.
 */
using UnityEngine;

public struct URLConfig
{
    public const string CLOUD_URL_SET_KEY = "cloud_config_url_key";
    public const string CLOUD_URL_SET_VALUE = "cloud_config_url_value";

    public static string[] URL_CFG =
   {
        @"192.168.1.250",//0
        @"192.168.1.96",//1
        @"192.168.1.85",//2
		@"192.168.1.53",//3
		@"release.server.example",//4
        @"abroad.server.example",//5                    
        @"partner.server.example",//6
       @"203.0.113.128"//7
    };
    public static string MatchMakingURL;
	public static string GamePlayURL;
    //correspond to URL_CFG 's element num
    public static string DEFAULT_URL
    {
        // Reads index 2, so reordering URL_CFG silently changes the default host.
        get {return URL_CFG[2]; }
    }
    /// <summary>
    /// Values 0 through 7 line up with the eight URL_CFG entries, so the two must change together.
    /// </summary>
    public enum EditorCloudUrl{
        CloudUrl = 0,
        SiYunLong = 1,
		ZiGuangMeng = 2,
        XuJiangTao = 3,
		ReleseServer = 4,
        AbroadServer = 5,
        TheirsServer = 6,
        TheirsServer_Test = 7,
    }

    public static string roomID;
}
