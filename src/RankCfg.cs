/*
 * Loads the Rank table from Bytes/Rank.bytes, using an updated persistent copy when one exists,
 * and serves its rows by id. LoadData returns the coroutine for the caller to run. Its callback
 * parses each row's id and three text columns into RankCfgRowData and stores them in datas, keyed
 * by id, for GetData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RankCfg : DataCfgBase
{
    public RankCfg()
    {
    }
    public override string GetFilePath()
    {
        string filepath = DirectoryPath + "Rank";
        return filepath;
    }
    public override RowDataBase LoadDataInfo(GameDataTableParser data)
    {
        RankCfgRowData rd = new RankCfgRowData();
        rd.id = data.GetFieldByNameAsInt("id");
        rd.Rank = data.GetFieldByNameAsString("Rank");
        rd.Rank1Reward = data.GetFieldByNameAsString("Rank1Reward");
        rd.Rank2Reward = data.GetFieldByNameAsString("Rank2Reward");
        return rd;
    }
    public IEnumerator LoadData()
    {
        return HotUpdateTools.ClientWWWLoad("Bytes/Rank.bytes", LoadClientByteCallBack);
    }
    void LoadClientByteCallBack(WWW bundle)
    {
        // An empty or missing file skips Load and leaves any earlier rows in place.
        if (bundle != null && bundle.size != 0)
        {
            Load(bundle.bytes);
            bundle.Dispose();
        }
    }
    void Load(byte[] byteData)
    {
        // Cleared so that a reload replaces the table.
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
    /// Walks the keys one by one; returns null when no row has that id.
    /// </summary>
    public RankCfgRowData GetData(int id)
    {
        foreach (int rid in datas.Keys)
        {
            if (rid == id)
            {
                return datas[rid] as RankCfgRowData;
            }
        }
        return null;
    }
}
public class RankCfgRowData : RowDataBase
{
    public RankCfgRowData()
    {
    }
    public string Rank;
    public string Rank1Reward;
    public string Rank2Reward;
}
