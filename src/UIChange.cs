/*
 * Runs a timed panel that offers three props and commits one. Awake finds slots "0" to "2", each
 * with a name label and a "shape3D" model holder, and wires the clicks. InitData then reads the
 * price shown on the submit button (config row 12) and the countdown (row 13). Start subscribes
 * ShowProp to User.Local.PropChanged, and OnDestroy removes that subscription. ShowProp stores the
 * offered ids, which a click or the timeout passes to User.Local.ConfirmChange before the panel
 * hides.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

public class UIChange : MonoBehaviour {

    GameObject[] change = new GameObject[3];
    UILabel[] name = new UILabel[3];
    GameObject[] shape = new GameObject[3];
    GameObject changeAgain;
    UILabel money;

    float time;
    UILabel timeLeft;

    bool isClose;

    List<int> propID = new List<int>();
   
    void Awake()
    {
        FindObj();   
    }

    void Start()
    {
        User.Local.PropChanged += ShowProp;   
}

    

    /// <summary>
    /// When time runs out, isClose is set. The next frame confirms propID[0] and deactivates the
    /// panel, which stops Update, so a timeout picks the first offer; ShowProp must have filled
    /// propID by then. The label truncates the remaining time, so 4.7 seconds shows as 4s.
    /// </summary>
    void Update()
    {
        if (!isClose)
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
			{
				isClose = true;
            }
        }
        else
        {
            User.Local.ConfirmChange(propID[0],ConfirmChangeSuccess);

            gameObject.SetActive(false);
        }

        if (GL.Language == 1)
            timeLeft.text = "剩余" + (int)time + "s";
        else
            timeLeft.text = "Remain" + (int)time + "s";
    }

    void OnDestroy()
    {
        User.Local.PropChanged -= ShowProp;
    }

    void FindObj()
    {
        
        changeAgain = transform.Find("submit").gameObject;
        for (int i = 0; i < 3; i++)
        {
            change[i] = transform.Find(i + "").gameObject;
            name[i] = transform.Find(i + "/name").GetComponent<UILabel>();
            UIEventListener.Get(change[i]).onClick = ChooseProp;
            shape[i] = transform.Find(i + "/shape3D").gameObject;

        }
        money = transform.Find("submit/num").GetComponent<UILabel>();
        timeLeft = transform.Find("time").GetComponent<UILabel>();

        UIEventListener.Get(changeAgain).onClick = AgainChange;
        InitData();
    }

    /// <summary>
    /// Resets the countdown and isClose. Awake runs this only once, so call it again before reusing
    /// the panel.
    /// </summary>
    public void InitData()
    {
        money.text = GameSettings.DMMPropertyCfg.GetData(12).value + "";
        time = GameSettings.DMMPropertyCfg.GetData(13).value;
        isClose = false;
    }

    void ChooseProp(GameObject go)
	{
		// The clicked slot's name "0", "1" or "2" is its index into propID, so that index must
		// exist.
		switch(int.Parse(go.transform.name)){
		case 0:
            User.Local.ConfirmChange(propID [0],ConfirmChangeSuccess);
            break;
		case 1:
            User.Local.ConfirmChange(propID [1],ConfirmChangeSuccess);
            break;
		case 2:
            User.Local.ConfirmChange(propID [2],ConfirmChangeSuccess);
			                              break; 
		}

        gameObject.SetActive(false);
	}

	void AgainChange(GameObject go)
	{
        // Compares gold with the same row 12 value shown on the button. If gold is short, it shows
        // toast "05001" and sends no request.
        if (User.Local.PbCurrency.gold < GameSettings.DMMPropertyCfg.GetData(12).value)
        {
			Helper.ToastShow("05001",true);
			return;
		}
        User.Local.AgainChange(ChangeSuccess);
	}

    void ConfirmChangeSuccess()
    {
       
    }

    void ChangeSuccess()
    {

    }
    

    /// <summary>
    /// Replaces propID with the given list. For each id, it hides every model under that slot's
    /// shape3D, activates the child named after the config prefabName, and sets name or englishName
    /// according to Language. The list can hold at most three ids, one per slot.
    /// </summary>
    public void ShowProp(List<int> id)
    {
        propID = id;
        for (int i = 0; i < id.Count; i++)
        {
            for (int m = 0; m < shape[i].transform.childCount; m++)
            {
                shape[i].transform.GetChild(m).gameObject.SetActive(false);
            }
            shape[i].transform.Find(GameSettings.DMMObjectsCfg.GetData(id[i]).prefabName.ToString()).gameObject.SetActive(true);

           
            if (GL.Language == 1)
                name[i].text = GameSettings.DMMObjectsCfg.GetData(id[i]).name;
            else
                name[i].text = GameSettings.DMMObjectsCfg.GetData(id[i]).englishName;
        }
    }
}
