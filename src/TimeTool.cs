/*
 * Converts between DateTime and Unix-style second counts, checks whether two such counts fall on
 * different calendar days, and formats integer durations as clock strings. Both conversions build
 * the same 1970-01-01 start point through TimeZone.CurrentTimeZone.ToLocalTime, so
 * ConvertUnix2DateTime undoes ConvertDateTime2Unix, and IsChangeDay relies on that to rebuild
 * dates.
 */
using UnityEngine;
using System;

public class TimeTool
{
    /// <summary>
    /// 获取当前时间　以UNIX时间戳　方式
    /// </summary>
    /// <returns></returns>
    public static double GetCurTimeUnix()
    {
        return ConvertDateTime2Unix(DateTime.Now);
    }

    /// <summary>
    /// Unix时间戳　转　DateTime   时间戳以秒来记录的
    /// </summary>
    public static DateTime ConvertUnix2DateTime(double d)
    {
        DateTime time = DateTime.MinValue;
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        time = startTime.AddSeconds(d);
        return time;
    }

    /// <summary>
    /// DateTime        时间格式转换为Unix时间戳格式
    /// </summary>
    /// <param name="time"> DateTime时间格式</param>
    /// <returns> Unix时间戳格式</returns>
    public static double ConvertDateTime2Unix(DateTime time)
    {
        double intResult = 0;
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // TotalSeconds keeps the fraction, so the result carries sub-second precision as a double.
        intResult = (time - startTime).TotalSeconds;
        return intResult;
    }
    #region 判断是否跨天
    public static bool IsChangeDay(double one, double two)
    {
        DateTime time1 = ConvertUnix2DateTime(one);
        DateTime time2 = ConvertUnix2DateTime(two);
        // Year, month and day are compared separately, so 23:59 and 00:01 of the next day count as
        // a change even though they are two minutes apart.
        if (time1.Year != time2.Year)
        {
            return true;
        }
        else if (time1.Month != time2.Month)
        {
            return true;
        }
        else if (time1.Day != time2.Day)
        {
            return true;
        }
        return false;
    }
    #endregion

    public static string Time2Normal(int time)
    {
        // 计算时分秒
        int s = time;
        // Hours are neither wrapped at 24 nor padded; e.g. 3725 gives 1, 2 and 5, returned as
        // "1:02:05".
        int hh = s / 3600;
        s -= hh * 3600;
        int mm = s / 60;
        s -= mm * 60;
        int ss = s;
        return hh + ":" + GetLegalFormat(mm) + ":" + GetLegalFormat(ss);
    }

    public static string Time2Normal2(int time)
    {
        // 计算时分秒
        int s = time;
        // Input is milliseconds; e.g. 65432 gives mm 1, ss 5 and ms 4320, and 4320 / 100 yields
        // hundredths 43, so "01:05:43".
        int mm = s / (1000 * 60);
        s -= mm * (1000 * 60);
        int ss = s / 1000;
        int ms = s % 1000 * 10;
        return GetLegalFormat(mm) + ":" + GetLegalFormat(ss) + ":" + GetLegalFormat(ms / 100);
    }

    private static string GetLegalFormat(int value)
    {
        if (value < 10)
        {
            return "0" + value;
        }
        else
        {
            return value.ToString();
        }
    }
}
