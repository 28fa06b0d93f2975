/*
 * Holds the Color table: ColorShopCfg reads Bytes/Color.bytes into ColorCfgRowData entries keyed
 * by id, each with four integer channels and three string channels. LoadData downloads the file,
 * its callback passes the bytes to Load, and Load fills datas row by row through LoadDataInfo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ColorCfgRowData : RowDataBase
{
	public int r;
	public int g;
	public int b;
	public int a;
	public string rr;
	public string gg;
	public string bb;

	public ColorCfgRowData():base()
	{
		
		
	}
	/// <summary>
	/// Builds a row in code without going through the table parser; the string channels have no
	/// alpha counterpart, so only r, g and b get one.
	/// </summary>
	public ColorCfgRowData(int mid,int mr,int mg,int mb,int ma,string mrr,string mgg,string mbb):base()
	{
		id=mid;
		r=mr;
		g=mg;
		b=mb;
		this.a=ma;
		rr=mrr;
		gg=mgg;
		bb=mbb;
		

	}
}

public class ColorShopCfg : DataCfgBase
{
	public ColorShopCfg()
	{

	}


	public override string GetFilePath()
	{
		return DirectoryPath + "Color";
	}
	
	public override RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		ColorCfgRowData obj= new ColorCfgRowData();
		obj.id = data.GetFieldByNameAsInt("id");
		obj.r = data.GetFieldByNameAsInt("colorr");
		obj.g = data.GetFieldByNameAsInt("colorg");
		obj.b = data.GetFieldByNameAsInt("colorb");
		obj.a = data.GetFieldByNameAsInt("colora");
		// The string channels come from their own columns and are not computed from r, g and b, so
		// the two sets only agree if the table keeps them in step.
		obj.rr = data.GetFieldByNameAsString("colorr16");
		obj.gg = data.GetFieldByNameAsString("colorg16");
		obj.bb = data.GetFieldByNameAsString("colorb16");
		return obj;
	}

    public System.Collections.IEnumerator LoadData()
    {
	    return HotUpdateTools.ClientWWWLoad("Bytes/Color.bytes", LoadClientByteCallBack);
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

	public ColorCfgRowData GetData(int id)
	{
		foreach (var k in datas.Keys)
		{
			if (k ==id)
				return datas[k] as ColorCfgRowData;
		}

		return null;
	}
}
