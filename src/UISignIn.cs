/*
 * Runs the sign-in panel, which has two layouts: a newcomer layout under "xinren" for sign type 0
 * and a daily layout under "meiri" for sign type 1. Awake reads the signed state, day and type
 * from User.Local, fills the reward tiles from seven config rows, marks the days already signed
 * and wires the buttons. A confirm click sends the sign request and hides the panel. When
 * User.Local raises SignChanged, SignSuccess redraws the days and, unless isOpenSignIn is set,
 * arranges for the gift panel to open when the pop window raises its close event. Both event
 * subscriptions are removed in OnDestroy.
 */
using System;
using UnityEngine;


public class UISignIn : MonoBehaviour {

    GameObject signInPanel,
               confirm,
               close,
               confirmed,
               firstDay,
               secondDay,
               thirdDay,
               fourthDay,
               fifthDay,
               sixthDay,
               seventhDay,
               skinPanel,
               skinBackground;

    UIButton buttonBackground, buttonClose, buttonConfirm;
    /// <summary>
    /// Public arrays that ShowReward reads at indexes 0 to 6, so each needs seven non-null entries
    /// for the layout being shown.
    /// </summary>
    public GameObject[] cycleReward, firstReward;

    GameObject confirm2,
           close2,
           confirmed2,
           firstDay2,
           secondDay2,
           thirdDay2,
           fourthDay2,
           fifthDay2,
           sixthDay2,
           seventhDay2,
           skinPanel2,
           skinBackground2;

    UIButton buttonBackground2, buttonClose2, buttonConfirm2;

    /// <summary>
    /// Static flag; when it is true, Close and a successful sign skip the gift panel step, and
    /// Close resets it to false.
    /// </summary>
    public static bool isOpenSignIn;
    bool isSignIn;
    int signDay;
    /// <summary>
    /// Starts at 1, but Awake overwrites it with User.Local.SignType; SignSuccess relies on this
    /// stored value.
    /// </summary>
    int signType = 1;

    /// <summary>
    /// Guards against sending more than one sign request; it is set on the first confirm click and
    /// cleared when ShowSignDay redraws.
    /// </summary>
    bool isClickSignIn = false;
    int[] cycleNum = new int[7];
    int[] cycleType = new int[7];
    int[] firstNum = new int[7];
    int[] firstType = new int[7];
    private void Destroy()
    {
        User.Local.ActionUpdateChangeCharacter -= ShowWinSkin;
        User.Local.SignChanged -= SignSuccess;
    }
    private void OnDestroy()
    {
        Destroy();
    }
    private void Awake()
    {
        // The signed state, day and type are read once here; SignSuccess later reads the day and
        // signed state from User.Local again.
        isSignIn = User.Local.IsConfirm;
        signDay = User.Local.SignDay;
        signType = User.Local.SignType;
        confirm = transform.Find("meiri/confirm").gameObject;
        buttonConfirm = confirm.GetComponent<UIButton>();
        close = transform.Find("meiri/close").gameObject;
        buttonClose = close.GetComponent<UIButton>();
        confirmed = transform.Find("meiri/confirmed").gameObject;
        firstDay = transform.Find("meiri/award/1/blue").gameObject;
        secondDay = transform.Find("meiri/award/2/blue").gameObject;
        thirdDay = transform.Find("meiri/award/3/blue").gameObject;
        fourthDay = transform.Find("meiri/award/4/blue").gameObject;
        fifthDay = transform.Find("meiri/award/5/blue").gameObject;
        sixthDay = transform.Find("meiri/award/6/blue").gameObject;

        // ShowReward finds its nodes itself, so it can run before the newcomer fields below are
        // cached; ShowSignDay must wait until they are, because type 0 uses them.
        ShowReward(signType);

        UIEventListener.Get(confirm).onClick = ConfirmSignIn;
        UIEventListener.Get(close).onClick = Close;

        confirm2 = transform.Find("xinren/confirm").gameObject;
        buttonConfirm2 = confirm2.GetComponent<UIButton>();
        close2 = transform.Find("xinren/close").gameObject;
        buttonClose2 = close2.GetComponent<UIButton>();
        confirmed2 = transform.Find("xinren/confirmed").gameObject;
        firstDay2 = transform.Find("xinren/award/1/blue").gameObject;
        secondDay2 = transform.Find("xinren/award/2/blue").gameObject;
        thirdDay2 = transform.Find("xinren/award/3/blue").gameObject;
        fourthDay2 = transform.Find("xinren/award/4/blue").gameObject;
        fifthDay2 = transform.Find("xinren/award/5/blue").gameObject;
        sixthDay2 = transform.Find("xinren/award/6/blue").gameObject;
        ShowSignDay(signDay, signType, isSignIn);
        UIEventListener.Get(confirm2).onClick = ConfirmFirstSignIn;
        UIEventListener.Get(close2).onClick = Close;
        // Subscribed last, so neither handler can run before the fields it touches are cached.
        User.Local.SignChanged += SignSuccess;
        User.Local.ActionUpdateChangeCharacter += ShowWinSkin;
    }
    /// <summary>
    /// 显示签到奖励
    /// </summary>
    /// <param name="signType"></param>
    public void ShowReward(int signType)
    {
        // Only types 0 and 1 are handled; any other value leaves both layouts as they were.
        if (signType == 0)
        {
            transform.Find("xinren").gameObject.SetActive(true);
            transform.Find("meiri").gameObject.SetActive(false);
            for (int i = 0; i < 7; i++)
            {
                // Each config row i+1 holds a reward string of the form type_number split on '_',
                // so "15002_3" gives type 15002 and a "×3" count label; a string without '_' or
                // with non-numeric parts throws here.
                firstType[i] = int.Parse(GameSettings.DMMSignCfg.GetData(i + 1).firstReward.Split('_')[0]);
                firstNum[i] = int.Parse(GameSettings.DMMSignCfg.GetData(i + 1).firstReward.Split('_')[1]);

                // Days 1 to 6 show the money nodes with a "count" label, but day 7 (i == 6) uses a
                // different tile whose nodes are "money" and "Label".
                if (firstType[i] == 15001)
                {
                    if (i != 6)
                    {
                        firstReward[i].transform.parent.Find("money").gameObject.SetActive(true);
                        firstReward[i].transform.Find("money_2").gameObject.SetActive(true);
                        firstReward[i].transform.Find("count").gameObject.SetActive(true);
                        firstReward[i].transform.Find("count").gameObject.GetComponent<UILabel>().text = "×" + firstNum[i].ToString();
                    }
                    if (i == 6)
                    {
                        firstReward[i].transform.Find("money").gameObject.SetActive(true);
                        firstReward[i].transform.Find("Label").gameObject.SetActive(true);
                        firstReward[i].transform.Find("Label").gameObject.GetComponent<UILabel>().text = "×" + firstNum[i].ToString();
                    }
                }
                if (firstType[i] == 15002)
                {
                    firstReward[i].transform.parent.Find("sousou").gameObject.SetActive(true);
                    firstReward[i].transform.Find("sousou").gameObject.SetActive(true);
                    firstReward[i].transform.Find("count").gameObject.SetActive(true);
                    firstReward[i].transform.Find("count").gameObject.GetComponent<UILabel>().text = "×" + firstNum[i].ToString();
                }
                if (firstType[i] == 15003)
                {
                    firstReward[i].transform.parent.Find("duoduo").gameObject.SetActive(true);
                    firstReward[i].transform.Find("duoduo").gameObject.SetActive(true);
                    firstReward[i].transform.Find("count").gameObject.SetActive(true);
                    firstReward[i].transform.Find("count").gameObject.GetComponent<UILabel>().text = "×" + firstNum[i].ToString();
                }
                // Matches on the decimal prefix, so any type beginning with 1001, such as 1001003,
                // shows the Teacher, ball and Label nodes; no count text is written for it.
                if (firstType[i].ToString().StartsWith("1001"))
                {
                    firstReward[i].transform.Find("Teacher").gameObject.SetActive(true);
                    firstReward[i].transform.Find("ball").gameObject.SetActive(true);
                    firstReward[i].transform.Find("Label").gameObject.SetActive(true);
                }
            }
        }
        if (signType == 1) 
        {
            transform.Find("xinren").gameObject.SetActive(false);
            transform.Find("meiri").gameObject.SetActive(true);
            for (int i = 0; i < 7; i++)
            {
                // Same parsing as the newcomer branch, but from cycleReward and without the
                // 1001-prefix case.
                cycleType[i] = int.Parse(GameSettings.DMMSignCfg.GetData(i + 1).cycleReward.Split('_')[0]);
                cycleNum[i] = int.Parse(GameSettings.DMMSignCfg.GetData(i + 1).cycleReward.Split('_')[1]);
                if (cycleType[i] == 15001)
                {
                    if (i != 6)
                    {
                        cycleReward[i].transform.parent.Find("money").gameObject.SetActive(true);
                        cycleReward[i].transform.Find("money_2").gameObject.SetActive(true);
                        cycleReward[i].transform.Find("count").gameObject.SetActive(true);
                        cycleReward[i].transform.Find("count").gameObject.GetComponent<UILabel>().text = "×" + cycleNum[i].ToString();
                    }
                    if (i == 6)
                    {
                        cycleReward[i].transform.Find("money").gameObject.SetActive(true);
                        cycleReward[i].transform.Find("Label").gameObject.SetActive(true);
                        cycleReward[i].transform.Find("money_2").gameObject.SetActive(true);
                        cycleReward[i].transform.Find("Label").gameObject.SetActive(true);
                        cycleReward[i].transform.Find("Label").gameObject.GetComponent<UILabel>().text = "×" + cycleNum[i].ToString();
                    }
                }
                if (cycleType[i] == 15002)
                {
                    cycleReward[i].transform.parent.Find("sousou").gameObject.SetActive(true);
                    cycleReward[i].transform.Find("sousou").gameObject.SetActive(true);
                    cycleReward[i].transform.Find("count").gameObject.SetActive(true);
                    cycleReward[i].transform.Find("count").gameObject.GetComponent<UILabel>().text = "×" + cycleNum[i].ToString();
                }
                if (cycleType[i] == 15003)
                {
                    cycleReward[i].transform.parent.Find("duoduo").gameObject.SetActive(true);
                    cycleReward[i].transform.Find("duoduo").gameObject.SetActive(true);
                    cycleReward[i].transform.Find("count").gameObject.SetActive(true);
                    cycleReward[i].transform.Find("count").gameObject.GetComponent<UILabel>().text = "×" + cycleNum[i].ToString();
                }
            }
        }
    }
    /// <summary>
    /// 普通签到
    /// </summary>
    /// <param name="go"></param>
    public void ConfirmSignIn(GameObject go)
    {
        // The first click plays the sound, sends the request and hides the panel; later clicks do
        // nothing until ShowSignDay clears isClickSignIn.
        if (!isClickSignIn) 
        {
            if (AudioManger.Instance != null) { AudioManger.Instance.PlayGeneAudioClose(AudioCfg.Audio.mainButton); }
            CheckDay();
            isClickSignIn = true;
            // Invoke looks the method up by its name, so renaming Guanbi breaks this call; hiding
            // through Guanbi skips the sound and the gift step that Close runs.
            Invoke("Guanbi", 0);
        }
    }
    /// <summary>
    /// 新人签到
    /// </summary>
    /// <param name="go"></param>
    public void ConfirmFirstSignIn(GameObject go)
    {
        // Same steps as ConfirmSignIn; the layout type plays no part here, since CheckDay sends
        // the same request for both.
        if (!isClickSignIn) 
        {
            if (AudioManger.Instance != null) { AudioManger.Instance.PlayGeneAudioClose(AudioCfg.Audio.mainButton); }
            CheckDay();
            isClickSignIn = true;
            Invoke("Guanbi", 0);
        }
    }
    public void Close(GameObject go)
    {
        if (AudioManger.Instance != null) { AudioManger.Instance.PlayGeneAudioClose(AudioCfg.Audio.closeUI); }
        gameObject.SetActive(false);
        // When isOpenSignIn is false, the gift panel is shown at once through callBack; the flag
        // is then reset, so a true value covers one close only.
        if (!isOpenSignIn)
        {
            callBack();
        }
        isOpenSignIn = false;
    }
    public void Guanbi()
    {
        NGUITools.SetActive(gameObject, false);
    }
    public void CloseBackground(GameObject go)
    {
        NGUITools.SetActive(skinPanel, false);
    }
    public void CheckDay()
    {
        User.Local.SendSign(null);
    }

    public void ShowSignDay(int signDay, int signType, bool isSign = false) 
    {
        
        if (signType == 1)
        {
            isClickSignIn = false;
            // Before today is signed, the day count is taken one lower so only earlier days light
            // up: day 3 unsigned lights days 1 and 2, and day 3 signed lights days 1 to 3.
            if (!isSign) 
            {
                signDay--;
            }
            SetSignButton(isSign, signType);
            // Each case lights days 1 to n; case 7 lights the same six tiles as case 6 because
            // only six day tiles are cached, and 0 or any other value lights none. This method
            // only switches tiles on, never off.
            switch (signDay)
            {
                case 1: firstDay.SetActive(true); break;
                case 2: firstDay.SetActive(true); secondDay.SetActive(true); break;
                case 3: firstDay.SetActive(true); secondDay.SetActive(true); thirdDay.SetActive(true); break;
                case 4: firstDay.SetActive(true); secondDay.SetActive(true); thirdDay.SetActive(true); fourthDay.SetActive(true); break;
                case 5: firstDay.SetActive(true); secondDay.SetActive(true); thirdDay.SetActive(true); fourthDay.SetActive(true); fifthDay.SetActive(true); break;
                case 6: firstDay.SetActive(true); secondDay.SetActive(true); thirdDay.SetActive(true); fourthDay.SetActive(true); fifthDay.SetActive(true); sixthDay.SetActive(true); break;
                case 7: firstDay.SetActive(true); secondDay.SetActive(true); thirdDay.SetActive(true); fourthDay.SetActive(true); fifthDay.SetActive(true); sixthDay.SetActive(true); break;
                default: break;
            }
        }

        // Same as the daily branch, but on the newcomer tiles.
        if (signType == 0)
        {
            isClickSignIn = false;
            if (!isSign)
            {
                signDay--;
            }
            SetSignButton(isSign, signType);
            switch (signDay)
            {
                case 1: firstDay2.SetActive(true); break;
                case 2: firstDay2.SetActive(true); secondDay2.SetActive(true); break;
                case 3: firstDay2.SetActive(true); secondDay2.SetActive(true); thirdDay2.SetActive(true); break;
                case 4: firstDay2.SetActive(true); secondDay2.SetActive(true); thirdDay2.SetActive(true); fourthDay2.SetActive(true); break;
                case 5: firstDay2.SetActive(true); secondDay2.SetActive(true); thirdDay2.SetActive(true); fourthDay2.SetActive(true); fifthDay2.SetActive(true); break;
                case 6: firstDay2.SetActive(true); secondDay2.SetActive(true); thirdDay2.SetActive(true); fourthDay2.SetActive(true); fifthDay2.SetActive(true); sixthDay2.SetActive(true); break;
                case 7: firstDay2.SetActive(true); secondDay2.SetActive(true); thirdDay2.SetActive(true); fourthDay2.SetActive(true); fifthDay2.SetActive(true); sixthDay2.SetActive(true); break;
                default: break;

            }
        }
    }
    /// <summary>
    /// 签到成功
    /// </summary>
    private void SignSuccess()
    {
        UnityEngine.Debug.Log("签到成功回调··························");
        // Redraws from User.Local's current ConfirmDay and IsConfirm but keeps the signType read
        // in Awake; this also clears isClickSignIn.
        ShowSignDay(User.Local.ConfirmDay, signType, User.Local.IsConfirm);
        if (!isOpenSignIn) 
        {
            // Attaches callBack to UIPopWin.CloseEventCall, so the gift panel is shown when that
            // event is raised.
            UIPopWin.CloseEventCall += callBack;
        }
    }

    private void callBack()
    {
        // Unsubscribes first, so a later CloseEventCall does not show the gift panel again;
        // removing a handler that was never added does nothing in C#, so the Close path is covered
        // too.
        UIPopWin.CloseEventCall -= callBack;
        Debug.Log("弹出礼包");
        GiftManager.Instance.ShowGiftPanel();
    }

    /// <summary>
    /// 根据signType选择签到按钮
    /// </summary>
    /// <param name="isSign"></param>
    /// <param name="signType"></param>
    public void SetSignButton(bool isSign, int signType)
    {
        // Shows either the confirm button or the confirmed marker for the layout matching
        // signType, so exactly one of the pair is active.
        if (signType == 1)
        {
            if (isSign)
            {
                confirm.SetActive(false);
                confirmed.SetActive(true);
            }
            else
            {
                confirm.SetActive(true);
                confirmed.SetActive(false);
            }
        }
        if (signType == 0)
        {
            if (isSign)
            {
                confirm2.SetActive(false);
                confirmed2.SetActive(true);
            }
            else
            {
                confirm2.SetActive(true);
                confirmed2.SetActive(false);
            }
        }
    }

    public void ShowWinSkin()
    {
        Debug.LogError("签到令皮肤1");
        // Acts only while this component is active and enabled, so a hidden sign-in panel does not
        // open the pop window when the character-change event fires.
        if (this.isActiveAndEnabled)
        {
            UIMgr.GetInstance().PopWinPanel.SetActive(true);
            UIMgr.GetInstance().uiPopWin.Init(1001003, 1, null);
            Debug.LogError("签到领皮肤");
        }
    }
    void OnEnable()
    { 
        // Runs each time the panel is enabled, including the first activation.
        MM.ShowAds360();
    }

}
