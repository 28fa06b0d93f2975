/*
 * Drives a Christmas exchange panel with three rewards. Awake finds the panel's labels and buttons
 * under Content/ChristmasPanel, shows the point cost for each reward from rows 1 to 3 of
 * GameSettings.DMMChristmasExchangeCfg, and wires the close and exchange buttons.
 * OnChristmasDataChange reads the entry for christmasActivityID from User.Local.ActivityListDict
 * to show the dates and current count, and disables the buttons for rewards already in rewardIds;
 * it runs again on every ActivityChangedEvent. Reward names follow GL.Language through the
 * ChangeLanguage event. Both subscriptions are added in InitChristmasData and removed in
 * OnDestroy.
 */
using UnityEngine;
using com.dorsavik.protobuf;

public class ActivitiesManager : MonoBehaviour
{
    #region 圣诞活动
    /// <summary>
    /// 圣诞活动Id, 策划提供的
    /// </summary>
    public static string christmasActivityID = "2";
    /// <summary>
    /// 活动时间 (活动变化时HTTP返回数据)
    /// </summary>
    private UILabel christmasTime;
    /// <summary>
    /// 活动规则 （活动变化时HTTP返回数据）
    /// </summary>
    private UILabel christmasRule;
    /// <summary>
    /// 活动期间玩家当前圣诞袜数量 （活动变化时HTTP返回数据）
    /// </summary>
    private UILabel christmasCurrSocksNum;

    /// <summary>
    /// 兑换一 需要的能量点
    /// </summary>
    private UILabel christmasNeedPoint1;
    /// <summary>
    /// 兑换二 需要的能量点
    /// </summary>
    private UILabel christmasNeedPoint2;
    /// <summary>
    /// 兑换三 需要的能量点
    /// </summary>
    private UILabel christmasNeedPoint3;

    /// <summary>
    /// 圣诞兑换奖励名一
    /// </summary>
    private UILabel christmasRewardName1;
    /// <summary>
    /// 圣诞兑换奖励名二
    /// </summary>
    private UILabel christmasRewardName2;
    /// <summary>
    /// 圣诞兑换奖励名三
    /// </summary>
    private UILabel christmasRewardName3;

    /// <summary>
    /// OnChristmasDataChange switches these button labels to the key "07099" once their reward id
    /// appears in rewardIds.
    /// </summary>
    private UILocalize christmasBtnText1;
    private UILocalize christmasBtnText2;
    private UILocalize christmasBtnText3;

    /// <summary>
    /// 圣诞兑换按钮一
    /// </summary>
    private GameObject christmasBtn1;
    /// <summary>
    /// 圣诞兑换按钮二
    /// </summary>
    private GameObject christmasBtn2;
    /// <summary>
    /// 圣诞兑换按钮三
    /// </summary>
    private GameObject christmasBtn3;
    #endregion


    void Awake()
    {
        // The close button uses += so other click listeners on it are kept, while the exchange
        // buttons below use = and replace any existing ones.
        UIEventListener.Get(transform.FindChild("Close").gameObject).onClick += CloseActivityPanel;
        // This runs in Awake so the label fields are set before Update or an ActivityChangedEvent
        // can reach OnChristmasDataChange, which reads those fields.
        InitChristmasData();
    }

    void Update()
    { 
        // These debug hotkeys work only in the editor: R fakes a claim of reward 1, and T pushes a
        // new activity list message through the normal change event.
        if (Application.isEditor)
        {
            if (Input.GetKeyDown(KeyCode.R))
            {
                if (User.Local.ActivityListDict.ContainsKey(christmasActivityID))
                {
                    // This changes only the local rewardIds list and sends no request, so it
                    // exercises the disabled-button path of OnChristmasDataChange.
                    User.Local.ActivityListDict[christmasActivityID].rewardIds.Add(1);
                }
                OnChristmasDataChange();
            }
            if (Input.GetKeyDown(KeyCode.T))
            {             
                // Nothing is added to msg before it is assigned, so this hotkey stores whatever a
                // newly constructed message holds in User.Local.ActivityList and then fires
                // ActivityChangedEvent.
                S2CActivityList msg = new S2CActivityList();

                if (msg.activityList.Count > 0 && UIMgr.GetInstance() != null)
                {
                    for (int i = 0; i < msg.activityList.Count; i++)
                    {
                        // The literal "2" matches the initial value of christmasActivityID; when
                        // that id is listed, the main UI's activities button is shown.
                        if (msg.activityList[i].id.Equals("2"))
                        {
                            UIMgr.GetInstance().uiMain.activitiesBtn.SetActive(true);
                        }
                    }
                    
                }
                User.Local.ActivityList = msg;
                // The null check is needed because invoking a delegate with no subscribers throws.
                if (User.Local.ActivityChangedEvent != null)
                {
                    User.Local.ActivityChangedEvent();
                }
                
            }
        }
    }

    /// <summary>
    /// 关闭页面
    /// </summary>
    /// <param name="go"></param>
    public void CloseActivityPanel(GameObject go)
    {
        // The panel is hidden, not destroyed, so its event subscriptions stay live and keep
        // updating it while hidden. The go argument is ignored, which is why passing null is fine.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 初始化圣诞活动数据
    /// </summary>
    private void InitChristmasData()
    {
        Debug.Log("圣诞活动数据初始化");

        // Each Find path must exist in the prefab. If one is missing, Find returns null and
        // GetComponent throws, which aborts the rest of Awake.
        christmasTime = transform.Find("Content/ChristmasPanel/Introduction/timeText").GetComponent<UILabel>();
        christmasRule = transform.Find("Content/ChristmasPanel/Introduction/contentText").GetComponent<UILabel>();
        christmasCurrSocksNum = transform.Find("Content/ChristmasPanel/Introduction/SocksIcon/Label").GetComponent<UILabel>();

        christmasNeedPoint1 = transform.Find("Content/ChristmasPanel/exchange1/SocksIcon/Label").GetComponent<UILabel>();
        christmasNeedPoint2 = transform.Find("Content/ChristmasPanel/exchange2/SocksIcon/Label").GetComponent<UILabel>();
        christmasNeedPoint3 = transform.Find("Content/ChristmasPanel/exchange3/SocksIcon/Label").GetComponent<UILabel>();

        christmasRewardName1 = transform.Find("Content/ChristmasPanel/exchange1/Name").GetComponent<UILabel>();
        christmasRewardName2 = transform.Find("Content/ChristmasPanel/exchange2/Name").GetComponent<UILabel>();
        christmasRewardName3 = transform.Find("Content/ChristmasPanel/exchange3/Name").GetComponent<UILabel>(); 

        christmasBtnText1 = transform.Find("Content/ChristmasPanel/exchange1/exchangeBtn/text").GetComponent<UILocalize>(); 
        christmasBtnText2 = transform.Find("Content/ChristmasPanel/exchange2/exchangeBtn/text").GetComponent<UILocalize>(); 
        christmasBtnText3 = transform.Find("Content/ChristmasPanel/exchange3/exchangeBtn/text").GetComponent<UILocalize>(); 
        
        christmasBtn1 = transform.Find("Content/ChristmasPanel/exchange1/exchangeBtn").gameObject;
        christmasBtn2 = transform.Find("Content/ChristmasPanel/exchange2/exchangeBtn").gameObject;
        christmasBtn3 = transform.Find("Content/ChristmasPanel/exchange3/exchangeBtn").gameObject;

        // Each cost is shown as "X " plus the Point of config rows 1, 2 and 3, so a Point of 5
        // shows "X 5". The same row numbers are the reward ids sent to the server and checked in
        // rewardIds.
        christmasNeedPoint1.text = "X " + GameSettings.DMMChristmasExchangeCfg.GetData(1).Point;
        christmasNeedPoint2.text = "X " + GameSettings.DMMChristmasExchangeCfg.GetData(2).Point;
        christmasNeedPoint3.text = "X " + GameSettings.DMMChristmasExchangeCfg.GetData(3).Point;

        // All three buttons share one handler, which tells them apart by the GameObject it
        // receives.
        UIEventListener.Get(christmasBtn1).onClick = ClickChristmasExchangeBtn;
        UIEventListener.Get(christmasBtn2).onClick = ClickChristmasExchangeBtn;
        UIEventListener.Get(christmasBtn3).onClick = ClickChristmasExchangeBtn;

        // Applied once now, then subscribed so later language changes rename the rewards too.
        // Both subscriptions are removed in OnDestroy.
        OnChristmasChangeLanguage();
        User.Local.ChangeLanguage += OnChristmasChangeLanguage;

        // This first refresh hides the panel at once if the activity is not in ActivityListDict.
        OnChristmasDataChange();
        User.Local.ActivityChangedEvent += OnChristmasDataChange;
    }

    void OnDestroy()
    {
        User.Local.ChangeLanguage -= OnChristmasChangeLanguage;
        User.Local.ActivityChangedEvent -= OnChristmasDataChange;
    }

    /// <summary>
    /// 点击圣诞兑换，领奖
    /// </summary>
    /// <param name="go"></param>
    private void ClickChristmasExchangeBtn(GameObject go)
    {
        // Each branch compares activityValue with the Point of the matching config row using >=.
        // With Point 10, a value of 10 sends the reward request and a value of 9 shows toast
        // "07106". The dictionary is indexed directly, so a click after the entry is gone throws
        // KeyNotFoundException.
        if (go.Equals(christmasBtn1))
        {
            if (User.Local.ActivityListDict[christmasActivityID].activityValue >= GameSettings.DMMChristmasExchangeCfg.GetData(1).Point)
            {
                // The button stays enabled here; it is disabled only when refreshed activity data
                // lists this id in rewardIds.
                User.Local.SendRewardActivity(christmasActivityID, 1, null);
            }
            else
            {               
                Helper.ToastShow("07106",false);
            }
        }
        else if (go.Equals(christmasBtn2))
        {
            if (User.Local.ActivityListDict[christmasActivityID].activityValue >= GameSettings.DMMChristmasExchangeCfg.GetData(2).Point)
            {
                User.Local.SendRewardActivity(christmasActivityID, 2, null);
            }
            else
            {               
                Helper.ToastShow("07106", false);
            }
        }
        else if (go.Equals(christmasBtn3))
        {
            if (User.Local.ActivityListDict[christmasActivityID].activityValue >= GameSettings.DMMChristmasExchangeCfg.GetData(3).Point)
            {
                User.Local.SendRewardActivity(christmasActivityID, 3, null);
            }
            else
            {              
                Helper.ToastShow("07106", false);
            }
        }
    }

    /// <summary>
    /// 刷新本地化数据
    /// </summary>
    private void OnChristmasChangeLanguage()
    {
        // Language 1 uses Name, 2 uses EnglishName and 3 uses TWName. Any other value leaves the
        // reward names as they were.
        if (GL.Language == 1)
        {
            christmasRewardName1.text = GameSettings.DMMChristmasExchangeCfg.GetData(1).Name;
            christmasRewardName2.text = GameSettings.DMMChristmasExchangeCfg.GetData(2).Name;
            christmasRewardName3.text = GameSettings.DMMChristmasExchangeCfg.GetData(3).Name;
        }
        else
            if (GL.Language == 2)
            {
                christmasRewardName1.text = GameSettings.DMMChristmasExchangeCfg.GetData(1).EnglishName;
                christmasRewardName2.text = GameSettings.DMMChristmasExchangeCfg.GetData(2).EnglishName;
                christmasRewardName3.text = GameSettings.DMMChristmasExchangeCfg.GetData(3).EnglishName;
            }
            else
                if (GL.Language == 3)
                {
                    christmasRewardName1.text = GameSettings.DMMChristmasExchangeCfg.GetData(1).TWName;
                    christmasRewardName2.text = GameSettings.DMMChristmasExchangeCfg.GetData(2).TWName;
                    christmasRewardName3.text = GameSettings.DMMChristmasExchangeCfg.GetData(3).TWName;
                }
    
    }

    /// <summary>
    /// 刷新圣诞活动数据
    /// </summary>
    private void OnChristmasDataChange()
    {
        // Buttons are only ever disabled in this method, never enabled again. So if an id later
        // leaves rewardIds, its button and text stay in the claimed state.
        if (User.Local.ActivityListDict.ContainsKey(christmasActivityID))
        {
            christmasTime.text = User.Local.ActivityListDict[christmasActivityID].startDate + " ~ " + User.Local.ActivityListDict[christmasActivityID].endDate;
            christmasCurrSocksNum.text = User.Local.ActivityListDict[christmasActivityID].activityValue.ToString();
            if (User.Local.ActivityListDict[christmasActivityID].rewardIds.Contains(1))
            {
                // The key is changed first and OnLocalize is then called so the label shows the
                // new text right away.
                christmasBtnText1.key = "07099";
                christmasBtnText1.OnLocalize();
                christmasBtn1.GetComponent<UIButton>().isEnabled = false;
            }
            if (User.Local.ActivityListDict[christmasActivityID].rewardIds.Contains(2))
            {
                christmasBtnText2.key = "07099";
                christmasBtnText2.OnLocalize();
                christmasBtn2.GetComponent<UIButton>().isEnabled = false; 
            }
            if (User.Local.ActivityListDict[christmasActivityID].rewardIds.Contains(3))
            {
                christmasBtnText3.key = "07099";
                christmasBtnText3.OnLocalize();
                christmasBtn3.GetComponent<UIButton>().isEnabled = false; 
            }
            
        }
        else
        {
            // Null is passed because CloseActivityPanel ignores its argument.
            CloseActivityPanel(null);
        }
    }

}
