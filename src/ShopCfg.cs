/*
 * Loads the Shop table from Bytes/Shop.bytes, preferring an updated persistent copy, and serves
 * its rows by id. The caller runs the coroutine returned by LoadData. Its callback parses each row
 * into ShopCfgRowData, with integer price, list and mark columns and the rest kept as text, and
 * stores them in datas, keyed by id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShopCfg : DataCfgBase
{
    public ShopCfg()
    {
    }
    public override string GetFilePath()
    {
        string filepath = DirectoryPath + "Shop";
        return filepath;
    }
    public override RowDataBase LoadDataInfo(GameDataTableParser data)
    {
        ShopCfgRowData rd = new ShopCfgRowData();
        rd.id = data.GetFieldByNameAsInt("id");
        rd.name = data.GetFieldByNameAsString("name");
        rd.rmb = data.GetFieldByNameAsInt("rmb");
        rd.items = data.GetFieldByNameAsString("items");
        rd.list = data.GetFieldByNameAsInt("list");
        rd.usd = data.GetFieldByNameAsString("usd");
        rd.mark = data.GetFieldByNameAsInt("mark");
        rd.num = data.GetFieldByNameAsString("num");
        rd.markId = data.GetFieldByNameAsString("markId");
        // Read from the NameNew column; the Shop2 table spells it namenew.
        rd.namenew = data.GetFieldByNameAsString("NameNew");
        return rd;
    }
    public IEnumerator LoadData()
    {
        return HotUpdateTools.ClientWWWLoad("Bytes/Shop.bytes", LoadClientByteCallBack);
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
    /// A direct key lookup that returns null for an unknown id.
    /// </summary>
    public ShopCfgRowData GetData(int id)
    {
        if (datas.ContainsKey(id))
        {
            return datas[id] as ShopCfgRowData;
        }
        return null;
    }
}
public class ShopCfgRowData : RowDataBase
{
    public ShopCfgRowData()
    {
    }
    public string name;
    public string namenew;
    public int rmb;
    public string items;
    public string usd;
    public int list;
    public int mark;
    public string num;
    public string markId;

}
