/*
 * Holds the audio names the game asks for and picks a background track for the current map. Each
 * string is a lookup key: AudioManger.AudioClipFinder returns the first clip whose name is exactly
 * equal to it, so renaming a clip asset makes that lookup return null.
 */
using UnityEngine;

public class AudioCfg {
    /// <summary>
    /// Fixed names for one-shot effects. Changing a value must be matched by renaming the clip in
    /// AudioManger's general clip array, because matching is exact and case-sensitive.
    /// </summary>
    public static class Audio
    {
        public static string throwFrag = "BUFF以后扔炸弹音效";
        public static string eatBuff = "吃到BUFF";
        public static string eatSpeedBuff = "吃到加速BUFF";
        public static string leftTime = "读秒倒计时";
        public static string closeUI = "关闭按钮";
        public static string catchHider = "人类成功抓到物体";
        public static string seekerAttack = "人类攻击";
        public static string jump = "跳跃";
        public static string hiderUnlock = "物体解锁";
        public static string hiderLock = "物体锁定";
        public static string mainButton = "主界面按钮点击";
        public static string mainPlay = "主界面点开界面";
        public static string propDeath = "物体死亡音效";
        public static string victory = "我方胜利音效";
        public static string defeat = "我方失败音效";
    }

    public static class BackMusic
    {
        /// <summary>
        /// Despite the name, nothing is random: each GL.mapID maps to one fixed track name. Some
        /// maps share a track (11012 and 11024, 11016 and 11022), and any id not listed, for
        /// example 11002, returns null.
        /// </summary>
        public static string RandomBG()
        {
            if (GL.mapID == 11001)
            {
                return "主界面音乐";
            }
            if (GL.mapID == 11012)
            {
                return "健身房背景音乐";
            }
            if (GL.mapID == 11013)
            {
                return "摄影棚背景音乐";
            }
            if(GL.mapID == 11016)
            {
                return "四合院背景音乐";
            }
            if(GL.mapID == 11017)
            {
                return "游乐场背景音乐";
            }
            if(GL.mapID == 11018)
            {
                return "别墅背景音乐";
            }
            if(GL.mapID == 11019)
            {
                return "海盗船背景音乐";
            }
            if(GL.mapID == 11020)
            {
                return "西部小镇背景音乐";
            }
            if(GL.mapID == 11021)
            {
                return "小精灵场景音乐";
            }
            if(GL.mapID == 11022)
            {
                return "四合院背景音乐";
            }
            if(GL.mapID == 11023)
            {
                return "马戏团背景音乐";
            }
            if(GL.mapID == 11024)
            {
                return "健身房背景音乐";
            }
            return null;
        }
    }
}
