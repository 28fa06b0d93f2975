/*
 * Reads the GoldShop table from Bytes/GoldShop.bytes into GoldCfgRowData entries keyed by id, each
 * a name and a price. LoadData starts the download, the callback hands its bytes to Load, and Load
 * rebuilds datas through LoadDataInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoldCfgRowData : RowDataBase
{
	public string name;
	public int price;
	public GoldCfgRowData():base()
	{
		
		
	}
	public GoldCfgRowData(int mid,string mname,int mprice):base()
	{
		id=mid;
		name=mname;
		this.price=mprice;
		
	}
}

public class GoldShopCfg : DataCfgBase
{
	public GoldShopCfg():base()
	{

	}


	public override string GetFilePath()
	{
		return DirectoryPath + "GoldShop";
	}
	
	public override RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		GoldCfgRowData obj= new GoldCfgRowData();
		obj.id = data.GetFieldByNameAsInt("id");
		obj.name = data.GetFieldByNameAsString("name");
		// price is filled from the column named gold; the three-argument constructor sets the same
		// fields without the parser.
		obj.price = data.GetFieldByNameAsInt("gold");

		return obj;
	}

    public System.Collections.IEnumerator LoadData()
    {
	    return HotUpdateTools.ClientWWWLoad("Bytes/GoldShop.bytes", LoadClientByteCallBack);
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

    /// <summary>
    /// This Load has the same signature as the public one in DataCfgBase and hides it, so a call
    /// through a DataCfgBase reference runs the base version instead.
    /// </summary>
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

	public GoldCfgRowData GetData(int id)
	{
		foreach (var k in datas.Keys)
		{
			if (k ==id)
				return datas[k] as GoldCfgRowData;
		}

		return null;
	}
}
