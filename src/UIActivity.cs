/*
 * Shows the activity-task list and the reward boxes, building task rows from GL task data and box
 * rows from DMMAcitveBoxCfg, and keeps them current. Awake caches the child widgets and subscribes
 * RefreshInfo to User.Local.ActivityChanged; Start builds rows in CreatItem and then sets their
 * texts in InitLanguage. Rows are kept in activityObj and awardObj, whose positions RefreshInfo
 * and InitLanguage map back to task and box indexes, and each row's name holds its index so the
 * click handlers can parse it back. A task's go button hides the panel and opens another screen; a
 * box click asks User.Local to open the award.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIActivity : MonoBehaviour 
{
    GameObject item;

    GameObject award;

    UIScrollView uiscroll;

    UIGrid uigrid;

    GameObject close;

    UILabel nowActive;

    UISlider uiSlider;

    /// <summary>
    /// Time.time of the last accepted box click; starting at 0, so clicks in the first second of
    /// play are ignored.
    /// </summary>
    float clickTime;

    /// <summary>
    /// Rows in creation order; the fifth entry (position 4) shows task index 6, which InitLanguage
    /// and RefreshInfo both assume.
    /// </summary>
    List<GameObject> activityObj = new List<GameObject>();

    /// <summary>
    /// Box rows; position i holds box config id i + 1.
    /// </summary>
    List<GameObject> awardObj = new List<GameObject>();

    void Awake()
    {
        item = transform.Find("infoScroll/item").gameObject;
        award = transform.Find("button/award").gameObject;
        close = transform.Find("close").gameObject;
        UIEventListener.Get(close).onClick = ClosePanel;
        uiscroll = transform.Find("infoScroll").GetComponent<UIScrollView>();
        uigrid = transform.Find("infoScroll").GetComponent<UIGrid>();
        nowActive = transform.Find("text/now").GetComponent<UILabel>();
        uiSlider = transform.Find("totalSlider").GetComponent<UISlider>();
        // Added here and removed in OnDestroy, so refreshes keep arriving while the panel is
        // hidden and stop only when it is destroyed.
        User.Local.ActivityChanged += new System.Action(this.RefreshInfo);
    }

    void Start()
    {
        CreatItem();
        InitLanguage();
    }

    void OnEnable()
    {
        // Unity calls OnEnable before Start, so on the first enable activityObj is still empty and
        // InitLanguage returns early; Start calls it again once the rows exist.
        InitLanguage();
    }

    void OnDestroy()
    {
        // A new delegate over the same target and method compares equal, so this removes the
        // handler added in Awake.
        User.Local.ActivityChanged -= new System.Action(this.RefreshInfo);
    }

    void ClosePanel(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudioClose(AudioCfg.Audio.mainButton);
        }
        gameObject.SetActive(false);
    }

    public void InitLanguage()
    {
        if (activityObj == null)
            return;
        if (activityObj.Count <= 0)
            return;
        for(int i = 0; i < activityObj.Count; i++)
        {
            // Language 1 picks the des text; any other value picks endes.
            if (GL.Language == 1)//中文
            {
                // Position 4 holds the row for task index 6, so its text comes from config id 7
                // rather than 5.
                if (i == 4)
                    activityObj[i].transform.Find("name").GetComponent<UILabel>().text = GameSettings.DMMActivityTaskCfg.GetData(7).des;
                else
                    activityObj[i].transform.Find("name").GetComponent<UILabel>().text = GameSettings.DMMActivityTaskCfg.GetData((i + 1)).des;
            }
            else
            {
                if (i == 4)
                    activityObj[i].transform.Find("name").GetComponent<UILabel>().text = GameSettings.DMMActivityTaskCfg.GetData(7).endes;
                else
                activityObj[i].transform.Find("name").GetComponent<UILabel>().text = GameSettings.DMMActivityTaskCfg.GetData((i + 1)).endes;
            }
        }
    }

    void CreatItem()
    {
        for (int i = 0; i < GL.activityList.Count; i++)
        {
            // Task indexes 4 and 5 are skipped by jumping to 6; with seven tasks the loop builds
            // rows for 0, 1, 2, 3 and 6, then the increment reaches 7 and ends it. Config ids are
            // index + 1 throughout.
            if (i == 4 || i == 5)
                i = 6;
            // The template is hidden so only clones show; each clone is parented beside it and
            // activated at the end.
            item.SetActive(false);
            GameObject newItem = GameObject.Instantiate(item.gameObject) as GameObject;
            newItem.transform.parent = item.transform.parent;
            newItem.transform.localScale = item.transform.localScale;
            // Rows start 56 units apart by task index; uigrid.Reposition below lays the grid's
            // children out again.
            newItem.transform.localPosition = new Vector3(0, (0 - (56 * i)), 0);

            newItem.transform.Find("progress").GetComponent<UILabel>().text = GL.userActiveTask[i].progress + "/" + GameSettings.DMMActivityTaskCfg.GetData(i + 1).limit;
            // The background shows on odd indexes only, giving alternating stripes.
            newItem.transform.Find("bg").gameObject.SetActive(!(i % 2 == 0));
            // The float cast avoids integer division; e.g. progress 2 with limit 5 gives 0.4.
            newItem.transform.Find("slider").GetComponent<UISlider>().value = (float)GL.userActiveTask[i].progress / GameSettings.DMMActivityTaskCfg.GetData(i + 1).limit;
            // The name stores the task index; ActivityClick reads it back from the go button's
            // parent.
            newItem.transform.name = i.ToString();

            // State 0 shows the go button; any other state shows done.
            if (GL.userActiveTask[i].state == 0)
            {
                newItem.transform.Find("go").gameObject.SetActive(true);
                newItem.transform.Find("done").gameObject.SetActive(false);
            }
            else
            {
                newItem.transform.Find("go").gameObject.SetActive(false);
                newItem.transform.Find("done").gameObject.SetActive(true);
            }
            newItem.transform.Find("slider/Foreground").gameObject.SetActive(!(GL.userActiveTask[i].progress == 0));
            UIEventListener.Get(newItem.transform.Find("go").gameObject).onClick = ActivityClick;
            newItem.SetActive(true);
            activityObj.Add(newItem);
        }
        for (int i = 0; i < GL.boxList.Count; i++)
        {
            award.SetActive(false);
            GameObject newAward = GameObject.Instantiate(award.gameObject) as GameObject;
            newAward.transform.parent = award.transform.parent;
            newAward.transform.localScale = award.transform.localScale;
            // Boxes sit along x by their point threshold, point * 3 - 240, so a 30-point box lands
            // at -150.
            newAward.transform.localPosition = new Vector3((GameSettings.DMMAcitveBoxCfg.GetData(i + 1).point) * 3 - 240, 0, 0);
            newAward.transform.Find("sign/num").GetComponent<UILabel>().text = GameSettings.DMMAcitveBoxCfg.GetData(i + 1).point + "";
            newAward.transform.name = i.ToString();
            UIEventListener.Get(newAward.transform.Find("lock").gameObject).onClick = AwardClick;
            newAward.SetActive(true);

            // A box whose id is in activeBoxList is already opened: unlock sprite, no effect.
            // Otherwise it stays locked, and the effect shows only once the active points reach
            // its threshold, marking it claimable.
            if (GL.activeBoxList.Contains(i + 1))
            {
                newAward.transform.Find("lock").GetComponent<UISprite>().spriteName = "unlock";
                newAward.transform.Find("effect").gameObject.SetActive(false);
            }
            else
            {
                newAward.transform.Find("lock").GetComponent<UISprite>().spriteName = "lock";
                if (User.Local.UserActive.active >= GameSettings.DMMAcitveBoxCfg.GetData(i + 1).point)
                    newAward.transform.Find("effect").gameObject.SetActive(true);
                else
                    newAward.transform.Find("effect").gameObject.SetActive(false);
            }
            awardObj.Add(newAward);
        }
        // Re-lays the grid after every row is added and moves the scroll view back to its start.
        uigrid.Reposition();
        uiscroll.ResetPosition();

        nowActive.text = "" + User.Local.UserActive.active;
        // The overall bar is measured against box id 4's threshold; e.g. 60 points against 120
        // gives 0.5.
        uiSlider.value = (float)User.Local.UserActive.active / (float)GameSettings.DMMAcitveBoxCfg.GetData(4).point;//当前活力与一个计划比
        uiSlider.transform.FindChild("Foreground").gameObject.SetActive(!(User.Local.UserActive.active == 0));
    }

    public void RefreshInfo()
    {
        // Updates existing rows in place and never creates any, so if ActivityChanged fires before
        // CreatItem has run only the totals change.
        for (int i = 0; i < activityObj.Count; i++)
        {
            // Position 4 is the row built for task index 6, so it reads userActiveTask[6] and
            // config id 7.
            if (i == 4)
            {
                activityObj[i].transform.Find("progress").GetComponent<UILabel>().text = GL.userActiveTask[6].progress + "/" + GameSettings.DMMActivityTaskCfg.GetData(7).limit;
                activityObj[i].transform.Find("slider").GetComponent<UISlider>().value = (float)GL.userActiveTask[6].progress / GameSettings.DMMActivityTaskCfg.GetData(7).limit;
                activityObj[i].transform.Find("slider/Foreground").gameObject.SetActive(!(GL.userActiveTask[6].progress == 0));
                if (GL.userActiveTask[6].state == 0)
                {
                    activityObj[i].transform.Find("go").gameObject.SetActive(true);
                    activityObj[i].transform.Find("done").gameObject.SetActive(false);
                }
                else
                {
                    activityObj[i].transform.Find("go").gameObject.SetActive(false);
                    activityObj[i].transform.Find("done").gameObject.SetActive(true);
                }
            }
            else
            {
                activityObj[i].transform.Find("progress").GetComponent<UILabel>().text = GL.userActiveTask[i].progress + "/" + GameSettings.DMMActivityTaskCfg.GetData(i + 1).limit;
                activityObj[i].transform.Find("slider").GetComponent<UISlider>().value = (float)GL.userActiveTask[i].progress / GameSettings.DMMActivityTaskCfg.GetData(i + 1).limit;
                activityObj[i].transform.Find("slider/Foreground").gameObject.SetActive(!(GL.userActiveTask[i].progress == 0));
                if (GL.userActiveTask[i].state == 0)
                {
                    activityObj[i].transform.Find("go").gameObject.SetActive(true);
                    activityObj[i].transform.Find("done").gameObject.SetActive(false);
                }
                else
                {
                    activityObj[i].transform.Find("go").gameObject.SetActive(false);
                    activityObj[i].transform.Find("done").gameObject.SetActive(true);
                }
            }
        }

        nowActive.text = "" + User.Local.UserActive.active;
        uiSlider.value = (float)User.Local.UserActive.active / (float)GameSettings.DMMAcitveBoxCfg.GetData(4).point;//当前活力与一个计划比
        uiSlider.transform.FindChild("Foreground").gameObject.SetActive(!(User.Local.UserActive.active == 0));

        // Same box rules as CreatItem, re-evaluated with the current active points and opened-box
        // list.
        for (int i = 0; i < awardObj.Count; i++)
        {
            if (GL.activeBoxList.Contains(i + 1))
            {
                awardObj[i].transform.Find("lock").GetComponent<UISprite>().spriteName = "unlock";
                awardObj[i].transform.Find("effect").gameObject.SetActive(false);
            }
            else
            {
                awardObj[i].transform.Find("lock").GetComponent<UISprite>().spriteName = "lock";
                if (User.Local.UserActive.active >= GameSettings.DMMAcitveBoxCfg.GetData(i + 1).point)
                    awardObj[i].transform.Find("effect").gameObject.SetActive(true);
                else
                    awardObj[i].transform.Find("effect").gameObject.SetActive(false);
            }
        }
    }

    void ActivityClick(GameObject go)
    {
        // The panel is hidden before the target screen opens.
        gameObject.SetActive(false);
        // The clicked button's parent is the row, whose name is the task index; rows 0 to 2 start
        // a game, 3 opens the shop and 6 opens sign-in.
        switch (int.Parse(go.transform.parent.name))
        {
            case 0://进入游戏
                UIMgr.GetInstance().uiMain.StartGameForActivity();
                break;
            case 1:
                UIMgr.GetInstance().uiMain.StartGameForActivity();
                break;
            case 2:
                UIMgr.GetInstance().uiMain.StartGameForActivity();
                break;
            case 3:
                UIMgr.GetInstance().uiMain.OpenShopForActivity();
                break;
            case 4:
                UIMgr.GetInstance().uiMain.StartGameForActivity();
                break;
            case 5:
                UIMgr.GetInstance().uiMain.StartGameForActivity();
                break;
            case 6://签到三次
                UIMgr.GetInstance().uiMain.OpenSignInForActivity();
                break;
        }
    }

    void AwardClick(GameObject go)
    {
        // Clicks within one second of the last accepted one are ignored; e.g. after a click at
        // 10.0, a click at 10.8 does nothing and one at 11.2 is accepted.
        if (Time.time > clickTime + 1)
        {
            clickTime = Time.time;
            // The row name gives index i; config id i + 1 is checked against the opened list
            // first, then against the active-point threshold, and only an unopened box with enough
            // points calls User.Local.OpenAward; the other two cases show toasts.
            if (GL.activeBoxList.Contains(int.Parse(go.transform.parent.name) + 1))
            {
                Helper.ToastShow("5028", false);
            }
            else if (User.Local.UserActive.active >= GameSettings.DMMAcitveBoxCfg.GetData(int.Parse(go.transform.parent.name) + 1).point)
            {
                User.Local.OpenAward(int.Parse(go.transform.parent.name) + 1, null);
            }
            else
            {
                Helper.ToastShow("5029", false);
            }
        }
    }
}
