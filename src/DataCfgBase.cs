/*
 * Base for the table classes: datas maps each row's id to its RowDataBase, and subclasses supply
 * GetFilePath and LoadDataInfo. Load() reads a TextAsset through Resources.Load, Load(byte[])
 * reads raw bytes, and both clear datas and add one entry per parsed row.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataCfgBase
{
	public string AssetPath = Application.dataPath + "/Resources/Settings/";
	public string DirectoryPath = "ConfigData/";
	
	public Dictionary<int, RowDataBase> datas = new Dictionary<int, RowDataBase>();

	public DataCfgBase()
	{

	}

	/// <summary>
	/// Subclasses must override this, because both Load methods read d.id from the returned row.
	/// </summary>
	public virtual RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		return null;
	}

	public virtual string GetFilePath()
	{
		return string.Empty;
	}
	
	public virtual string GetAssetPath()
	{
		return string.Empty;
	}

	public virtual void GenerateAsset()
	{
	}

	public void Load()
	{
		datas.Clear();
		TextAsset resdata = Resources.Load(GetFilePath()) as TextAsset;
		using (GameDataTableParser data = new GameDataTableParser())
		{
			data.ReadTableFromTextAsset(resdata, true);
			data.first();
			while (!data.eof())
			{
				RowDataBase d = LoadDataInfo(data);
				datas.Add(d.id, d);
				data.next();
			}
		}
	}

	public void Load(byte[] byteData)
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

	public RowDataBase GetOneData(int id)
	{
		RowDataBase data = null;
		
		foreach (var k in datas.Keys)
		{
			// Compares the stored row's id rather than the key; both Load methods key by id, so
			// this finds the same row a key lookup would, or returns null.
			if (datas[k].id == id)
			{
				return datas[k];
			}
		}
		
		return data;
	}

}

public class RowDataBase
{
	public int id;


	public RowDataBase()
	{
		
	}
}
