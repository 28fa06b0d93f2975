/*
 * Loads map points from Bytes/MapPoint.bytes into datas by id and, during Load, groups the points
 * whose seektarget is 1 into canSearchPoints by mapid. GetRandomItem and GetOneRandomItem draw
 * only from those groups, so both return null for every map until Load has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MapPointCfgRowData : RowDataBase
{
	public string name;
	public int mapid;
	public int seektarget;
}

public class MapPointCfg : DataCfgBase
{
	public MapPointCfg():base()
	{

	}


	public override string GetFilePath()
	{
		return DirectoryPath + "MapPoint";
	}
	
	public override RowDataBase LoadDataInfo(GameDataTableParser data)
	{
		MapPointCfgRowData obj= new MapPointCfgRowData();
		obj.id = data.GetFieldByNameAsInt("id");
		obj.name = data.GetFieldByNameAsString("name");
		obj.mapid = data.GetFieldByNameAsInt("mapid");
		obj.seektarget = data.GetFieldByNameAsInt("seektarget");

		return obj;
	}

	public void TraversalPoints()
	{
		Debug.LogError("  ==  "+ datas.Count );
	}

    public System.Collections.IEnumerator LoadData()
    {
	    return HotUpdateTools.ClientWWWLoad("Bytes/MapPoint.bytes", LoadClientByteCallBack);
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
			    
			    MapPointCfgRowData mapPointCfgRowData = d as MapPointCfgRowData;
			    
			    // Only points flagged seektarget 1 can be drawn at random; the others stay in
			    // datas.
			    if (mapPointCfgRowData.seektarget == 1) // 是否可以寻宝
			    {
				    if (canSearchPoints.ContainsKey(mapPointCfgRowData.mapid)) // 是否包含
				    {
					    canSearchPoints[mapPointCfgRowData.mapid].Add(mapPointCfgRowData);
				    }
				    else
				    {
					    canSearchPoints.Add(mapPointCfgRowData.mapid,new List<MapPointCfgRowData>{mapPointCfgRowData});
				    }
			    }
			    
			    
			    data.next();
		    }
	    }
    }
    
    /// <summary>
    /// Map id to its searchable points; each list starts with one element, so none is empty. Load
    /// does not clear this, so a reload adds every point again.
    /// </summary>
    private Dictionary<int,List<MapPointCfgRowData>> canSearchPoints=new Dictionary<int, List<MapPointCfgRowData>>();

	public MapPointCfgRowData GetData(int id)
	{
		foreach (var k in datas.Keys)
		{
			if (k ==id)
				return datas[k] as MapPointCfgRowData;
		}

		return null;
	}

	public List<MapPointCfgRowData> GetRandomItem(int mapid)
	{
		if (canSearchPoints.ContainsKey(mapid))
		{
			// At most five points come back. With eight candidates the list is shuffled and its
			// first five are returned as a new list; with five or fewer the stored list itself is
			// returned unshuffled, so a caller changing it changes canSearchPoints.
			int m_randomNum = 5;
			
			List<MapPointCfgRowData> m_List = canSearchPoints[mapid];
			
			if (m_randomNum < m_List.Count)
			{
				// Each index swaps with a random index from 0 to Count-1, since Range excludes its
				// int upper bound; this reorders the stored list in place.
				for (int i = 0; i < m_List.Count; i++)
				{
					int p = UnityEngine.Random.Range(0, m_List.Count);
					MapPointCfgRowData t = m_List[i];
					m_List[i] = m_List[p];
					m_List[p] = t;
				}

				return m_List.GetRange(0,m_randomNum);
			}
			else
			{
				return m_List;
			}
		}
		else
		{
			return null;
		}
	}

	public MapPointCfgRowData GetOneRandomItem(int mapid)
	{
		if (canSearchPoints.ContainsKey(mapid))
		{
			try
			{
				List<MapPointCfgRowData> m_List = canSearchPoints[mapid];

				int randomNum = UnityEngine.Random.Range(0, m_List.Count);

				return m_List[randomNum];
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return null;
			}
		}

		return null;
	}
}
