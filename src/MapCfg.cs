/*
 * Loads the Map table from Bytes/Map.bytes into datas keyed by id, each row holding a mapid and a
 * name in several languages, and records every row's id in GL.totalMapID. LoadData starts the
 * download, its callback gives the bytes to Load, and Load calls LoadDataInfo for each row.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapCfgRowData : RowDataBase
{
	public int mapid;
	public string name;
	public string chineseName;
	public string englishName;
	public string zhhkName;
}

public class MapCfg : DataCfgBase
{
	public MapCfg():base()
	{

	}


	public override string GetFilePath()
	{
		return DirectoryPath + "Map";
	}
	
	public override RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		MapCfgRowData obj= new MapCfgRowData();
		obj.id = data.GetFieldByNameAsInt("id");
		obj.mapid = data.GetFieldByNameAsInt("mapid");
		obj.name = data.GetFieldByNameAsString("name");
		obj.chineseName = data.GetFieldByNameAsString("NameCN");
		obj.englishName = data.GetFieldByNameAsString("NameEN");
		obj.zhhkName = data.GetFieldByNameAsString("NameTW");
		// The id, not mapid, goes into GL.totalMapID, and nothing here clears that list, so a
		// reload appends each id again.
		GL.totalMapID.Add(obj.id);
		return obj;
	}

    public System.Collections.IEnumerator LoadData()
    {
	    return HotUpdateTools.ClientWWWLoad("Bytes/Map.bytes", LoadClientByteCallBack);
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
	/// Matches on the dictionary key, which is the row id, not mapid.
	/// </summary>
	public MapCfgRowData GetData(int id)
	{
		foreach (var k in datas.Keys)
		{
			if (k == id)
				return datas[k] as MapCfgRowData;
		}

		return null;
	}
}
