/*
 * Maps level rows, each holding a lv and an exp value, from Bytes/Lv.bytes into datas keyed by id.
 * LoadData starts the download, the callback passes the bytes to Load, and GetData returns a row
 * by id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LvCfgRowData : RowDataBase
{
	public int lv;
	public int exp;
	public LvCfgRowData():base()
	{
		
		
	}
	public LvCfgRowData(int mid,int mlv,int mexp):base()
	{
		id=mid;
		lv=mlv;
		this.exp=mexp;
		
	}
}

public class LvCfg : DataCfgBase
{
	public LvCfg()
	{

	}


	public override string GetFilePath()
	{
		return DirectoryPath + "Lv";
	}
	
	public override RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		LvCfgRowData obj= new LvCfgRowData();
		obj.id = data.GetFieldByNameAsInt("id");
		obj.lv = data.GetFieldByNameAsInt("lv");
		obj.exp = data.GetFieldByNameAsInt("exp");

		return obj;
	}

    public System.Collections.IEnumerator LoadData()
    {
	    return HotUpdateTools.ClientWWWLoad("Bytes/Lv.bytes", LoadClientByteCallBack);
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

	public LvCfgRowData GetData(int id)
	{
		foreach (var k in datas.Keys)
		{
			if (k ==id)
				return datas[k] as LvCfgRowData;
		}

		// When the id is absent, GetData falls back to the row stored under key 1002000 if the
		// table has one; for example an unknown id of 5 returns that row, and null comes back only
		// when neither the id nor 1002000 is present.
		if (datas.ContainsKey(1002000)) return datas[1002000] as LvCfgRowData;
		
		return null;
	}
}
