/*
 * Loads the Sign table from Bytes/Sign.bytes, preferring an updated persistent copy, and serves
 * its rows by id. The caller runs the coroutine from LoadData. Its callback parses each row's day,
 * type, reward and spare reward as integers and its first and cycle rewards as text into
 * SignCfgRowData, stored in datas and keyed by id.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class SignCfg : DataCfgBase
{
    public SignCfg()
    {
    }
    public override string GetFilePath()
    {
        string filepath = DirectoryPath + "Sign";
        return filepath;
    }
    public override RowDataBase LoadDataInfo(GameDataTableParser data)
    {
        SignCfgRowData rd = new SignCfgRowData();
        rd.id = data.GetFieldByNameAsInt("id");
        // These columns are read by their capitalized names, such as Day and Type.
        rd.day = data.GetFieldByNameAsInt("Day");
        rd.type = data.GetFieldByNameAsInt("Type");
        rd.reward = data.GetFieldByNameAsInt("Reward");
        rd.spareReward = data.GetFieldByNameAsInt("SpareReward");
        rd.firstReward = data.GetFieldByNameAsString("FirstReward");
        rd.cycleReward = data.GetFieldByNameAsString("CycleReward");
        return rd;
    }
    public IEnumerator LoadData()
    {
        return HotUpdateTools.ClientWWWLoad("Bytes/Sign.bytes", LoadClientByteCallBack);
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
    public SignCfgRowData GetData(int id)
    {
        foreach (int rid in datas.Keys)
        {
            if (rid == id)
            {
                return datas[rid] as SignCfgRowData;
            }
        }
        return null;
    }
}
public class SignCfgRowData : RowDataBase
{
    public SignCfgRowData()
    {
    }
    public int day;
    public int type;
    public int reward;
    public int spareReward;
    public string firstReward;
    public string cycleReward;
}
