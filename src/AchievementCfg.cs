using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Achievement table; the client only loads it (the server tells which achievement was completed).
/// </summary>
public class AchievementCfg : DataCfgBase
{
	public AchievementCfg():base()
	{

	}


	public override string GetFilePath()
	{
		return DirectoryPath + "Achievement";
	}
	
	public override RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		RowDataBase obj= new RowDataBase();
		obj.id = data.GetFieldByNameAsInt("id");

		return obj;
	}

    public System.Collections.IEnumerator LoadData()
    {
	    return HotUpdateTools.ClientWWWLoad("Bytes/Achievement.bytes", LoadClientByteCallBack);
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
}
