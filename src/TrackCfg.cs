/*
 * Loads the Track table from Bytes/Track.bytes, preferring an updated persistent copy, and serves
 * its rows by id. Each row holds a name, a price as text, a prefab name and other-language names.
 * Every parsed TrackCfgRowData is stored in datas, keyed by id, and is also added to GL.trackDic
 * as it is parsed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TrackCfg : DataCfgBase
{
    public TrackCfg()
    {
    }
    public override string GetFilePath()
    {
        string filepath = DirectoryPath + "Track";
        return filepath;
    }
    public override RowDataBase LoadDataInfo(GameDataTableParser data)
    {
        TrackCfgRowData rd = new TrackCfgRowData();
        rd.id = data.GetFieldByNameAsInt("id");
        rd.name = data.GetFieldByNameAsString("name");
        rd.price = data.GetFieldByNameAsString("price");
        rd.prefabName = data.GetFieldByNameAsString("Prefabname");
        rd.englishName = data.GetFieldByNameAsString("EnglishName");
        rd.Namezhhant = data.GetFieldByNameAsString("TWName");
        // Load clears datas but not this collection.
        GL.trackDic.Add(rd);
        return rd;
    }
    public IEnumerator LoadData()
    {
        return HotUpdateTools.ClientWWWLoad("Bytes/Track.bytes", LoadClientByteCallBack);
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
    /// Scans the keys; returns null when no row has that id.
    /// </summary>
    public TrackCfgRowData GetData(int id)
    {
        foreach (int rid in datas.Keys)
        {
            if (rid == id)
            {
                return datas[rid] as TrackCfgRowData;
            }
        }
        return null;
    }
}
public class TrackCfgRowData : RowDataBase
{
    public TrackCfgRowData()
    {
    }
    public string name;
    public string price;
    public string prefabName;
    public string englishName;
    public string Namezhhant;
}
