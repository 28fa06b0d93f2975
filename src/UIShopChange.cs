/*
 * Shows which shapes are on display and a popup for a newly unlocked prop. Start calls
 * LoginShowShape, which splits User.Local.UserStorage.showList on '|' into entries of the form
 * x#id. For entry i, it activates the child of shape[i] named after the configured prefab for that
 * id. Update shows the left and right arrows based on the scrollbar position, and hides the share
 * widgets when MM.isHaveWeChat is false. The move handlers shift the scroll view by 300 units
 * either way.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIShopChange : MonoBehaviour
{
	GameObject PopWinProp;
	GameObject prop3D;
	UILabel name;
	GameObject black;
	GameObject popShare;
	UIScrollBar uiScrollbar;
	GameObject left;
	GameObject right;
	GameObject scroll;
	GameObject wechatText;
	/// <summary>
	/// Seven slots. LoginShowShape indexes them by entry position, so showList can hold at most
	/// seven entries.
	/// </summary>
	UILabel[] price = new UILabel[7];
	GameObject[] shape = new GameObject[7];

	void Awake()
	{
	}
	void Start()
	{
		LoginShowShape();
	}
	void Update()
	{
		// Worked values: a value of 0.5 shows both arrows, 0.1 shows only the right one, and 0.9
		// shows only the left one.
		left.SetActive(uiScrollbar.value > 0.2f && uiScrollbar.value <= 1);
		right.SetActive(uiScrollbar.value >= 0 && uiScrollbar.value < 0.8f);
		if (MM.isHaveWeChat == false)
		{
			popShare.SetActive(false);
			wechatText.SetActive(false);
		}		
	}
	public void ClosePopWin(GameObject go)
	{
		PopWinProp.SetActive(false);
	}
	public void ChangeShapeSuccess()
	{
		// When GL.isBuyProp is false, a toast is shown and the popup stays closed.
		if (GL.isBuyProp == false)
		{
			Helper.ToastShow("您已经解锁全部物品！", false);
			return;
		}
		PopWinProp.SetActive(true);
		popShare.SetActive(true);
		// Every prop model is hidden first, so only the one matching the id remains visible.
		for (int i = 0; i < prop3D.transform.childCount; i++)
		{
			prop3D.transform.GetChild(i).gameObject.SetActive(false);
		}
		// Here the whole showList string is parsed as one config id, which is then looked up three
		// times.
		if (prop3D.transform.FindChild(GameSettings.DMMObjectsCfg.GetData(int.Parse(User.Local.UserStorage.showList)).prefabName.ToString()) != null)
		{
			prop3D.transform.FindChild(GameSettings.DMMObjectsCfg.GetData(int.Parse(User.Local.UserStorage.showList)).prefabName.ToString()).gameObject.SetActive(true);
		}
		name.text = string.Empty + GameSettings.DMMObjectsCfg.GetData(int.Parse(User.Local.UserStorage.showList)).name;
	}
	public void LoginShowShape()
	{
		string strShowList = User.Local.UserStorage.showList;
		string[] showList = strShowList.Split('|');
		for (int i = 0; i < showList.Length; i++)
		{
			// s[1] holds the config id. An entry without '#' has no s[1] and throws.
			string[] s = showList[i].Split('#');
			if (shape[i].transform.Find(GameSettings.DMMObjectsCfg.GetData(int.Parse(s[1])).prefabName.ToString()) != null)
			{
				shape[i].transform.Find(GameSettings.DMMObjectsCfg.GetData(int.Parse(s[1])).prefabName.ToString()).gameObject.SetActive(true);
			}
		}
	}
	public void PopShareWechat(GameObject go)
	{
		popShare.SetActive(false);
		User.Local.WechatShare((int)ShareWechat.Shop, null);
		StartCoroutine(HideShare(0.5f));
		// The counter rises on every share, even without analytics. Its value ends the event key,
		// so the third share sends a key ending in 3.
		GL.shareSuccessCount++;
		if (GL.isUseTD)
		{
			// The order id is built from the current time. The request and its success are both
			// reported at once, for an amount of 1.00.
			string orderId = "购买部件的分享" + System.DateTime.Now;
			TDGAVirtualCurrency.OnChargeRequest(orderId, "购买部件的分享", 1.00, "CNY", 1.00, "rmb");
			TDGAVirtualCurrency.OnChargeSuccess(orderId);
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add("购买部件的分享" + GL.shareSuccessCount, 1);
			TalkingDataGA.OnEvent("分享", dict);
		}
	}
	IEnumerator HideShare(float time)
	{
		yield return new WaitForSeconds(time);
	}
	public void MoveRight(GameObject go)
	{
		// A negative x moves the content left, revealing items further to the right.
		scroll.GetComponent<UIScrollView>().MoveRelative(new Vector3(-300, 0, 0));
	}
	public void MoveLeft(GameObject go)
	{
		scroll.GetComponent<UIScrollView>().MoveRelative(new Vector3(300, 0, 0));
	}
}
