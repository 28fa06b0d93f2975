/*
 * Reads Objects rows from Bytes/Objects.bytes, each with a name, a map id, gold, unlock, a prefab
 * name and two translated names, into datas keyed by id. LoadDataInfo also adds each row to
 * GL.objectsList and to GL.objectDic under its id, so one load feeds three collections.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectsCfgRowData : RowDataBase
{
	public string name;
	public int mapID;
	public int gold;
	public int unlock;
	public int prefabName;
	public string englishName;
	public string twName;
}

public class ObjectsCfg : DataCfgBase
{
	public ObjectsCfg():base()
	{

	}


	public override string GetFilePath()
	{
		return DirectoryPath + "Objects";
	}
	
	public override RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		ObjectsCfgRowData obj= new ObjectsCfgRowData();
		obj.id = data.GetFieldByNameAsInt("id");
		obj.mapID = data.GetFieldByNameAsInt("map");
		obj.name = data.GetFieldByNameAsString("name");
		obj.gold = data.GetFieldByNameAsInt("gold");
		obj.unlock = data.GetFieldByNameAsInt("unlock");
		// Prefabname is parsed as an int and kept in an int field, unlike the name columns.
		obj.prefabName = data.GetFieldByNameAsInt("Prefabname");
		obj.englishName = data.GetFieldByNameAsString("EnglishName");
		obj.twName = data.GetFieldByNameAsString("TWName");

		GL.objectsList.Add(obj);
		// The row reaches GL.objectDic before it reaches datas; nothing here clears either GL
		// collection, so a reload adds the same ids to them again.
		GL.objectDic.Add(obj.id, obj);
		return obj;
	}

    public System.Collections.IEnumerator LoadData()
    {
	    return HotUpdateTools.ClientWWWLoad("Bytes/Objects.bytes", LoadClientByteCallBack);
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

	public ObjectsCfgRowData GetData(int id)
	{
		foreach (var k in datas.Keys)
		{
			if (k ==id)
				return datas[k] as ObjectsCfgRowData;
		}

		return null;
	}
}
