/*
 * Keeps one persistent UI root, which other scripts reach through the static uiMgr or GetInstance;
 * it holds every child panel and that panel's controller component. Awake survives scene loads,
 * looks up each panel by its child name, fetches its script, shows the loading panel and, on a
 * first play, the naming panel. Each frame, Update then reacts to shared GL flags. The Escape key
 * opens the control panel. GL.isFirstChange hides loading after a short delay. GL.isHideLoading
 * closes both game connections and returns to the main panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MMOGameNetwork;

public class UIMgr : MonoBehaviour
{
	/// <summary>
	/// This is set in Awake, so GetInstance returns null until this object has awoken. An instance
	/// that wakes later overwrites it.
	/// </summary>
	public    static UIMgr   uiMgr;

	[HideInInspector]
	public GameObject MainPanel;
	[HideInInspector]
	public GameObject RoomPanel;
	[HideInInspector]
	public GameObject ControlPanel;
	[HideInInspector]
	public GameObject NamePanel;
	[HideInInspector]
	public GameObject GamePanel;
	[HideInInspector]
	public GameObject ChatPanel;
	[HideInInspector]
	public GameObject InfoPanel;
	[HideInInspector]
	public GameObject LoadingPanel;
	[HideInInspector]
	public GameObject ShopPanel;
	[HideInInspector]
	public GameObject EffectPanel;
	[HideInInspector]
	public GameObject OverPanel;
	[HideInInspector]
	public GameObject UpdatePanel;
	[HideInInspector]
	public GameObject GuidePanel;
	[HideInInspector]
	public GameObject DisconPanel;
	[HideInInspector]
	public GameObject AboutPanel;
	[HideInInspector]
	public GameObject SuggestPanel;
	[HideInInspector]
	public GameObject FeedbackPanel;
	[HideInInspector]
	public GameObject ChangePanel;
	[HideInInspector]
	public GameObject ChargePanel;
	[HideInInspector]
	public GameObject ReconnectPanel;
	[HideInInspector]
	public GameObject SignInPanel;
	[HideInInspector]
	public GameObject AdvertisementPanel;
	[HideInInspector]
	public GameObject PopWinPanel;
	[HideInInspector]
	public GameObject NoticePanel;
	[HideInInspector]
	public GameObject RankListPanel;
	[HideInInspector]
	public GameObject ActivityPanel;
	[HideInInspector]
	public GameObject ActivitiesPanel;
	[HideInInspector]
	public UIMain uiMain;
	[HideInInspector]
	public UIRoom uiRoom;
	[HideInInspector]
	public UIControl uiControl;
	[HideInInspector]
	public UIName uiName;
	[HideInInspector]
	public UIGame uiGame;
	[HideInInspector]
	public UIChat uiChat;
	[HideInInspector]
	public UIInfo uiInfo;
	[HideInInspector]
	public UILoading uiLoading;
	[HideInInspector]
	public UIShop uiShop;
	[HideInInspector]
	public UIEffect uiEffect;
	[HideInInspector]
	public UIOver uiOver;
	[HideInInspector]
	public UIUpdate uiUpdate;
	[HideInInspector]
	public UIGuide uiGuide;
	[HideInInspector]
	public UIDiscon uiDiscon;
	[HideInInspector]
	public UIAbout uiAbout;
	[HideInInspector]
	public UISuggest uiSuggest;
	[HideInInspector]
	public UIFeedback uiFeedback;
	[HideInInspector]
	public UIChange uiChange;
	[HideInInspector]
	public UICharge uiCharge;
	[HideInInspector]
	public UIReconnect uIReconnect;
	[HideInInspector]
	public UISignIn uiSignIn;
	[HideInInspector]
	public UIRankList  uiRankList;
	[HideInInspector]
	public UIAdvertisement uiAdvertisement;
	[HideInInspector]
	public UIPopWin uiPopWin;
	[HideInInspector]
	public UINotice uiNotice;
    [HideInInspector]
    public UISet uiset;
    [HideInInspector]
    public UIActivity uiActivity;
    public static  UIMgr GetInstance()
	{
		return uiMgr;
	}

	void Awake ()
	{
		// Keeps this object and its children across scene loads, so the references gathered below
		// stay usable.
		DontDestroyOnLoad(gameObject);
		uiMgr = this;
		// Each lookup uses a direct child name. If a child is missing, Find returns null, reading
		// gameObject throws, and the rest of Awake does not run.
		MainPanel = transform.Find("MainPanel").gameObject;
		RoomPanel = transform.Find("RoomPanel").gameObject;
		ControlPanel = transform.Find("ControlPanel").gameObject;
		NamePanel = transform.Find("NamePanel").gameObject;
		GamePanel = transform.Find("GamePanel").gameObject;
		ChatPanel = transform.Find("ChatPanel").gameObject;
		InfoPanel = transform.Find("InfoPanel").gameObject;
		LoadingPanel = transform.Find("LoadingPanel").gameObject;
		ShopPanel = transform.Find("ShopPanel").gameObject;
		EffectPanel = transform.Find("EffectPanel").gameObject;
		OverPanel = transform.Find("OverPanel").gameObject;
		UpdatePanel = transform.Find("UpdatePanel").gameObject;
		GuidePanel = transform.Find("GuidePanel").gameObject;
		DisconPanel = transform.Find("DisconPanel").gameObject;
		AboutPanel = transform.Find("AboutPanel").gameObject;
		SuggestPanel = transform.Find("SuggestPanel").gameObject;
		FeedbackPanel = transform.Find("FeedbackPanel").gameObject;
		ChangePanel = transform.Find("ChangePanel").gameObject;
		ChargePanel = transform.Find("ChargePanel").gameObject;
		ReconnectPanel = transform.Find("ReconnectPanel").gameObject;
		SignInPanel = transform.Find("SignInPanel").gameObject;
		AdvertisementPanel = transform.Find("AdvertisementPanel").gameObject;
		PopWinPanel = transform.Find("PopWinPanel").gameObject;
		NoticePanel = transform.Find("NoticePanel").gameObject;
		RankListPanel = transform.Find("RankListPanel").gameObject;
		ActivityPanel = transform.Find("ActivityPanel").gameObject;
        ActivitiesPanel = transform.Find("ActivitiesPanel").gameObject;
		uiMain = MainPanel.GetComponent<UIMain> ();
		uiRoom = RoomPanel.GetComponent<UIRoom> ();
		uiControl = ControlPanel.GetComponent<UIControl> ();
		uiName = NamePanel.GetComponent<UIName> ();
		uiGame = GamePanel.GetComponent<UIGame> ();
		uiChat = ChatPanel.GetComponent<UIChat> ();
		uiInfo = InfoPanel.GetComponent<UIInfo> ();
		uiLoading = LoadingPanel.GetComponent<UILoading> ();
		uiShop = ShopPanel.GetComponent<UIShop> ();
		uiEffect = EffectPanel.GetComponent<UIEffect> ();
		uiOver = OverPanel.GetComponent<UIOver> ();
		uiUpdate = UpdatePanel.GetComponent<UIUpdate> ();
		uiGuide = GuidePanel.GetComponent<UIGuide> ();
		uiDiscon = DisconPanel.GetComponent<UIDiscon> ();
		uiAbout = AboutPanel.GetComponent<UIAbout> ();
		uiSuggest = SuggestPanel.GetComponent<UISuggest> ();
		uiFeedback = FeedbackPanel.GetComponent<UIFeedback> ();
		uiChange = ChangePanel.GetComponent<UIChange>();
		uiCharge = ChargePanel.GetComponent<UICharge>();
		uIReconnect = ReconnectPanel.GetComponent<UIReconnect>();
		uiSignIn = SignInPanel.GetComponent<UISignIn>();
        // The settings controller lives on a child of ControlPanel, not on a panel of its own.
        uiset = ControlPanel.transform.Find("SetPanel").GetComponent<UISet>();
        uiNotice = NoticePanel.GetComponent<UINotice>();
        uiPopWin = PopWinPanel.GetComponent<UIPopWin>();
        uiRankList = RankListPanel.GetComponent<UIRankList>();
        uiActivity = ActivityPanel.GetComponent<UIActivity>();
        uiAdvertisement = AdvertisementPanel.GetComponent<UIAdvertisement>();
		// The loading panel starts visible. When UIMainLoading reaches 99 it sets
		// GL.isFirstChange, and Update turns that flag into a delayed hide.
		LoadingPanel.SetActive (true);
		InitData ();

        // Analytics start only when GL.isUseTD is set, and the device id is registered as the
        // account.
        if (GL.isUseTD)
        {
            TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", MM.getAppid());
            TDGAAccount mission_account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
        }
    }

	void Start ()
	{
	}

	void Update ()
	{
		// Escape opens the control panel unless a tutorial is running or the disconnect or
		// reconnect panel is showing, so the control panel can't cover those prompts.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if (!TutorialManager.IsTutorial && !ReconnectPanel.activeSelf && !DisconPanel.activeSelf)
			{
				ControlPanel.SetActive (true);
				uiControl.Init ();
			}
		}

		// This is checked before isHideLoading. While isFirstChange stays set, every frame starts
		// another FirstPlayAnim and the return-to-main branch is skipped.
		if (GL.isFirstChange)
		{
			StartCoroutine (FirstPlayAnim (0.1f));
		}
		else if (GL.isHideLoading)
		{
			// Runs once per request because the flag is cleared at the end. It closes the
			// matchmaking and gameplay connections, then shows the main panel and hides the
			// in-game panels.
			GetInstance ().uiLoading.HideLoading ();
            if (MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.IsConnected() || MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking != null)
            {
                MonoSingleton<MMOGameSocketManager>.Instance.MatchMaking.CloseNetwork(true);
            }
            if (MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.IsConnected() | MonoSingleton<MMOGameSocketManager>.Instance.GamePlay != null)
            {
                MonoSingleton<MMOGameSocketManager>.Instance.GamePlay.CloseNetwork(true);
            }
                

            GetInstance ().uiMain.ShowUI ();
			GetInstance ().GamePanel.SetActive (false);
			GetInstance ().ChatPanel.SetActive (false);
			GetInstance ().ControlPanel.SetActive (false);
			GetInstance ().DisconPanel.SetActive (false);
			GetInstance ().MainPanel.SetActive (true);
			GL.isHideLoading = false;
		}
	}

	IEnumerator FirstPlayAnim (float time)
	{
		// The 0.1 second wait puts the hide a moment after the flag is seen, not in the same
		// frame.
		yield return new WaitForSeconds (time);
		GetInstance ().uiLoading.HideLoading ();
	}

	void InitData ()
	{
		// A missing nickname marks the first session. UIName.InitData repeats this test to choose
		// its own buttons.
		GL.isFirstPlay = string.IsNullOrEmpty (User.Local.NickName);

		if (GL.isFirstPlay)
		{
			NamePanel.SetActive (true);
		}

		LoadingPanel.SetActive (true);

		// AudioManger may not exist yet, so the music is skipped instead of dereferencing null.
		if (AudioManger.Instance != null)
		{
			AudioManger.Instance.PlayBackAudio (AudioCfg.BackMusic.RandomBG (), true);
		}
	}

    public void ShowDiscon()
    {
        // Acting only while the panel is hidden keeps repeated disconnect calls from reapplying
        // the control mask. The mask is applied only if a GameCtrlManager exists.
        if (!GetInstance().DisconPanel.activeSelf)
        {
            GetInstance().DisconPanel.SetActive(true);
            if (GameCtrlManager.Instance != null)
            {
                GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
            }
        }
        
    }

}
