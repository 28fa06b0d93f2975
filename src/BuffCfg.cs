/*
 * Turns Bytes/Buff.bytes into BuffCfgRowData entries (name, prefab name, type, add, time, style)
 * stored in datas by id. LoadData returns the HotUpdateTools download coroutine with
 * LoadClientByteCallBack as its callback; the callback calls Load, which walks the parsed table
 * with first, eof and next and builds each row in LoadDataInfo.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuffCfgRowData : RowDataBase
{

	public string name;
	public string prefabname;
	public int type;
	public int add;
	public int time;
	public int style;
}

public class BuffCfg : DataCfgBase
{
	public BuffCfg():base()
	{

	}


	public override string GetFilePath()
	{
		return DirectoryPath + "Buff";
	}
	
	public override RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		BuffCfgRowData obj= new BuffCfgRowData();
		obj.id = data.GetFieldByNameAsInt("id");
		obj.name = data.GetFieldByNameAsString("name");
		obj.prefabname = data.GetFieldByNameAsString("prefabname");
		obj.type = data.GetFieldByNameAsInt("type");
		obj.add = data.GetFieldByNameAsInt("add");
		obj.time = data.GetFieldByNameAsInt("time");
		obj.style = data.GetFieldByNameAsInt("style");

		return obj;
	}

    public System.Collections.IEnumerator LoadData()
    {
	    return HotUpdateTools.ClientWWWLoad("Bytes/Buff.bytes", LoadClientByteCallBack);
    }

    void LoadClientByteCallBack(WWW bundle)
    {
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
			    datas.Add(d.id, d);
			    data.next();
		    }
	    }
    }

	/// <summary>
	/// Scans the keys one at a time instead of indexing, with the same result: null when the id is
	/// absent or when the stored row is not a BuffCfgRowData.
	/// </summary>
	public BuffCfgRowData GetData(int id)
	{
		foreach (var k in datas.Keys)
		{
			if (k ==id)
				return datas[k] as BuffCfgRowData;
		}

		return null;
	}
}
