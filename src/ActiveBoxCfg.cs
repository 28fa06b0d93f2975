/*
 * Loads the ActiveBox table from Bytes/ActiveBox.bytes into datas keyed by id, and also appends
 * every parsed row to GL.boxList. LoadData hands the download coroutine to HotUpdateTools, whose
 * callback feeds the bytes to Load, which parses them row by row through LoadDataInfo.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActiveBoxCfgRowData : RowDataBase
{
	public int point;
	public string reward;
	public string des;
}

public class ActiveBoxCfg : DataCfgBase
{
	public ActiveBoxCfg():base()
	{

	}


	public override string GetFilePath()
	{
		return DirectoryPath + "ActiveBox";
	}
	
	public override RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		ActiveBoxCfgRowData obj= new ActiveBoxCfgRowData();
		obj.id = data.GetFieldByNameAsInt("id");
 obj.point = data.GetFieldByNameAsInt("Point");
 obj.reward = data.GetFieldByNameAsString("Reward");
 obj.des = data.GetFieldByNameAsString("Desc");
 // Load clears only datas and nothing here clears GL.boxList, so each reload appends the rows to
 // it again.
 GL.boxList.Add(obj);

		return obj;
	}

    public System.Collections.IEnumerator LoadData()
    {
	    return HotUpdateTools.ClientWWWLoad("Bytes/ActiveBox.bytes", LoadClientByteCallBack);
    }

    void LoadClientByteCallBack(WWW bundle)
    {
	    // A missing or empty download returns early and leaves datas as it was.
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

	public ActiveBoxCfgRowData GetData(int id)
	{
		foreach (var k in datas.Keys)
		{
			if (k ==id)
				return datas[k] as ActiveBoxCfgRowData;
		}

		return null;
	}
}
