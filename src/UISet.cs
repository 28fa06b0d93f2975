/*
 * Drives the settings panel: music and barrage sliders, a third/first-person control toggle and a
 * Chinese/English language toggle. Each choice is written to the GL globals. Awake copies the GL
 * values into the widgets. ChooseLanguage raises User.Local.ChangeLanguage, which UIRoom uses to
 * relocalize its popup. A login message handler hides this panel and returns to the main panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISet : MonoBehaviour
{

    private GameObject about;
    private GameObject help;
    private GameObject other;

    private UISlider musicSlider;
    private UISlider barrageSlider;
    private UILabel barrageNum;
    public GameObject third;
    public GameObject first;
    public UIToggle thirdTog;
    public UIToggle firstTog;

    private GameObject chinese;
    private GameObject english;
    private UIToggle chineseTog;
    private UIToggle englishTog;

    public GameObject UGUIThird;
    public GameObject UGUIFirst;

    public void Awake()
    {

        other = transform.Find("other").gameObject;
        musicSlider = transform.Find("musicSlider/slider").GetComponent<UISlider>();
        barrageSlider = transform.Find("barrageSlider/slider").GetComponent<UISlider>();


        GL.isOpenedContronl = true;
        // ShowUI runs on each login message until OnDestroy unsubscribes it.
        MessageManager.Instance.Action_MSG_C2S_Login += ShowUI;
        barrageNum = transform.Find("barrageSlider/thumb/barrageNum").GetComponent<UILabel>();

        musicSlider.value = GL.Volume;
        barrageSlider.value = GL.Barrage;

        third = transform.Find("third").gameObject;
        first = transform.Find("first").gameObject;
        thirdTog = third.GetComponent<UIToggle>();
        firstTog = first.GetComponent<UIToggle>();

        UIEventListener.Get(third).onClick = ChooseControlType;
        UIEventListener.Get(first).onClick = ChooseControlType;

        chinese = transform.Find("chinese").gameObject;
        english = transform.Find("english").gameObject;
        chineseTog = chinese.GetComponent<UIToggle>();
        englishTog = english.GetComponent<UIToggle>();

        UIEventListener.Get(chinese).onClick = ChooseLanguage;
        UIEventListener.Get(english).onClick = ChooseLanguage;

        // ControlType 1 selects the third-person toggle; any other value selects first-person.
        // Language is read the same way, with 1 for Chinese.
        if (GL.ControlType == 1)
        {
            thirdTog.value = true;
        }
        else
        {
            firstTog.value = true;
        }

        if (GL.Language == 1)
        {
            chineseTog.value = true;
        }
        else
        {
            englishTog.value = true;
        }

    }

    /// <summary>
    /// Shows the main UI and hides the game and chat panels, then deactivates this settings panel.
    /// </summary>
    public void ShowUI()
    {

        UIMgr.GetInstance().uiMain.ShowUI();

        UIMgr.GetInstance().GamePanel.SetActive(false);
        UIMgr.GetInstance().ChatPanel.SetActive(false);
        UIMgr.GetInstance().MainPanel.SetActive(true);


        this.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Refreshes the label every frame: a slider value of 0.37 shows "37", and 0 shows the off
        // text in the current language.
        if (barrageSlider.GetComponent<UISlider>().value != 0)
        {

            barrageNum.text = string.Empty + (barrageSlider.GetComponent<UISlider>().value * 100f).ToString("F0");
        }
        else
        {
            if (GL.Language == 1)
                barrageNum.text = "关";
            else
                barrageNum.text = "Off";
        }

    }

    void OnDestroy()
    {
        MessageManager.Instance.Action_MSG_C2S_Login -= ShowUI;
    }

    public void OpenHelp(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject,AudioCfg.Audio.mainButton);
        }

        UIMgr.GetInstance().GuidePanel.SetActive(true);
    }

    public void GetMusicValue()
    {
        // Stores the slider value and applies it at once to the background audio player when an
        // AudioManger exists.
        GL.Volume = musicSlider.GetComponent<UISlider>().value;
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.mBackAudioPlayer.volume = GL.Volume;
        }
    }
    public void GetBarrageValue()
    {
        GL.Barrage = barrageSlider.GetComponent<UISlider>().value;
    }

    public void ChooseControlType(GameObject go)
    {

        // The object named "third" sets ControlType 1; any other object sets 2.
        if (go.transform.name == "third")
        {
            GL.ControlType = 1;
            thirdTog.value = true;
            GameCtrlManager.Instance.SwitchOperateMode(GameCtrlManager.OperateMode.ThirdPerson_Search);

            // The two UGUI objects are swapped only when the new mode took effect and the game is
            // in the search state.
            if (GameCtrlManager.operateMode == GameCtrlManager.OperateMode.ThirdPerson_Search && GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch)
            {
                UGUIThird.SetActive(false);
                UGUIFirst.SetActive(true);
            }
            if (GL.isUseTD)
            {
                Dictionary<string, object> para = new Dictionary<string, object>();
                para.Add("第三人称视角", 1);
                TalkingDataGA.OnEvent("第三人称视角", para);
            }
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject,AudioCfg.Audio.mainButton);
            }
        }
        else
        {
            GL.ControlType = 2;
            firstTog.value = true;
            GameCtrlManager.Instance.SwitchOperateMode(GameCtrlManager.OperateMode.FirstPerson_Search);

            if (GameCtrlManager.operateMode == GameCtrlManager.OperateMode.FirstPerson_Search && GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch)
            {
                UGUIThird.SetActive(true);
                UGUIFirst.SetActive(false);
            }
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject,AudioCfg.Audio.mainButton);
            }
            if (GL.isUseTD)
            {
                Dictionary<string, object> para = new Dictionary<string, object>();
                para.Add("第一人称视角", 1);
                TalkingDataGA.OnEvent("第一人称视角", para);
            }
        }

    }

    public void ChooseLanguage(GameObject go)
    {
        // The object named "chinese" sets Language 1; any other sets 2. NGUI Localization switches
        // before listeners are notified.
        if (go.transform.name == "chinese")
        {
            GL.Language = 1;
            chineseTog.value = true;
            Localization.language = "Chinese";
        }
        else
        {
            GL.Language = 2;
            englishTog.value = true;
            Localization.language = "English";
        }
        // The null check skips the call when nothing is subscribed, such as before any UIRoom has
        // run Awake.
        if (User.Local.ChangeLanguage != null)
        {
            User.Local.ChangeLanguage();
        }
    }

}
