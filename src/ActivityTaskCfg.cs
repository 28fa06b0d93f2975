/*
 * Reads the ActivityTask table (type, limit, add and three description columns) from
 * Bytes/ActivityTask.bytes into datas keyed by id, and mirrors each row into GL.activityList.
 * LoadData starts the download, the callback passes the bytes to Load, and Load calls LoadDataInfo
 * once per row.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActivityTaskCfgRowData : RowDataBase
{
	public int type;
	public string des;
	public int limit;
	public int add;
	public string endes;
	public string zhes;
}

public class ActivityTaskCfg : DataCfgBase
{
	public ActivityTaskCfg():base()
	{

	}


	public override string GetFilePath()
	{
		return DirectoryPath + "ActivityTask";
	}
	
	public override RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		ActivityTaskCfgRowData obj= new ActivityTaskCfgRowData();
		obj.id = data.GetFieldByNameAsInt("id");
 obj.type = data.GetFieldByNameAsInt("Type");
 obj.des = data.GetFieldByNameAsString("Desc");
 obj.endes = data.GetFieldByNameAsString("DescENG");
 obj.zhes = data.GetFieldByNameAsString("DescTW");
 obj.limit = data.GetFieldByNameAsInt("Limit");
 obj.add = data.GetFieldByNameAsInt("Add");
 // Nothing here clears GL.activityList, so a second load leaves two copies of every row in it.
 GL.activityList.Add(obj);

		return obj;
	}

    public System.Collections.IEnumerator LoadData()
    {
	    return HotUpdateTools.ClientWWWLoad("Bytes/ActivityTask.bytes", LoadClientByteCallBack);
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
			    // Dictionary.Add throws on a repeated id, which stops the load partway with the
			    // earlier rows kept.
			    datas.Add(d.id, d);
			    data.next();
		    }
	    }
    }

	public ActivityTaskCfgRowData GetData(int id)
	{
		foreach (var k in datas.Keys)
		{
			if (k ==id)
				return datas[k] as ActivityTaskCfgRowData;
		}

		return null;
	}
}
