/*
 * Loads the Share table from Bytes/Share.bytes, preferring an updated persistent copy, and serves
 * its rows by id. The caller runs the coroutine from LoadData. Its callback parses each row's id,
 * text and title into ShareCfgRowData and stores them in datas, keyed by id, and GetData reads
 * them back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShareCfg : DataCfgBase
{
    public ShareCfg()
    {
    }
    public override string GetFilePath()
    {
        string filepath = DirectoryPath + "Share";
        return filepath;
    }
    public override RowDataBase LoadDataInfo(GameDataTableParser data)
    {
        ShareCfgRowData rd = new ShareCfgRowData();
        rd.id = data.GetFieldByNameAsInt("id");
        rd.text = data.GetFieldByNameAsString("text");
        rd.title = data.GetFieldByNameAsString("title");
        return rd;
    }
    public IEnumerator LoadData()
    {
        return HotUpdateTools.ClientWWWLoad("Bytes/Share.bytes", LoadClientByteCallBack);
    }
    void LoadClientByteCallBack(WWW bundle)
    {
        // An empty or missing file skips Load, so earlier rows remain.
        if (bundle != null && bundle.size != 0)
        {
            Load(bundle.bytes);
            bundle.Dispose();
        }
    }
    void Load(byte[] byteData)
    {
        // Cleared so that a reload replaces the rows.
        datas.Clear();
        using (GameDataTableParser parse = new GameDataTableParser())
        {
            parse.ReadTableFromBytes(byteData, true);
            parse.first();
            while (!parse.eof())
            {
                RowDataBase rd = LoadDataInfo(parse);
                datas.Add(rd.id, rd);
                parse.next();
            }
        }
    }
    /// <summary>
    /// Returns null when no key matches the id.
    /// </summary>
    public ShareCfgRowData GetData(int id)
    {
        foreach (int rid in datas.Keys)
        {
            if (rid == id)
            {
                return datas[rid] as ShareCfgRowData;
            }
        }
        return null;
    }
}
public class ShareCfgRowData : RowDataBase
{
    public ShareCfgRowData()
    {
    }
    public string text;
    public string title;
}
