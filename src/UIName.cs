/*
 * Runs the nickname dialog in one of two modes, chosen by whether the local user already has a
 * nickname: first-time creation with a random-name button, or editing with cancel and confirm
 * buttons. Awake wires the buttons and calls InitData to pick the mode. The confirm handlers check
 * the input locally, submit it, and call User.Local.ChangeName with a callback. The callback reads
 * GL.isChangeName to decide between closing with a success toast and clearing the input after a
 * failure toast. On success InitData runs again, so the next opening shows edit mode.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIName : MonoBehaviour
{

	private GameObject firstConfirm;
	private GameObject cancel;
	private GameObject confirm;

	private UILabel title;
	private UIInput name;
	private GameObject randomName;

	public void Awake ()
	{
		firstConfirm = transform.Find ("firstConfirm").gameObject;
		cancel = transform.Find ("cancel").gameObject;
		confirm = transform.Find ("confirm").gameObject;

		title = transform.Find ("title").GetComponent<UILabel> ();
		name = transform.Find ("name/text").GetComponent<UIInput> ();

		UIEventListener.Get (firstConfirm).onClick = CreatName;
		UIEventListener.Get (cancel).onClick = Close;
		UIEventListener.Get (confirm).onClick = ChangeName;

		randomName = transform.Find("randomName").gameObject;
		UIEventListener.Get(randomName).onClick = CreatRandonName;

		InitData ();

	}

	void Start ()
	{
	}

	void Update ()
	{
	}

	public void InitData ()
	{
		GL.isFirstPlay = string.IsNullOrEmpty (User.Local.NickName);

		if (GL.isFirstPlay)
		{
			firstConfirm.SetActive (true);
			cancel.SetActive (false);
			confirm.SetActive (false);
			randomName.SetActive (true);

			if (GL.Language == (int)Language.Chinese)
			{
				title.text = "新建昵称";
			}
			else
			{
				title.text = "Create Nick Name";
			}
		}
		else
		{
			firstConfirm.SetActive (false);
			cancel.SetActive (true);
			confirm.SetActive (true);
			randomName.SetActive (false);

			if (GL.Language == (int)Language.Chinese)
			{
				title.text = "修改昵称";
			}
			else
			{
				title.text = "Edit ";
			}
		}
	}


	public void Close (GameObject go)
	{
		if (AudioManger.Instance != null)
		{
			AudioManger.Instance.PlayGeneAudioClose (AudioCfg.Audio.mainButton);
		}
		gameObject.SetActive (false);
		name.value = string.Empty;
		name.GetComponent<UILabel> ().text = "输入新昵称...";
	}

	public void ChangeName (GameObject go)
	{
		if (AudioManger.Instance != null)
		{
            AudioManger.Instance.PlayGeneAudio(transform.gameObject, AudioCfg.Audio.mainButton, false, false, 1, false);
        }
		if (string.IsNullOrEmpty (name.value))
		{
			Helper.ToastShow ("05002", false);
			return;
		}

		// Edits accept 2 to 8 characters whatever the language, which is narrower than the English
		// creation range.
		if (name.value.Length < 2 || name.value.Length > 8)
		{
			Helper.ToastShow ("05003", false);
			return;
		}
	    
		// The user needs more than 300 gold: 300 is refused and 301 passes. The success callback
		// logs a purchase of 300.
		if(User.Local.PbCurrency.gold <= 300)
	    {
	        Helper.ToastShow("05017", false);
	        return;
	    }

		name.Submit ();

		User.Local.ChangeName (name.value, OnChangeNameSuccess);
	}

	public void CreatName (GameObject go)
	{
		if (AudioManger.Instance != null)
		{
            AudioManger.Instance.PlayGeneAudio(transform.gameObject, AudioCfg.Audio.mainButton, false, false, 1, false);
        }
            

		if (string.IsNullOrEmpty (name.value))
		{
			Helper.ToastShow ("05002", false);
			return;
		}

		// The creation length depends on the language: Chinese allows 2 to 8 characters and
		// English 4 to 16. A 3-character name therefore passes in Chinese but fails in English.
		if (GL.Language == (int)Language.Chinese)
		{
			if (name.value.Length < 2 || name.value.Length > 8)
			{
				Helper.ToastShow ("05018", false);
				return;
			}
		}
		else
		{
			if (name.value.Length < 4 || name.value.Length > 16)
			{
				Helper.ToastShow ("05003", false);
				return;
			}
		}

		name.Submit ();

		User.Local.ChangeName (name.value, OnCreatNameSuccess);
		
		// The analytics mission begun here is completed in OnCreatNameSuccess, which also begins
		// the next mission.
		if (GL.isUseTD)
        {
            TDGAMission.OnBegin("新手引导-新建昵称");
        }
            
		
	}

	/// <summary>
	/// Submits only non-empty input, and shows its own toast key when the input is empty.
	/// </summary>
	public void SendRetrunMessage ()
	{
		if (string.IsNullOrEmpty (name.value))
		{
			Helper.ToastShow ("05016", false);
			return;
		}

		name.Submit ();
	}

	void OnChangeNameSuccess ()
	{
		// The result of ChangeName arrives through GL.isChangeName rather than as a callback
		// argument, so that flag must be set before this callback runs.
		if (GL.isChangeName)
		{
			Helper.ToastShow ("05004", false);
			gameObject.SetActive (false);
			InitData ();
			name.value = string.Empty;
			if (GL.Language == (int)Language.Chinese)
			{
				name.GetComponent<UILabel> ().text = "输入新昵称...";
			}
			else
			{
				name.GetComponent<UILabel> ().text = "Please enter new nick name...";
			}

			UIMgr.GetInstance ().uiMain.ShowUI ();

		    if (GL.isUseTD)
		    {
		        TDGAItem.OnPurchase("昵称修改数量", 1, 300);
		        Dictionary<string, object> dict = new Dictionary<string, object>();
                dict.Add("更改昵称", 1);
                TalkingDataGA.OnEvent("昵称", dict);
		    }
		}
		else
		{
            Helper.ToastShow("昵称中带有敏感词语，请重新输入！", false);
            Helper.ToastShow ("05005", false);
			name.value = string.Empty;
			if (GL.Language == (int)Language.Chinese)
			{
				name.GetComponent<UILabel> ().text = "输入新昵称...";
			}
			else
			{
				name.GetComponent<UILabel> ().text = "Please enter new nick name...";
			}
		}
	}

	void OnCreatNameSuccess ()
	{
		if (GL.isChangeName)
		{
			Helper.ToastShow ("05006", false);
			gameObject.SetActive (false);
			InitData ();
			name.value = string.Empty;
			if (GL.Language == (int)Language.Chinese)
			{
				name.GetComponent<UILabel>().text = "输入新昵称";
			}
			else
			{
				name.GetComponent<UILabel>().text = "Enter new";
			}
            
			UIMgr.GetInstance().uiMain.ShowUI ();

            if (GL.isUseTD)
            {
                TDGAMission.OnBegin("新手引导-开始游戏");
                TDGAMission.OnCompleted("新手引导-新建昵称");
            }
		    

        }
		else
		{
			Helper.ToastShow ("05005", false);
			name.value = string.Empty;
			if (GL.Language == (int)Language.Chinese)
			{
				name.GetComponent<UILabel> ().text = "输入新昵称";
			}
			else
			{
				name.GetComponent<UILabel> ().text = "Enter new";
			}
		}
	}

	public void CreatRandonName(GameObject go)
	{
		// The first argument is 0 under Chinese and 1 otherwise. The callback takes the produced
		// name from User.Local.NickName.
		if (GL.Language == (int)Language.Chinese)
		{
			User.Local.RandomName (0, OnRandomNameSuccess);
		}
		else
		{
			User.Local.RandomName (1, OnRandomNameSuccess);
		}
	}

	void OnRandomNameSuccess()
	{
        Debug.Log("随机名字======="+User.Local.NickName);
        // Both the label and the input value are set, so the random name is shown and is also what
        // the confirm handlers validate.
        name.GetComponent<UILabel>().text = User.Local.NickName;
		name.value = User.Local.NickName;
	}
}
