/*
 * Checks a server version number against the local one and, when the server's is higher, downloads
 * each listed resource whose version rose or that is new, then stores the new version files
 * locally. CheckResourcesUpdate is the entry coroutine. It reads the plain-text big version file
 * locally and from the server, and only if the local value is lower does it run UpdateResources.
 * UpdateResources loads both asset lists into localVerInfo and serverVerInfo and hands off to
 * VersionLoadOver. From there CheckXml fills needUpInfo, and UpdateLocalFile and FinishUpdateOne
 * download the entries one at a time in a callback chain until FinishUpdate writes the version
 * files. The load callbacks pass their results through shared fields, and the update ends by
 * invoking the stored callback whether it succeeded, failed or had nothing to do.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.Globalization;
[DisallowMultipleComponent]
public class HotUpdate : MonoBehaviour
{
    /// <summary>
    /// Prefix added to this class's update log lines so they can be filtered.
    /// </summary>
    public static string LOG_FLAG = "[HotUpdate][kdv]";
    /// <summary>
    /// Both are reset to 0 at the start of each check, so a missing or empty version file counts as
    /// version 0.
    /// </summary>
    private float m_LocalBigVersion;
    private float m_ServerBigVersion;
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened component.
    /// </summary>
    public static HotUpdate Instance { get; private set; }

    /// <summary>
    /// An entry is added here when its download starts, so after a failed download the last item in
    /// this list did not complete.
    /// </summary>
    public List<ABInfo> FinishUpdateInfo { get; private set; }

    /// <summary>
    /// Keyed by each entry's Name attribute; SaveXmlToDir clears and refills these from the server
    /// and local asset lists.
    /// </summary>
    private Dictionary<string, ABInfo> serverVerInfo = new Dictionary<string, ABInfo>();
    private Dictionary<string, ABInfo> localVerInfo = new Dictionary<string, ABInfo>();


    private void Awake()
    {
        Instance = this;

        FinishUpdateInfo = new List<ABInfo>();
    }
    /// <summary>
    /// Runs only when the big version rose; both lists must be loaded before VersionLoadOver
    /// compares them, hence the two awaited loads in this order.
    /// </summary>
    IEnumerator UpdateResources()
    {
        //1.初始化本地版本文件
        yield return StartCoroutine(HotUpdateTools.ClientWWWLoad(HotUpdateCfg.VersionFileName, LoadClientVersionXmlCallBack));
        //2.请求更新配置文件
        yield return StartCoroutine(HotUpdateTools.ServerWWWLoad(HotUpdateCfg.ServerABBase + HotUpdateCfg.VersionFileName, LoadServerVersionXmlCallBack));
        //3.提取需要更新的资源进入更新
        VersionLoadOver();
    }
    /// <summary>
    /// Raw bytes of the server's asset list, kept so FinishUpdate can write them out as the new
    /// local list; null means the server list was not received.
    /// </summary>
    private byte[] m_temserver_versionfile;
    /// <summary>
    /// Raw bytes of the server's big version file, which FinishUpdate writes locally.
    /// </summary>
    private byte[] m_BigVersionByte;
    /// <summary>
    /// The callback is stored because the download chain finishes later, from FinishUpdateOne or
    /// FinishUpdate, rather than inside this coroutine.
    /// </summary>
    public IEnumerator CheckResourcesUpdate(Action updatecallback)
    {
        m_UpdateCallBack = updatecallback;
        FinishUpdateInfo.Clear();
        m_LocalBigVersion = 0;
        m_ServerBigVersion = 0;
        m_temserver_versionfile = null;
        //1.初始化本地版本文件
        yield return StartCoroutine(HotUpdateTools.ClientWWWLoad(HotUpdateCfg.BigVersionFileName, LoadClientBigVersionCallBack));
        //2.请求更新配置文件
        yield return StartCoroutine(HotUpdateTools.ServerWWWLoad(HotUpdateCfg.ServerABBase + HotUpdateCfg.BigVersionFileName, LoadServerBigVersionCallBack));
        Debug.Log(CommonMethod.getHead() + LOG_FLAG + "大版本版本号 客户端:" + m_LocalBigVersion + " 服务端:" + m_ServerBigVersion);
        // Example: local 1.2 and server 1.3 go to UpdateResources; equal values, or a server value
        // left at 0 by an empty response, skip straight to the callback.
        if (m_LocalBigVersion < m_ServerBigVersion)
        {
            // Yielding the nested iterator makes this coroutine wait until both asset lists are
            // loaded.
            yield return UpdateResources();
        }
        else
        {
            //资源不需要更新直接走TOLoading
            if (updatecallback != null)
                updatecallback();
        }
    }
    void VersionLoadOver()
    {
        // Without the server list there is nothing to compare, so the update is skipped and the
        // caller continues.
        if (m_temserver_versionfile == null)
        {
            if (m_UpdateCallBack != null)
                m_UpdateCallBack();
            return;
        }
        CheckXml();
        // A queue whose sizes add up to 0, including an empty queue, counts as nothing to
        // download; FinishUpdate(false) still records the new big version.
        if (!AnaUpdateInfo())
        {
            FinishUpdate();
            return;
        }
        UpdateLocalFile();
    }

    void LoadClientBigVersionCallBack(WWW bundle)
    {
        if (bundle != null && bundle.size != 0)
        {
            // Invariant culture makes "1.5" parse the same on devices whose locale uses a comma as
            // the decimal separator; non-numeric text throws.
            m_LocalBigVersion = float.Parse(bundle.text, CultureInfo.InvariantCulture);
            bundle.Dispose();
        }
    }

    void LoadServerBigVersionCallBack(WWW bundle)
    {
        if (bundle != null && bundle.size != 0)
        {
            // The bytes are copied before Dispose so FinishUpdate can still write them after the
            // WWW is released.
            m_BigVersionByte = new byte[bundle.bytes.Length];
            System.Array.Copy(bundle.bytes, m_BigVersionByte, bundle.bytes.Length);
            m_ServerBigVersion = float.Parse(bundle.text, CultureInfo.InvariantCulture);
            bundle.Dispose();
        }
    }

    /// <summary>
    /// Sums the Size attributes of the queued entries; example sizes 120 and 0 give 120, so
    /// downloading proceeds, while 0 and 0 return false.
    /// </summary>
    bool AnaUpdateInfo()
    {
        float totalSize = 0;
        if (needUpInfo != null)
        {
            for (int i = 0, max = needUpInfo.Count; i < max; i++)
            {
                totalSize = totalSize + needUpInfo[i].size;
            }
        }
        return totalSize > 0;
    }
    private List<ABInfo> needUpInfo;
    /// <summary>
    /// An entry is queued when it is missing locally or its server version is strictly higher.
    /// Example: server {a:2, b:1} and local {a:1, c:5} queue a and b, while c, which exists only
    /// locally, is ignored.
    /// </summary>
    public void CheckXml()
    {
        if (serverVerInfo == null || localVerInfo == null) return;

        if (needUpInfo == null) needUpInfo = new List<ABInfo>();
        needUpInfo.Clear();
        foreach (string name in serverVerInfo.Keys)
        {
            if (localVerInfo.ContainsKey(name))
            {
                if (serverVerInfo[name].version > localVerInfo[name].version)
                {
                    needUpInfo.Add(serverVerInfo[name]);
                    Debug.Log(LOG_FLAG + name + " :" + "服务器版本（" + serverVerInfo[name].version + "） |" + "客户端版本（" + localVerInfo[name].version + "）" + "(需要更新)");
                }
            }
            else
            {
                needUpInfo.Add(serverVerInfo[name]);
                Debug.Log(LOG_FLAG + name + "( " + "新加的配置，需要更新)");
            }
        }
        // This only logs a warning; every queued entry is still downloaded.
        if (needUpInfo.Count >= 2)
        {
            Debug.Log(LOG_FLAG + "需要更新的配置太多了，最好直接打到包里，要不然会第一次登陆会加载很久的！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！kdv2016-10-19");
        }
    }
    //[正式版本文件初始化
    /// <summary>
    /// 加载客户端资源配置里化
    /// </summary>
    /// <param name="bundle"></param>
    void LoadClientVersionXmlCallBack(WWW bundle)
    {
        if (bundle != null && bundle.size != 0)
        {
            //客户端上的版本文件
            XmlDocument doc = new XmlDocument();
            // Without a resolver the parser does not fetch external DTDs or entities that the
            // document references.
            doc.XmlResolver = null;
            string xml = HotUpdateTools.BytesToString(bundle.bytes);
            doc.LoadXml(xml);
            // The list comes from the persistent copy if one exists, otherwise from streaming
            // assets, as ClientWWWLoad decides.
            SaveXmlToDir(doc, localVerInfo);
            bundle.Dispose();
        }
    }
    //——正式版本文件初始化
    //[正式版本文件整理
    /// <summary>
    /// 加载服务端资源配置里化
    /// </summary>
    void LoadServerVersionXmlCallBack(WWW bundle)
    {
        if (bundle != null && bundle.size != 0)
        {
            //服务端的版本文件
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            string xml = HotUpdateTools.BytesToString(bundle.bytes);
            m_temserver_versionfile = new byte[bundle.bytes.Length];
            System.Array.Copy(bundle.bytes, m_temserver_versionfile, bundle.bytes.Length);
            Debug.Log(xml);
            doc.LoadXml(xml);
            SaveXmlToDir(doc, serverVerInfo);
            bundle.Dispose();
        }
    }
    /// <summary>
    /// Expected shape: a top-level Assets element whose children are categories, each holding
    /// entries with Name, Version and Size attributes.
    /// </summary>
    private void SaveXmlToDir(XmlDocument doc, Dictionary<string, ABInfo> dir)
    {
        if (doc == null) return;
        if (dir == null) dir = new Dictionary<string, ABInfo>();

        // Cleared so that a repeated check does not keep entries from an earlier list.
        dir.Clear();
        XmlNode XmlRoot = doc.SelectSingleNode("Assets");
        CustomXmlNode CustomRoot = new CustomXmlNode(XmlRoot);
        List<CustomXmlNode> children = CustomRoot.Children;
        for (int i = 0; i < children.Count; i++)
        {
            LoadKindOfFile(children[i], dir);
        }
    }
    private void LoadKindOfFile(CustomXmlNode CustomRoot, Dictionary<string, ABInfo> dir)
    {
        if (CustomRoot == null) return;
        // The category element's name becomes the folder part of each entry's path.
        string kindoffileName = CustomRoot.CurrentNode.Name + "/";
        for (int i = 0, max = CustomRoot.Children.Count; i < max; i++)
        {
            CustomXmlNode node = CustomRoot.Children[i];
            ABInfo data = new ABInfo();
            data.name = node.GetAttribute("Name");
            // Example: entry Name "Shop.bytes" under a category named Bytes gets the path
            // "Bytes/Shop.bytes", used both as the local file name and, after ServerABBase, as the
            // download address.
            data.path = kindoffileName + data.name;
            data.version = float.Parse(node.GetAttribute("Version"), CultureInfo.InvariantCulture);
            // Size is parsed as an integer and stored in a float; a missing or non-numeric
            // attribute throws.
            data.size = int.Parse(node.GetAttribute("Size"));
            // Keyed by Name alone, so the same Name under two categories makes Dictionary.Add
            // throw.
            dir.Add(data.name, data);
        }
    }
    //——放到版本处理管理字典里
    private void UpdateLocalFile()
    {
        // Processes the queue one entry at a time: each finished download calls back into this
        // method, and an empty queue ends the chain with FinishUpdate(true).
        if (needUpInfo != null && needUpInfo.Count > 0)
        {
            ABInfo data = needUpInfo[0];
            needUpInfo.RemoveAt(0);
            FinishUpdateInfo.Add(data);
            Debug.Log(LOG_FLAG + "Start update:" + data.name);
            StartCoroutine(LoadAsset(data, FinishUpdateOne));
        }
        else
        {
            FinishUpdate(true);
        }
    }

    private void FinishUpdateOne(ABInfo data, WWW w)
    {
        // On error the chain stops and the callback runs. The remaining entries are not fetched
        // and neither version file is written, so the next check compares against the old local
        // versions again.
        if (!string.IsNullOrEmpty(w.error))
        {
            Debug.Log(LOG_FLAG + "Update failed:" + data.name + " " + w.error);
            if (m_UpdateCallBack != null)
                m_UpdateCallBack();
            return;
        }
        //这个先存下来，可能会有id顺序的问题很他们
        HotUpdateTools.ReplaceLocalRes(data.path, w.bytes);
        //进行实际赋值
        data.LoadData(w.bytes);
        Debug.Log(LOG_FLAG + "Finish update:" + data.name);
        w.Dispose();
        w = null;
        UpdateLocalFile();
    }
    private Action m_UpdateCallBack;
    /// <summary>
    /// The version files are written only here, after every queued download has succeeded, so an
    /// interrupted update is not recorded as complete.
    /// </summary>
    private void FinishUpdate(bool isUpdate = false)
    {
        string msg = "没有最新的配置需要更新";
        if (isUpdate == true)
        {
            // The server's list replaces the local list, so the next CheckXml treats these entries
            // as current.
            HotUpdateTools.ReplaceLocalRes(HotUpdateCfg.VersionFileName, m_temserver_versionfile);
            msg = "有最新的数据需要更新";
        }
        HotUpdateTools.ReplaceLocalRes(HotUpdateCfg.BigVersionFileName, m_BigVersionByte);
        Debug.Log(LOG_FLAG + msg + "并且完成了!");
        if (m_UpdateCallBack != null)
            m_UpdateCallBack();
    }

    /// <summary>
    /// Calls finish whether or not the request failed; FinishUpdateOne checks the error itself.
    /// </summary>
    private IEnumerator LoadAsset(ABInfo data, HandleFinishDownload finish)
    {
        WWW www = new WWW(data.ServerPath);
        yield return www;
        if (finish != null) finish(data, www);
        www.Dispose();
    }

    public void LoadBytes()
    {
    }

    public delegate void HandleFinishDownload(ABInfo data, WWW www);
    public class ABInfo
    {
        public string name;
        public string path;
        public float version;
        public float size;

        /// <summary>
        /// Download address: the server base followed by the category/name path.
        /// </summary>
        public string ServerPath
        {
            get
            {
                return HotUpdateCfg.ServerABBase + path;
            }
        }
        public byte[] Data { get; private set; }

        /// <summary>
        /// A null source leaves Data unchanged.
        /// </summary>
        public void LoadData(byte[] source)
        {
            if (source == null)
                return;
            Data = new byte[source.Length];
            Array.Copy(source, Data, source.Length);
        }
    }

    public delegate void LoadXmlOver();
}
