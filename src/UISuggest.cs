/*
 * Runs the feedback form: four toggles pick a question type, and either submit button sends the
 * message and contact inputs through User.Local.SubmitIdea. Which submit button is visible depends
 * on whether the user has sent feedback before. On success the form is reset and hidden, the
 * feedback panel opens and the stored feedback count rises.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISuggest : MonoBehaviour {

    private GameObject gameBug;
    private GameObject network;
    private GameObject login;
    private GameObject suggest;
    private GameObject firstSubmit;
    private GameObject submit;

    private GameObject close;

    private UIToggle gamebugTog;
    private UIToggle networkTog;
    private UIToggle loginTog;
    private UIToggle suggestTog;

    private UIInput suggestMsg;
    private UIInput contactwayMsg;

    /// <summary>
    /// Question type sent with the feedback, from 0 to 3. It stays 0 until a toggle is clicked.
    /// </summary>
    int quType;
    void Awake()
    {
        gameBug = transform.Find("toggle1").gameObject;
        network = transform.Find("toggle2").gameObject;
        login = transform.Find("toggle3").gameObject;
        suggest = transform.Find("toggle4").gameObject;
        firstSubmit = transform.Find("firstsubmit").gameObject;
        submit = transform.Find("submit").gameObject;

        close = transform.Find("close").gameObject;

        gamebugTog = gameBug.GetComponent<UIToggle>();
        networkTog = network.GetComponent<UIToggle>();
        loginTog = login.GetComponent<UIToggle>();
        suggestTog = suggest.GetComponent<UIToggle>();

        UIEventListener.Get(gameBug).onClick = GamebugBt;
        UIEventListener.Get(network).onClick = NetworkBt;
        UIEventListener.Get(login).onClick = LoginBt;
        UIEventListener.Get(suggest).onClick = SuggestBt;

        UIEventListener.Get(firstSubmit).onClick = FirstSubmit;
        UIEventListener.Get(submit).onClick = Submit;

        UIEventListener.Get(close).onClick = Close;

        suggestMsg = transform.Find("suggest/msg").GetComponent<UIInput>();
        contactwayMsg = transform.Find("contactway/msg").GetComponent<UIInput>();
        // The contact input is hidden when MM.getIsHaveQq returns false, but contactwayMsg.value
        // is still sent.
        if (!MM.getIsHaveQq(string.Empty))
        {
            transform.Find("contactway").gameObject.SetActive(false);
        }
    }
    void Start()
    {
        InitData();
    }

    // Update is called once per frame
    void Update()
    {
   
    }
    /// <summary>
    /// Each toggle handler plays the click sound and stores its type: toggle1 gives 0, toggle2
    /// gives 1, toggle3 gives 2 and toggle4 gives 3.
    /// </summary>
    void GamebugBt(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }
        quType = 0;
    }
    void NetworkBt(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }
        quType = 1;
    }
    void LoginBt(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }
        quType = 2;
    }
    void SuggestBt(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }
        quType = 3;
    }
    /// <summary>
    /// FirstSubmit and Submit send the same request; they differ only in which one InitData leaves
    /// visible.
    /// </summary>
    void FirstSubmit(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }
        // An empty message stops here with a toast; the contact field may be empty.
        if (suggestMsg.value == string.Empty)
        {
            Helper.ToastShow("05011");
            return;
        }

        // The verification code from MessageManager goes along as a string, and SubmitSuccess is
        // passed as the callback.
        User.Local.SubmitIdea(quType, suggestMsg.value, contactwayMsg.value, MessageManager.Instance.VCode.ToString(), SubmitSuccess);
    }
    void Submit(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }
        if (suggestMsg.value == string.Empty)
        {
            Helper.ToastShow("05011");
            return;
        }
        User.Local.SubmitIdea(quType, suggestMsg.value, contactwayMsg.value, MessageManager.Instance.VCode.ToString(), SubmitSuccess);
    }
    void Close(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudioClose(AudioCfg.Audio.mainButton);
        }
        // After each value is emptied, the hint text is written straight into its label, so the
        // empty inputs show their prompts again.
        suggestMsg.value = string.Empty;
        suggestMsg.GetComponent<UILabel>().text = "在这里输入您遇到的问题或给我们的优化建议，非常感谢！";
        contactwayMsg.value = string.Empty;
        contactwayMsg.GetComponent<UILabel>().text = "您的联系方式：邮箱、QQ或手机号!";
        gameObject.SetActive(false);
    }
    void SubmitSuccess()
    {
        // Close ignores its argument, so null is passed; the form is cleared before the feedback
        // panel opens.
        Close(null);
        UIMgr.GetInstance().FeedbackPanel.SetActive(true);
        UIMgr.GetInstance().uiFeedback.InitData();
        // InitData is not called here, so the two buttons keep their state until it runs again.
        User.Local.UserStatistics.feedBackCount++;
    }
    public void InitData()
    {
        // Exactly one button is active: firstSubmit at count 0, submit otherwise.
        firstSubmit.SetActive(User.Local.UserStatistics.feedBackCount == 0);
        submit.SetActive(!(User.Local.UserStatistics.feedBackCount == 0));
    }
}
