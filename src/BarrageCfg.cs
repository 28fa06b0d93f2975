/*
 * Parses the barrage table from Bytes/Barrage.bytes into datas keyed by id, each row holding names
 * in several languages, a prefab name and a time. LoadData starts the download through
 * HotUpdateTools; the callback hands the bytes to Load, which clears datas and builds one row per
 * record with LoadDataInfo.
 */
using System.Collections.Generic;
using UnityEngine;

public class BarrageCfgRowData : RowDataBase
{
	public string name;
	public string englishPrefabName;
	public int time;
	public string prefabName;
	public string englishName;
	public string zhhkName;
}

public class BarrageCfg : DataCfgBase
{
	public BarrageCfg():base()
	{

	}


	public override string GetFilePath()
	{
		return DirectoryPath + "Title";
	}
	
	public override RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		BarrageCfgRowData obj= new BarrageCfgRowData();
		obj.id = data.GetFieldByNameAsInt("id");
		obj.name = data.GetFieldByNameAsString("name");
		obj.englishName = data.GetFieldByNameAsString("EnglishName");
		obj.prefabName = data.GetFieldByNameAsString("Prefabname");
		obj.zhhkName= data.GetFieldByNameAsString("TWName");
		obj.time = data.GetFieldByNameAsInt("time");

		return obj;
	}

    public System.Collections.IEnumerator LoadData()
    {
	    return HotUpdateTools.ClientWWWLoad("Bytes/Barrage.bytes", LoadClientByteCallBack);
    }

    void LoadClientByteCallBack(WWW bundle)
    {
	    if (null == bundle || bundle.size == 0)
	    {
		    return;
	    }
	    // Load reads bundle.bytes, so it has to run before the bundle is disposed.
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
			    datas.Add(d.id, d);
			    data.next();
		    }
	    }
    }

	public BarrageCfgRowData GetData(int id)
	{
		foreach (var k in datas.Keys)
		{
			if (k ==id)
				return datas[k] as BarrageCfgRowData;
		}
		// Unlike the other tables' GetData, a missing id here is logged at error level before null
		// is returned.
		Debug.LogError("dmm :  null    BarrageCfgRowData.GetData( "+id);
		return null;
	}
}
