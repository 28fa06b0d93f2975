/*
 * Builds a shop panel of unlockable scene parts, grouped into eight maps, and keeps it in step
 * with the player's stored unlocks and currency. Awake clones one toggle per map and one list item
 * per config row. It moves each part's 3D model into its item, then marks owned items and fills
 * the owned/total counters for the selected map. Toggle clicks change the selected map ID. Buying,
 * or a free grant seen in Update, goes through User.Local.ChangeShape, whose callback reveals the
 * new part and opens a result popup. Items are found again by their GameObject name, which is
 * always the part's config ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIShopChangeR : MonoBehaviour
{
	private GameObject scenesToggleBase;
	/// <summary>
	/// One toggle per map; this array's length sets how many toggles CreateScenesToggle clones.
	/// </summary>
	private GameObject[] scenesToggles = new GameObject[8];
	private Vector3 toggleBasePos;

	private Transform shape3D;

	/// <summary>
	/// Config rows bucketed by map ID. Each list feeds the matching scroll grid in Awake.
	/// </summary>
	private List<ObjectsCfgRowData> sceneOneDate = new List<ObjectsCfgRowData>();
	private List<ObjectsCfgRowData> sceneTwoDate = new List<ObjectsCfgRowData>();
	private List<ObjectsCfgRowData> sceneThreeDate = new List<ObjectsCfgRowData>();
	private List<ObjectsCfgRowData> sceneFourDate = new List<ObjectsCfgRowData>();
	private List<ObjectsCfgRowData> sceneFiveDate = new List<ObjectsCfgRowData>();
	private List<ObjectsCfgRowData> sceneSixDate = new List<ObjectsCfgRowData>();
	private List<ObjectsCfgRowData> sceneSevenDate = new List<ObjectsCfgRowData>();
	private List<ObjectsCfgRowData> sceneEightDate = new List<ObjectsCfgRowData>();

	/// <summary>
	/// Every cloned item across all maps, searched by name in GetObjectByID and relabelled in
	/// ChangeName.
	/// </summary>
	private List<GameObject> allObjects = new List<GameObject>();
	private List<GameObject> sceneOneObjects = new List<GameObject>();
	private List<GameObject> sceneTwoObjects = new List<GameObject>();
	private List<GameObject> sceneThreeObjects = new List<GameObject>();
	private List<GameObject> sceneFourObjects = new List<GameObject>();
	private List<GameObject> sceneFiveObjects = new List<GameObject>();
	private List<GameObject> sceneSixObjects = new List<GameObject>();
	private List<GameObject> sceneSevenObjects = new List<GameObject>();
	private List<GameObject> sceneEightObjects = new List<GameObject>();

	private GameObject sceneObjectBase;
	
	private Transform sceneOneScroll;
	private Transform sceneTwoScroll;
	private Transform sceneThreeScroll;
	private Transform sceneFourScroll;
	private Transform sceneFiveScroll;
	private Transform sceneSixScroll;
	private Transform sceneSevenScroll;
	private Transform sceneEightScroll;

	/// <summary>
	/// 已经拥有的部
	/// </summary>
	private List<int> hadObjectID = new List<int>();
	/// <summary>
	/// Order matters: index i here is the map that toggle "i", scroll "Scroll"+i and each bucket
	/// list stand for, and the same order is repeated in ListAddObjectDate and OnClickGetMapID.
	/// </summary>
	private List<int> validMapID = new List<int>{
		11018, 11012, 11013, 11019
		, 11016, 11017, 11020, 11021
	};
	
    /// <summary>
    /// 默认为别墅地图
    /// </summary>
    private int selectedMapID = 11018;

	private GameObject select;

	private UILabel hadObjectNum;
	private UILabel objectsNum;
	private UISlider rate;

	/// <summary>
	/// 场景部件数量
	/// </summary>
	private Dictionary<int, int> sceneObject = new Dictionary<int, int>();

	/// <summary>
	/// Total part count per map ID, set once per map by InstantiateObject. sceneObject holds the
	/// owned count, and their ratio drives the slider.
	/// </summary>
	private Dictionary<int, int> sceneObjectNum = new Dictionary<int, int>();

	
	private GameObject PopWinProp;
	private GameObject prop3D;
	private UILabel name;
	private GameObject black;
	private GameObject popShare;

	private UILabel ticketNum;


    void Awake()
    {
		PopWinProp = transform.parent.Find("PopWinProp").gameObject;
		prop3D = transform.parent.Find("PopWinProp/shape3D").gameObject;
		black = transform.parent.Find("PopWinProp/black").gameObject;
		name = transform.parent.Find("PopWinProp/name").GetComponent<UILabel>();
		UIEventListener.Get( black ).onClick = ClosePopWin;

		// Must be found before the InstantiateObject calls below, which take each part's model
		// from this container.
		shape3D = transform.Find("shape3D");

		popShare = transform.parent.Find("PopWinProp/share").gameObject;
		UIEventListener.Get( popShare ).onClick = PopShareWechat;

		hadObjectNum = transform.Find("rate/rateNumLabel").GetComponent<UILabel>();
		objectsNum = transform.Find("rate/rateNumLabel1").GetComponent<UILabel>();

		ticketNum = transform.Find("ticket/num").GetComponent<UILabel>();

		rate = transform.Find("rateSlider").GetComponent<UISlider>();

		select = transform.Find("select").gameObject;
		UIEventListener.Get( select ).onClick = OnClickBuyShape;

		scenesToggleBase = transform.Find("sceneToggle/sceneToggleBase").gameObject;
		toggleBasePos = scenesToggleBase.transform.position;
		CreateScenesToggle();

        // Buckets must be filled before the grids are built, and HavedObjectID must run before the
        // counters below read sceneObject.
        ListAddObjectDate();

		sceneObjectBase = transform.Find("scroll/0").gameObject;
		sceneOneScroll = transform.Find("scroll/Scroll0/Grid");
		// Each call moves models out of shape3D, so each prefab name can be placed once only.
		InstantiateObject(sceneObjectBase, sceneOneScroll, sceneOneObjects, sceneOneDate);
		sceneTwoScroll = transform.Find("scroll/Scroll1/Grid");
		InstantiateObject(sceneObjectBase, sceneTwoScroll, sceneTwoObjects, sceneTwoDate);
		sceneThreeScroll = transform.Find("scroll/Scroll2/Grid");
		InstantiateObject(sceneObjectBase, sceneThreeScroll, sceneThreeObjects, sceneThreeDate);
		sceneFourScroll = transform.Find("scroll/Scroll3/Grid");
		InstantiateObject(sceneObjectBase, sceneFourScroll, sceneFourObjects, sceneFourDate);
		sceneFiveScroll = transform.Find("scroll/Scroll4/Grid");
		InstantiateObject(sceneObjectBase, sceneFiveScroll, sceneFiveObjects, sceneFiveDate);
		sceneSixScroll = transform.Find("scroll/Scroll5/Grid");
		InstantiateObject(sceneObjectBase, sceneSixScroll, sceneSixObjects, sceneSixDate);
		sceneSevenScroll = transform.Find("scroll/Scroll6/Grid");
		InstantiateObject(sceneObjectBase, sceneSevenScroll, sceneSevenObjects, sceneSevenDate);
		sceneEightScroll = transform.Find("scroll/Scroll7/Grid");
		InstantiateObject(sceneObjectBase, sceneEightScroll, sceneEightObjects, sceneEightDate);

		HavedObjectID();
		InitObject();

		// Assumes storage holds an unlock entry for the default map; otherwise the sceneObject
		// lookup throws. Example: 3 owned of 12 sets the slider to 0.25.
		objectsNum.text = sceneObjectNum[selectedMapID].ToString();
		hadObjectNum.text = sceneObject[selectedMapID].ToString();
		rate.value = (float)sceneObject[selectedMapID] / (float)sceneObjectNum[selectedMapID];

		// Both subscriptions are removed in OnDestroy so that User.Local keeps no reference to a
		// destroyed panel.
		User.Local.ChangeLanguage += ChangeName;

		User.Local.Changed += ShowTickets;
		ShowTickets();
    }

    void Update()
    {
        // Polls a global flag each frame. The true argument requests the free path, and clearing
        // the flag afterwards makes one grant cause one call.
        if ( GL.isGetFreeObject )
        {
            User.Local.ChangeShape(selectedMapID, true, ChangeShapeSuccess);
            GL.isGetFreeObject = false;
        }
    }

    void OnDestroy()
	{
        User.Local.ChangeLanguage -= ChangeName;
		User.Local.Changed -= ShowTickets;
	}

	private void CreateScenesToggle()
	{
		// Each clone is named by its index ("0" to "7"). OnClickGetMapID turns that name back into
		// a map ID, and the toggle activates the scroll of the same index.
		for( int i = 0; i < scenesToggles.Length; i++ )
		{
			GameObject obj = Instantiate(scenesToggleBase) as GameObject;
			obj.SetActive(true);

			obj.transform.parent = transform.Find("sceneToggle/Grid");
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = Vector3.zero;

			obj.name = i.ToString();
			obj.GetComponent<UIToggledObjects>().activate.Add(transform.Find("scroll/Scroll" + i).gameObject);

			UIEventListener.Get( obj ).onClick = OnClickGetMapID;

			scenesToggles[i] = obj;
		}

		// Each toggle gets both its label text and a localization key on its selected and
		// unselected faces, so the key takes over when the language changes.
		scenesToggles[0].transform.Find("select/text").GetComponent<UILabel>().text = "别墅";
		scenesToggles[0].transform.Find("select/text").GetComponent<UILocalize>().key = "02103";
		scenesToggles[0].transform.Find("noselect/text").GetComponent<UILabel>().text = "别墅";
		scenesToggles[0].transform.Find("noselect/text").GetComponent<UILocalize>().key = "02103";

		scenesToggles[1].transform.Find("select/text").GetComponent<UILabel>().text = "健身房";
		scenesToggles[1].transform.Find("select/text").GetComponent<UILocalize>().key = "02104";
		scenesToggles[1].transform.Find("noselect/text").GetComponent<UILabel>().text = "健身房";
		scenesToggles[1].transform.Find("noselect/text").GetComponent<UILocalize>().key = "02104";

		scenesToggles[2].transform.Find("select/text").GetComponent<UILabel>().text = "摄影棚";
		scenesToggles[2].transform.Find("select/text").GetComponent<UILocalize>().key = "02105";
		scenesToggles[2].transform.Find("noselect/text").GetComponent<UILabel>().text = "摄影棚";
		scenesToggles[2].transform.Find("noselect/text").GetComponent<UILocalize>().key = "02105";

		scenesToggles[3].transform.Find("select/text").GetComponent<UILabel>().text = "海盗船";
		scenesToggles[3].transform.Find("select/text").GetComponent<UILocalize>().key = "02106";
		scenesToggles[3].transform.Find("noselect/text").GetComponent<UILabel>().text = "海盗船";
		scenesToggles[3].transform.Find("noselect/text").GetComponent<UILocalize>().key = "02106";

		scenesToggles[4].transform.Find("select/text").GetComponent<UILabel>().text = "避暑山庄";
		scenesToggles[4].transform.Find("select/text").GetComponent<UILocalize>().key = "02135";
		scenesToggles[4].transform.Find("noselect/text").GetComponent<UILabel>().text = "避暑山庄";
		scenesToggles[4].transform.Find("noselect/text").GetComponent<UILocalize>().key = "02135";

		scenesToggles[5].transform.Find("select/text").GetComponent<UILabel>().text = "儿童乐园";
		scenesToggles[5].transform.Find("select/text").GetComponent<UILocalize>().key = "02108";
		scenesToggles[5].transform.Find("noselect/text").GetComponent<UILabel>().text = "儿童乐园";
		scenesToggles[5].transform.Find("noselect/text").GetComponent<UILocalize>().key = "02108";

		scenesToggles[6].transform.Find("select/text").GetComponent<UILabel>().text = "西部小镇";
		scenesToggles[6].transform.Find("select/text").GetComponent<UILocalize>().key = "02132";
		scenesToggles[6].transform.Find("noselect/text").GetComponent<UILabel>().text = "西部小镇";
		scenesToggles[6].transform.Find("noselect/text").GetComponent<UILocalize>().key = "02132";

		scenesToggles[7].transform.Find("select/text").GetComponent<UILabel>().text = "精灵花园";
		scenesToggles[7].transform.Find("select/text").GetComponent<UILocalize>().key = "02133";
		scenesToggles[7].transform.Find("noselect/text").GetComponent<UILabel>().text = "精灵花园";
		scenesToggles[7].transform.Find("noselect/text").GetComponent<UILocalize>().key = "02133";
	}

	private void ListAddObjectDate()
	{
		// Walks the global config dictionary once and sorts every row into the bucket for its map
		// ID. Rows whose map ID is not one of the eight cases are left out of the shop.
		IEnumerator<KeyValuePair<int, ObjectsCfgRowData>> _enum = GL.objectDic.GetEnumerator();
		ObjectsCfgRowData data = new ObjectsCfgRowData();

		for ( int i = 0; i < GL.objectDic.Keys.Count; i++ )
		{
			if( _enum.MoveNext() )
			{
				data = _enum.Current.Value;
			}

			switch( data.mapID )
			{
			case 11018:
					sceneOneDate.Add(data);
					break;
			case 11012:
					sceneTwoDate.Add(data);
					break;
			case 11013:
					sceneThreeDate.Add(data);
					break;
			case 11019:
					sceneFourDate.Add(data);
					break;
			case 11016:
					sceneFiveDate.Add(data);
					break;
			case 11017:
					sceneSixDate.Add(data);
					break;
			case 11020:
					sceneSevenDate.Add(data);
					break;
			case 11021:
					sceneEightDate.Add(data);
					break;
			}
		}
	}

	/// <summary>
	/// Clones the item template once per row into the given grid, records the clones in objs and
	/// allObjects, and stores the map's total under the first row's map ID. The list must hold at
	/// least one row, since dates[0] is read after the loop.
	/// </summary>
	private void InstantiateObject(GameObject obj, Transform trans, List<GameObject> objs, List<ObjectsCfgRowData> dates)
	{
		for( int i = 0; i < dates.Count; i++ )
		{
			GameObject o = Instantiate(obj) as GameObject;
			// The model is looked up by the row's prefab name among shape3D's current children.
			GameObject shape = shape3D.transform.Find(dates[i].prefabName.ToString()).gameObject;
			shape.SetActive(true);

			// Local position and scale are saved first. SetParent keeps world placement by
			// default, which would change the local values, so they are restored after
			// reparenting.
			Vector3 pos = shape.transform.localPosition;
			Vector3 scale = shape.transform.localScale;

			shape.transform.SetParent(o.transform.Find("shape3D"));
			shape.transform.localScale = scale;
			shape.transform.localPosition = pos;

			o.transform.SetParent(trans);
			o.transform.localScale = Vector3.one;
			// The ID-as-name is what GetObjectByID, ChangeName and InitObject rely on.
			o.name = dates[i].id.ToString();
			// Language 1 selects the row's name field; any other value selects the English name.
			if( GL.Language == 1 )
			{
				o.transform.Find("title").GetComponent<UILabel>().text = dates[i].name;
			}
			else
			{
				o.transform.Find("title").GetComponent<UILabel>().text = dates[i].englishName;
			}
            // Items start in the locked look. InitObject or ShowShape hides bottom and kuangMask
            // for owned parts.
            o.transform.Find("bottom").gameObject.SetActive(true);
			// Lets drags that start on an item scroll the grid's scroll view.
			o.GetComponent<UIDragScrollView>().scrollView = trans.GetComponent<UIScrollView>();

			o.SetActive(true);

			objs.Add(o);
		}

		allObjects.AddRange(objs);

		sceneObjectNum.Add(dates[0].mapID, objs.Count);
	}

	/// <summary>
	/// Runs on ChangeLanguage. It parses each item's name back into its config ID and rereads the
	/// title with the same language rule as InstantiateObject.
	/// </summary>
	public void ChangeName()
	{
		for( int i = 0; i < allObjects.Count; i++ )
		{
			if( GL.Language == 1 )
			{
				allObjects[i].transform.Find("title").GetComponent<UILabel>().text = GameSettings.DMMObjectsCfg.GetData(int.Parse(allObjects[i].name)).name;
			}
			else
			{
				allObjects[i].transform.Find("title").GetComponent<UILabel>().text = GameSettings.DMMObjectsCfg.GetData(int.Parse(allObjects[i].name)).englishName;
			}
		}
	}

	/// <summary>
	/// t通过ID获取部件物体
	/// </summary>
	/// <param name="id">Identifier.</param>
	private GameObject GetObjectByID(int id)
	{
		// Linear scan comparing names as strings; returns null when no item has that ID.
		for( int i = 0; i < allObjects.Count; i++ )
		{
			if( allObjects[i].name.Equals(id.ToString()) )
			{
				return allObjects[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Collects unlocked part IDs from storage for the eight shop maps only, and records each map's
	/// owned count. A map ID that appears twice in storage would make Dictionary.Add throw.
	/// </summary>
	private void HavedObjectID()
	{
		for( int i = 0; i < User.Local.UserStorage.mapObject.Count; i++ )
		{
			int mapID = User.Local.UserStorage.mapObject[i].mapId;
			for( int j = 0; j < validMapID.Count; j++ )
			{
				if( mapID == validMapID [j] )
				{
					hadObjectID.AddRange( User.Local.UserStorage.mapObject[i].unlockId );

					sceneObject.Add(mapID, User.Local.UserStorage.mapObject[i].unlockId.Count);
				}
			}
		}
	}

	private void InitObject()
	{
		// Unlocked IDs with no matching item are skipped by the null check.
		for( int i = 0; i < hadObjectID.Count; i++ )
		{
			GameObject go = GetObjectByID(hadObjectID[i]);
            if (go != null)
            {
                go.transform.Find("bottom").gameObject.SetActive(false);
                go.transform.Find("kuangMask").gameObject.SetActive(false);
            }
        }
	}

	public void OnClickGetMapID( GameObject go )
	{
		if (null != AudioManger.Instance) AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false, false);

		// Re-lays out and rewinds the grid this toggle shows, using the toggle's first activated
		// object.
		go.GetComponent<UIToggledObjects>().activate[0].transform.Find("Grid").GetComponent<UIGrid>().Reposition();
		go.GetComponent<UIToggledObjects>().activate[0].GetComponent<UIScrollView>().ResetPosition();
		switch( go.name )
		{
		case "0":
			selectedMapID = 11018;
			break;
		case "1":
			selectedMapID = 11012;
			break;
		case "2":
			selectedMapID = 11013;
			break;
		case "3":
			selectedMapID = 11019;
			break;
		case "4":
			selectedMapID = 11016;
			break;
		case "5":
			selectedMapID = 11017;
			break;
		case "6":
			selectedMapID = 11020;
			break;
		case "7":
			selectedMapID = 11021;
			break;
		}

		// Refreshes the three counters for the newly selected map, in the same way Awake does for
		// the default map.
		objectsNum.text = sceneObjectNum[selectedMapID].ToString();
		hadObjectNum.text = sceneObject[selectedMapID].ToString();
		rate.value = (float)sceneObject[selectedMapID]/(float)sceneObjectNum[selectedMapID];
    }

	public void OnClickBuyShape( GameObject go )
	{
		if (null != AudioManger.Instance) AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false, false);

		// The request is blocked only when the player has no part coupon and also less gold than
		// the price in gold-shop row 1205000. Either one is enough to continue.
		if ( User.Local.PbCurrency.PartsCoupon < 1 && User.Local.PbCurrency.gold < GameSettings.DMMGoldShopCfg.GetData(1205000).price )
		{
			Helper.ToastShow("05008");
			return;
		}

        // False requests the paid path. The result arrives through ChangeShapeSuccess.
        User.Local.ChangeShape(selectedMapID, false, ChangeShapeSuccess);
    }
	
	/// <summary>
	/// Unlocks the item visually and adds one to the owned count of the currently selected map, so
	/// the new part is assumed to belong to that map.
	/// </summary>
	private void ShowShape(int id)
	{
		GameObject go = GetObjectByID(id);
		go.transform.Find("bottom").gameObject.SetActive(false);
		go.transform.Find("kuangMask").gameObject.SetActive(false);
		
		sceneObject[selectedMapID]++;
		objectsNum.text = sceneObjectNum[selectedMapID].ToString();
		hadObjectNum.text = sceneObject[selectedMapID].ToString();
		rate.value = (float)sceneObject[selectedMapID]/(float)sceneObjectNum[selectedMapID];
	}

	public void ChangeShapeSuccess()
	{
		// A false GL.isBuyProp after ChangeShape shows a toast and leaves the panel unchanged.
		if( !GL.isBuyProp )
		{
			Helper.ToastShow("05009");
			return;
		}

		// showList is parsed as the ID of the part just obtained, then the same ID is passed to
		// the popup.
		ShowShape(int.Parse(User.Local.UserStorage.showList));

        UIMgr.GetInstance().PopWinPanel.SetActive(true);
        UIMgr.GetInstance().uiPopWin.Init(int.Parse(User.Local.UserStorage.showList), 1);

		// Analytics are reported only when GL.isUseTD is set.
		if( GL.isUseTD )
		{
			TDGAItem.OnPurchase("部件售卖数量：", 1, 30d);
			Dictionary<string, object> dic = new Dictionary<string, object>();
			dic.Add(GameSettings.DMMObjectsCfg.GetData(int.Parse(User.Local.UserStorage.showList)).name + "消费：", 1);
			TalkingDataGA.OnEvent("部件", dic);
		}
	}

	public void PopShareWechat( GameObject go )
	{
		// The share button is hidden before the share call.
		popShare.SetActive(false);
		User.Local.WechatShare(1);
		StartCoroutine(HideShare(0.5f));
		
		GL.shareSuccessCount++;

		if( GL.isUseTD )
		{
			// The current time is appended to the transaction ID so that each share report gets
			// its own ID.
			string transactionID = "购买部件的分享" + System.DateTime.Now;
			TDGAVirtualCurrency.OnChargeRequest(
				transactionID,
				"购买部件的分享",
				1,
				"CNY",
				1,
				"rmb"
				);
			TDGAVirtualCurrency.OnChargeSuccess(transactionID);

			Dictionary<string, object> dic = new Dictionary<string, object>();
			dic.Add("购买部件的分享" + GL.shareSuccessCount, 1);
			TalkingDataGA.OnEvent("分享", dic);
		}
	}

	private IEnumerator HideShare( float time )
	{
		yield return new WaitForSeconds(time);
	}

	public void ClosePopWin( GameObject go )
	{
		// The selected map's ID is passed to CheckReward before the popup closes.
		User.Local.CheckReward(selectedMapID);
		PopWinProp.SetActive(false);
	}

	/// <summary>
	/// Runs on every User.Local.Changed and once from Awake. The coupon label is set only when
	/// currency data exists.
	/// </summary>
	public void ShowTickets()
	{
		if( User.Local.PbCurrency != null )
		{
			ticketNum.text = string.Empty + User.Local.PbCurrency.PartsCoupon;
		}

		// With at least one coupon the "give" face is shown. Otherwise, including when currency
		// data is null, the "buy" face is shown.
		if( User.Local.PbCurrency != null && User.Local.PbCurrency.PartsCoupon > 0 )
		{
			select.transform.Find("give").gameObject.SetActive(true);
			select.transform.Find("buy").gameObject.SetActive(false);
		}
		else
		{
			select.transform.Find("give").gameObject.SetActive(false);
			select.transform.Find("buy").gameObject.SetActive(true);
		}
	}
}
