/*
 * Loads ChristmasExchange rows, each a reward string, a point value and a name in three languages,
 * from Bytes/ChristmasExchange.bytes into datas keyed by id. LoadData starts the download, its
 * callback hands the bytes to Load, and Load builds each row through LoadDataInfo before GetData
 * serves lookups.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChristmasExchangeCfgRowData : RowDataBase
{
	public string Reward;
	public int Point;
	public string Name;
	public string TWName;
	public string EnglishName;
}

public class ChristmasExchangeCfg : DataCfgBase
{
	public ChristmasExchangeCfg():base()
	{

	}


	public override string GetFilePath()
	{
		return DirectoryPath + "ChristmasExchange";
	}

	public override RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		ChristmasExchangeCfgRowData obj= new ChristmasExchangeCfgRowData();
		obj.id = data.GetFieldByNameAsInt("id");
		obj.Reward = data.GetFieldByNameAsString("Reward");
		obj.Point = data.GetFieldByNameAsInt("Point");
		obj.Name =data.GetFieldByNameAsString("Name");
		obj. TWName=data.GetFieldByNameAsString("TWName");
		obj.EnglishName = data.GetFieldByNameAsString("EnglishName");
		return obj;
	}

    public System.Collections.IEnumerator LoadData()
    {
	    return HotUpdateTools.ClientWWWLoad("Bytes/ChristmasExchange.bytes", LoadClientByteCallBack);
    }

    void LoadClientByteCallBack(WWW bundle)
    {
	    // Returning here keeps whatever table was loaded before, so a failed download does not
	    // empty datas.
	    if (null == bundle || bundle.size == 0)
	    {
		    return;
	    }
	    Load(bundle.bytes);
	    bundle.Dispose();
    }

    void Load(byte[] byteData)
    {
	    datas.Clear();

	    using (GameDataTableParser data = new GameDataTableParser())
	    {
		    data.ReadTableFromBytes(byteData, true);
		    data.first();
		    while (!data.eof())
		    {
			    RowDataBase d = LoadDataInfo(data);
			    // A row whose id repeats an earlier one makes Add throw, leaving datas with only
			    // the rows before it.
			    datas.Add(d.id, d);
			    data.next();
		    }
	    }
    }

	public ChristmasExchangeCfgRowData GetData(int id)
	{
		foreach (var k in datas.Keys)
		{
			if (k ==id)
				return datas[k] as ChristmasExchangeCfgRowData;
		}

		return null;
	}
}
