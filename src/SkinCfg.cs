/*
 * Loads the skin table from Bytes/SkinNew.bytes, preferring an updated persistent copy, and serves
 * its rows by id. Each parsed SkinCfgRowData is stored in datas. LoadDataInfo also adds each row
 * to GL.skinDic, GL.skins and GL.PriceSkins, so those collections fill as a side effect of
 * loading. GetData never returns null for an unknown id and falls back to a fixed row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkinCfg : DataCfgBase
{
    public SkinCfg()
    {
    }
    public override string GetFilePath()
    {
        string filepath = DirectoryPath + "SkinNew";
        return filepath;
    }
    public override RowDataBase LoadDataInfo(GameDataTableParser data)
    {
        SkinCfgRowData rd = new SkinCfgRowData();
        rd.id = data.GetFieldByNameAsInt("id");
        rd.name = data.GetFieldByNameAsString("name");
        // The Price column is stored in the gold field as text.
        rd.gold = data.GetFieldByNameAsString("Price");
        rd.init = data.GetFieldByNameAsInt("init");
        rd.prefabName = data.GetFieldByNameAsString("Prefabname");
        rd.text = data.GetFieldByNameAsString("Description");
        rd.englishName = data.GetFieldByNameAsString("EnglishName");
        rd.englishText = data.GetFieldByNameAsString("EnglishDescription");
        rd.Namezhhant = data.GetFieldByNameAsString("TWName");
        rd.Descriptionzhhant = data.GetFieldByNameAsString("TWDescription");

        // Load clears only datas, not these three collections.
        GL.skinDic.Add(rd.id, rd);
        GL.skins.Add(rd);
        GL.PriceSkins.Add(rd);
        return rd;
    }
    public IEnumerator LoadData()
    {
        return HotUpdateTools.ClientWWWLoad("Bytes/SkinNew.bytes", LoadClientByteCallBack);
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
    public SkinCfgRowData GetData(int id)
    {
        if (datas.ContainsKey(id))
        {
            return datas[id] as SkinCfgRowData;
        }
        // An unknown id falls back to the row with id 1001001, so that row must be in the table.
        return datas[1001001] as SkinCfgRowData;
    }
}
public class SkinCfgRowData : RowDataBase
{
    public SkinCfgRowData()
    {
    }
    public string name;
    public string gold;
    public int init;
    public string prefabName;
    public string text;
    public string englishName;
    public string englishText;
    public string Namezhhant;
    public string Descriptionzhhant;
}
