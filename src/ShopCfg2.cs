/*
 * Loads the Shop2 table from Bytes/Shop2.bytes, preferring an updated persistent copy, and serves
 * its rows by id. Its rows are ShopGiftCfgRowData, which have a diamond price in place of the Shop
 * table's price columns. The caller runs the coroutine from LoadData, and its callback fills
 * datas, keyed by id, for GetData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShopCfg2 : DataCfgBase
{
    public ShopCfg2()
    {
    }
    public override string GetFilePath()
    {
        string filepath = DirectoryPath + "Shop2";
        return filepath;
    }
    public override RowDataBase LoadDataInfo(GameDataTableParser data)
    {
        ShopGiftCfgRowData rd = new ShopGiftCfgRowData();
        rd.id = data.GetFieldByNameAsInt("id");
        rd.name = data.GetFieldByNameAsString("name");
        rd.diamond = data.GetFieldByNameAsInt("diamond");
        rd.items = data.GetFieldByNameAsString("items");
        rd.list = data.GetFieldByNameAsInt("list");
        rd.mark = data.GetFieldByNameAsInt("mark");
        rd.num = data.GetFieldByNameAsString("num");
        rd.namenew = data.GetFieldByNameAsString("namenew");
        return rd;
    }
    public IEnumerator LoadData()
    {
        return HotUpdateTools.ClientWWWLoad("Bytes/Shop2.bytes", LoadClientByteCallBack);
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
    public ShopGiftCfgRowData GetData(int id)
    {
        if (datas.ContainsKey(id))
        {
            return datas[id] as ShopGiftCfgRowData;
        }
        return null;
    }
}
public class ShopGiftCfgRowData : RowDataBase
{
    public ShopGiftCfgRowData()
    {
    }
    public string name;
    public int diamond;
    public string items;
    public int list;
    public int mark;
    public string num;
    public string namenew;
}
