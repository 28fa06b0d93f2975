/*
 * Loads the Property table from Bytes/Property.bytes through ClientWWWLoad, so an updated
 * persistent copy is used when present, and serves its rows by id. LoadData only returns the load
 * coroutine for the caller to run. Its callback parses the bytes into PropertyCfgRowData rows
 * stored in datas, keyed by id, and GetData reads them back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PropertyCfg : DataCfgBase
{
    public PropertyCfg()
    {
    }
    public override string GetFilePath()
    {
        string filepath = DirectoryPath + "Property";
        return filepath;
    }
    public override RowDataBase LoadDataInfo(GameDataTableParser data)
    {
        PropertyCfgRowData rd = new PropertyCfgRowData();
        rd.id = data.GetFieldByNameAsInt("id");
        rd.value = data.GetFieldByNameAsInt("value");
        rd.desc = data.GetFieldByNameAsString("desc");
        return rd;
    }
    public IEnumerator LoadData()
    {
        return HotUpdateTools.ClientWWWLoad("Bytes/Property.bytes", LoadClientByteCallBack);
    }
    void LoadClientByteCallBack(WWW bundle)
    {
        // An empty or missing file skips Load, so rows from an earlier load stay in place.
        if (bundle != null && bundle.size != 0)
        {
            Load(bundle.bytes);
            bundle.Dispose();
        }
    }
    void Load(byte[] byteData)
    {
        // Cleared first so that reloading replaces the rows instead of adding to them.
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
    /// Scans the keys for a match and returns null when no row has that id, including before any
    /// load.
    /// </summary>
    public PropertyCfgRowData GetData(int id)
    {
        foreach (int rid in datas.Keys)
        {
            if (rid == id)
            {
                return datas[rid] as PropertyCfgRowData;
            }
        }
        return null;
    }
}
public class PropertyCfgRowData : RowDataBase
{
    public PropertyCfgRowData()
    {
    }
    public int value;
    public string desc;
}
