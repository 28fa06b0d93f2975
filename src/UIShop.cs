/*
 * Runs a shop panel's top-level buttons. Awake finds the child objects by path and wires their
 * clicks to handlers. It also hides the charge button when MM.isHaveCharge is false. Most click
 * handlers only play a button sound and send an analytics event; BuyMoney also re-lays-out the
 * charge list. The gold and diamond labels are rewritten from User.Local.PbCurrency every frame,
 * and ShowMoneyShop also updates gold on login messages and local user changes. Exit hides the
 * panel and asks the main UI to show its buttons again.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIShop : MonoBehaviour
{
	GameObject change;
	GameObject skin;
	GameObject name;
	GameObject charge;
	GameObject exit;
	GameObject title;
	UIToggle titleTog;
	UIToggle changeTog;
	UIToggle skinTog;
	UIToggle nameTog;
	UIToggle chargeTog;
	UILabel moneyNum;
	UILabel diamondNum;
	UIScrollView scroll;
	UIGrid uiGrid;

	void Awake()
	{
		// Every child path must exist under this transform. Find returns null for a missing child,
		// so the .gameObject or GetComponent call throws and the rest of Awake is skipped.
		change = this.transform.Find("change").gameObject;
		changeTog = change.GetComponent<UIToggle>();
		UIEventListener.Get(change).onClick = ChangeShape;
		title = this.transform.Find("title").gameObject;
		UIEventListener.Get(title).onClick = ChangeTitle;

		skin = this.transform.Find("skin").gameObject;
		skinTog = skin.GetComponent<UIToggle>();
		UIEventListener.Get(skin).onClick = ChangeSkin;


		name = this.transform.Find("name").gameObject;
		nameTog = name.GetComponent<UIToggle>();
		UIEventListener.Get(name).onClick = ChangeName;

		charge = this.transform.Find("charge").gameObject;
		chargeTog = charge.GetComponent<UIToggle>();
		UIEventListener.Get(charge).onClick = BuyMoney;

		exit = this.transform.Find("exit").gameObject;
		UIEventListener.Get(exit).onClick = Exit;
		moneyNum = this.transform.Find("money/moneyNum").GetComponent<UILabel>();
		// The diamond label sits under the "diamond" node but uses the same child name as the gold
		// label.
		diamondNum = this.transform.Find("diamond/moneyNum").GetComponent<UILabel>();
		scroll = this.transform.Find("skinPanel/scroll").GetComponent<UIScrollView>();
		uiGrid = this.transform.Find("skinPanel/scroll/Grid").GetComponent<UIGrid>();
		if (MM.isHaveCharge == false)
		{
			// Scaling to zero hides the charge button, but the object stays active in the
			// hierarchy.
			charge.transform.localScale = Vector3.zero;
		}
	}
	void Start()
	{
		// Both subscriptions are added in Start and removed in OnDestroy.
		MessageManager.Instance.Action_MSG_C2S_Login += ShowMoneyShop;
		User.Local.Changed += ShowMoneyShop;
	}
	void OnDestroy()
	{
		MessageManager.Instance.Action_MSG_C2S_Login -= ShowMoneyShop;
		User.Local.Changed -= ShowMoneyShop;
	}

	void Update()
	{
		// Until PbCurrency is set, both labels keep whatever text they already had.
		if (User.Local.PbCurrency != null)
		{
			// Concatenating with string.Empty turns the numeric amount into label text.
			moneyNum.text = string.Empty + User.Local.PbCurrency.gold;
			diamondNum.text = string.Empty + User.Local.PbCurrency.diamond;
		}
	}

	public void ChangeShape(GameObject go)
	{
		if (AudioManger.Instance != null)
		{
			AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false, false, 1, false);
		}
		if (GL.isUseTD)
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			// All five handlers send the same event name, each with its own key and a value of 1.
			dict.Add("变身", 1);
			TalkingDataGA.OnEvent("商城界面", dict);
		}
	}
	public void ChangeSkin(GameObject go)
	{
		if (AudioManger.Instance != null)
		{
			AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false, false, 1, false);
		}
		if (GL.isUseTD)
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add("皮肤", 1);
			TalkingDataGA.OnEvent("商城界面", dict);
		}
	}
	public void ChangeTitle(GameObject go)
	{
		if (AudioManger.Instance != null)
		{
			AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false, false, 1, false);
		}
		if (GL.isUseTD)
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add("称号", 1);
			TalkingDataGA.OnEvent("商城界面", dict);
		}
	}
	public void ChangeName(GameObject go)
	{
		if (AudioManger.Instance != null)
		{
			AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false, false, 1, false);
		}
		if (GL.isUseTD)
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add("修改昵称", 1);
			TalkingDataGA.OnEvent("商城界面", dict);
		}
	}
	public void BuyMoney(GameObject go)
	{
		if (AudioManger.Instance != null)
		{
			AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false, false, 1, false);
		}
		if (GL.isUseTD)
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add("购买金币", 1);
			TalkingDataGA.OnEvent("商城界面", dict);
		}
		// The same child carries both the grid and the scroll view. The grid is laid out before
		// the scroll view's position is reset.
		transform.Find("chargePanel/scroll").GetComponent<UIGrid>().Reposition();
		transform.Find("chargePanel/scroll").GetComponent<UIScrollView>().ResetPosition();
	}

	public void ShowMoneyShop()
	{
		// Only gold is refreshed here; diamonds are refreshed only in Update.
		moneyNum.text = string.Empty + User.Local.PbCurrency.gold;
	}

	public void Exit(GameObject go)
	{
		if (AudioManger.Instance != null)
		{
			AudioManger.Instance.PlayGeneAudioClose(AudioCfg.Audio.mainButton);
		}
		// Update no longer runs while the panel is inactive, so the labels stop refreshing until
		// the panel is shown again.
		NGUITools.SetActive(gameObject, false);
		UIMgr.GetInstance().uiMain.ShowAllButton();
	}
}
