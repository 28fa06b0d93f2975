/*
 * Holds helpers shared by the updater and the table loaders. They read a file through WWW from the
 * persistent folder or, failing that, from streaming assets. They also fetch a server address,
 * decode bytes as UTF-8 and write downloaded bytes into the persistent folder. Both loaders report
 * through a HandleBundleCallBack once the request is done, even when it failed.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class HotUpdateTools
{
    public delegate void HandleBundleCallBack(WWW data);
    /// <summary>
    /// 将byte[]转换成string
    /// </summary>
    /// <param name="mbyte"></param>
    /// <returns></returns>
    public static string BytesToString(byte[] mbyte)
    {
        UTF8Encoding utf8 = new UTF8Encoding();
        return utf8.GetString(mbyte);
    }
    /// <summary>
    /// 替换本地资源
    /// </summary>
    /// <param name="fileName">文件名</param>
    /// <param name="data">字节</param>
    public static void ReplaceLocalRes(string fileName, byte[] data)
    {
        string basePath = Path.GetFullPath(Application.persistentDataPath);
        // The trailing separator stops a sibling folder whose name merely begins with the same
        // text from passing the prefix check.
        string baseDir = basePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        // Example: "Bytes/Shop.bytes" resolves inside the folder and is written; "../x.txt"
        // resolves outside it, so the call logs an error and writes nothing.
        string path = Path.GetFullPath(Path.Combine(basePath, fileName));
        if (!path.StartsWith(baseDir, StringComparison.Ordinal))
        {
            Debug.LogError("ReplaceLocalRes: path outside persistentDataPath: " + fileName);
            return;
        }
        FileInfo file = new FileInfo(path);
        if (!file.Directory.Exists)
        {
            file.Directory.Create();
        }
        // FileMode.Create replaces any existing file of that name.
        FileStream mFileStream = new FileStream(path, System.IO.FileMode.Create);
        mFileStream.Write(data, 0, data.Length);
        mFileStream.Flush();
        mFileStream.Close();
    }
    static string WWWPath2FilePath(string wwwpath)
    {
        Regex reg = new Regex(@"^file://");
        Match str = reg.Match(wwwpath);
        if (str.Success)
        {
            return wwwpath.Replace(str.Value, string.Empty);
        }
        else
        {
            return wwwpath;
        }
    }
    public static IEnumerator ClientWWWLoad(string path, HandleBundleCallBack cb)
    {
        WWW bundle = null;
        string filepath = HotUpdateCfg.LocalPersistentDataPath + path;
        // A persistent copy written by an earlier update takes precedence over the one shipped in
        // streaming assets.
        if (!File.Exists(WWWPath2FilePath(filepath)))
        {
            filepath = HotUpdateCfg.LocalABBasePath + path;
        }
        bundle = new WWW(filepath);
        while (!bundle.isDone) { yield return new WaitForEndOfFrame(); }
        yield return bundle;
        // Called even when the request failed; callers check the size before using the data.
        if (cb != null) cb(bundle);
    }

    public static IEnumerator ServerWWWLoad(string path, HandleBundleCallBack cb)
    {
        Debug.Log("资源服地址：ServerWWWLoad（" + path);
        WWW bundle = new WWW(path);
        yield return bundle;
        if (cb != null) cb(bundle);
    }
}
