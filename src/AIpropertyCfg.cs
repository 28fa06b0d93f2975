/*
 * Turns the AIproperty table's rows into AIpropertyCfgRowData objects, kept by id in the inherited
 * datas. The caller runs LoadData as a coroutine. Its callback passes the downloaded bytes to the
 * inherited Load, and GetData then looks a row up.
 */
using System.Collections.Generic;
using UnityEngine;

public class AIpropertyCfgRowData : RowDataBase
{
	public int perceivedRange;
	public int attackRange;
	public int movingSpeed;
	public int attackProbability;
}

/// <summary>
/// AI properties, one row per AI level (the row id is the level the server gives the AI).
/// </summary>
public class AIpropertyCfg : DataCfgBase
{
	public AIpropertyCfg():base()
	{

	}


	public override string GetFilePath()
	{
		return DirectoryPath + "AIproperty";
	}
	
	public override RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		AIpropertyCfgRowData obj= new AIpropertyCfgRowData();
		obj.id = data.GetFieldByNameAsInt("id");
		// The column names must match exactly: a missing column makes the parser throw
		// ArgumentException, and an empty cell reads as 0.
		obj.perceivedRange = data.GetFieldByNameAsInt("PerceivedRange");
		obj.attackRange = data.GetFieldByNameAsInt("AttackRange");
		obj.movingSpeed = data.GetFieldByNameAsInt("MovingSpeed");
		obj.attackProbability = data.GetFieldByNameAsInt("AttackProbability");

		return obj;
	}

    public System.Collections.IEnumerator LoadData()
    {
	    return HotUpdateTools.ClientWWWLoad("Bytes/AIproperty.bytes", LoadClientByteCallBack);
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

	public AIpropertyCfgRowData GetData(int id)
	{
		// Walks every key instead of indexing, so an id that is absent gives null rather than
		// throwing.
		foreach (var k in datas.Keys)
		{
			if (k ==id)
				return datas[k] as AIpropertyCfgRowData;
		}

		return null;
	}
}
