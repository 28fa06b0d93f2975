/*
 * Loads the Box table from Bytes/Box.bytes, keeping each row's id and its OpenTime column (stored
 * as time) in datas. LoadData downloads the file, the callback passes its bytes to Load, and
 * GetData looks rows up afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoxCfgRowData : RowDataBase
{
	public int time;

}

public class BoxCfg : DataCfgBase
{
	public BoxCfg():base()
	{

	}


	public override string GetFilePath()
	{
		return DirectoryPath + "Box";
	}
	
	public override RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		BoxCfgRowData obj= new BoxCfgRowData();
		obj.id = data.GetFieldByNameAsInt("id");
		obj.time = data.GetFieldByNameAsInt("OpenTime");

		return obj;
	}

    public System.Collections.IEnumerator LoadData()
    {
	    return HotUpdateTools.ClientWWWLoad("Bytes/Box.bytes", LoadClientByteCallBack);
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
	    // Clearing first makes a reload replace the table instead of merging into it; a repeated
	    // id in the file still throws from Add.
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

	public BoxCfgRowData GetData(int id)
	{
		foreach (var k in datas.Keys)
		{
			if (k ==id)
				return datas[k] as BoxCfgRowData;
		}

		return null;
	}
}
