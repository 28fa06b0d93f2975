/*
 * Loads Information text entries, each holding a Chinese, an English and a ChineseTW string, from
 * Bytes/Information.bytes into datas keyed by id. The download callback passes the bytes to Load,
 * which parses them row by row with LoadDataInfo; GetData then finds an entry by id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InformationCfgRowData : RowDataBase
{
    public string chinese;
    public string english;
    public string zhhk;
}

public class InformationCfg : DataCfgBase
{
	public InformationCfg():base()
	{

	}


	public override string GetFilePath()
	{
		return DirectoryPath + "Information";
	}
	
	public override RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		InformationCfgRowData obj= new InformationCfgRowData();
		obj.id = data.GetFieldByNameAsInt("id");
		obj.chinese = data.GetFieldByNameAsString("Chinese");
		obj.english = data.GetFieldByNameAsString("English");
		obj.zhhk = data.GetFieldByNameAsString("ChineseTW");

		return obj;
	}

    public System.Collections.IEnumerator LoadData()
    {
	    return HotUpdateTools.ClientWWWLoad("Bytes/Information.bytes", LoadClientByteCallBack);
    }

    void LoadClientByteCallBack(WWW bundle)
    {
	    // A null or zero-size download returns without touching datas and without disposing the
	    // bundle.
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

	public InformationCfgRowData GetData(int id)
	{
		foreach (var k in datas.Keys)
		{
			if (k ==id)
				return datas[k] as InformationCfgRowData;
		}

		// Null here means the id is not in the loaded table, or that no table has been loaded yet.
		return null;
	}
}
