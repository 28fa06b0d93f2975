/*
 * Loads the Title table from Bytes/Title.bytes, preferring an updated persistent copy, and serves
 * its rows by id. Each row holds names and prefab names for several languages and a time value.
 * Every parsed TitleCfgRowData is stored in datas, keyed by id, and is also added to GL.titleDic
 * as it is parsed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TitleCfg : DataCfgBase
{
    public TitleCfg()
    {
    }
    public override string GetFilePath()
    {
        string filepath = DirectoryPath + "Title";
        return filepath;
    }
    public override RowDataBase LoadDataInfo(GameDataTableParser data)
    {
        TitleCfgRowData rd = new TitleCfgRowData();
        rd.id = data.GetFieldByNameAsInt("id");
        rd.name = data.GetFieldByNameAsString("name");
        rd.time = data.GetFieldByNameAsInt("time");
        rd.prefabName = data.GetFieldByNameAsString("Prefabname");
        rd.englishName = data.GetFieldByNameAsString("EnglishName");
        rd.englishPrefabName = data.GetFieldByNameAsString("EnglishPrefabname");
        // The TW columns fill zhhkName and prefabName_zhhant.
        rd.zhhkName = data.GetFieldByNameAsString("TWName");
        rd.prefabName_zhhant = data.GetFieldByNameAsString("TWPrefabName");
        // Load clears datas but not this collection.
        GL.titleDic.Add(rd);
        return rd;
    }
    public IEnumerator LoadData()
    {
        return HotUpdateTools.ClientWWWLoad("Bytes/Title.bytes", LoadClientByteCallBack);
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
    public TitleCfgRowData GetData(int id)
    {
        foreach (int rid in datas.Keys)
        {
            if (rid == id)
            {
                return datas[rid] as TitleCfgRowData;
            }
        }
        return null;
    }
}
public class TitleCfgRowData : RowDataBase
{
    public TitleCfgRowData()
    {
    }
    public string name;
    public string englishPrefabName;
    public int time;
    public string prefabName;
    public string englishName;
    public string zhhkName;
    public string prefabName_zhhant;
}
