using UnityEngine;

/// <summary>
/// The start: does Unity's part for this game. It creates the roots of the first scene as the scene
/// holds them, registers the builder of the "Game" scene, and runs the player loop on the device lines
/// read from standard input. Everything below these roots comes from the engine's scene placeholders.
/// </summary>
public static class Program
{
    /// <summary>
    /// The panels under the Game scene's "UI Root" with their scripts; only MainPanel and LoadingPanel
    /// start active.
    /// </summary>
    private static readonly System.Type[] GamePanels =
    {
        typeof(UIMain), typeof(UIRoom), typeof(UIControl), typeof(UIName), typeof(UIGame), typeof(UIChat),
        typeof(UIInfo), typeof(UILoading), typeof(UIShop), typeof(UIEffect), typeof(UIOver), typeof(UIUpdate),
        typeof(UIGuide), typeof(UIDiscon), typeof(UIAbout), typeof(UISuggest), typeof(UIFeedback),
        typeof(UIChange), typeof(UICharge), typeof(UIReconnect), typeof(UISignIn), typeof(UIAdvertisement),
        typeof(UIPopWin), typeof(UINotice), typeof(UIRankList), typeof(UIActivity), typeof(ActivitiesManager),
        typeof(GiftManager), typeof(SocialFriendsManager),
    };

    private static readonly string[] GamePanelNames =
    {
        "MainPanel", "RoomPanel", "ControlPanel", "NamePanel", "GamePanel", "ChatPanel",
        "InfoPanel", "LoadingPanel", "ShopPanel", "EffectPanel", "OverPanel", "UpdatePanel",
        "GuidePanel", "DisconPanel", "AboutPanel", "SuggestPanel", "FeedbackPanel",
        "ChangePanel", "ChargePanel", "ReconnectPanel", "SignInPanel", "AdvertisementPanel",
        "PopWinPanel", "NoticePanel", "RankListPanel", "ActivityPanel", "ActivitiesPanel",
        "GiftPanel", "SocialFriendsPanel",
    };

    public static void Main(string[] args)
    {
        Start();
        EngineLoop.Run(System.Console.In);
        // Quitting ends the app with its network threads, as on a phone.
        System.Environment.Exit(0);
    }

    /// <summary>
    /// Builds the loading scene, the game's first, and registers the scenes it goes on to.
    /// </summary>
    public static void Start()
    {
        EngineLoop.RegisterScene("Game", BuildGame);

        GameObject uiRoot = EngineLoop.CreateSceneObject("UI Root");
        uiRoot.AddComponent<UIRoot>();
        MessageManager manager = uiRoot.AddComponent<MessageManager>();
        manager.LoginType = com.dorsavik.protobuf.LoginType.XoLogin;
        manager.VCode = 1;
        manager.EditorCloudUrl = URLConfig.EditorCloudUrl.ReleseServer;

        EngineLoop.CreateSceneObject("MMSDK").AddComponent<MMSDK>();
        EngineLoop.CreateSceneObject("AudioManger").AddComponent<AudioManger>();

        GameObject loading = EngineLoop.CreateSceneObject("MainLoading");
        loading.AddComponent<UIRoot>();
        foreach (string panel in new[] { "DisconPanel", "ReconnectPanel", "UpdatePanel", "progress/text" })
        {
            loading.transform.Find(panel).gameObject.SetActive(false);
        }
        loading.transform.Find("DisconPanel").gameObject.AddComponent<UIReLogin>();
        loading.transform.Find("UpdatePanel").gameObject.AddComponent<UIUpdate>();
        loading.AddComponent<UIMainLoading>();
    }

    /// <summary>
    /// The Game scene: the UIMgr "UI Root" (the kept root of the loading scene) with its panels, the game
    /// controller, the maps and the touch controls.
    /// </summary>
    private static void BuildGame()
    {
        GameObject uiRoot = GameObject.Find("UI Root") ?? EngineLoop.CreateSceneObject("UI Root");
        for (int i = 0; i < GamePanels.Length; i++)
        {
            GameObject panel = uiRoot.transform.Find(GamePanelNames[i]).gameObject;
            panel.SetActive(GamePanelNames[i] == "MainPanel" || GamePanelNames[i] == "LoadingPanel");
            panel.AddComponent(GamePanels[i]);
        }
        GameObject loadingPanel = uiRoot.transform.Find("LoadingPanel").gameObject;
        loadingPanel.AddComponent<UIPanel>();
        TweenAlpha fade = loadingPanel.AddComponent<TweenAlpha>();
        fade.to = 0f;
        fade.enabled = false;
        uiRoot.transform.Find("ControlPanel/SetPanel").gameObject.AddComponent<UISet>();
        uiRoot.transform.Find("GeneralFrame").gameObject.AddComponent<GeneralFrame>();
        uiRoot.AddComponent<UIMgr>();
        WireSettings(uiRoot);

        EngineLoop.CreateSceneObject("Maps").transform.Find("Lv0_Office").gameObject.SetActive(false);
        EngineLoop.CreateSceneObject("EasyTouchControlsCanvas");
        EngineLoop.CreateSceneObject("GameCtrl").AddComponent<GameCtrlManager>();
    }

    /// <summary>
    /// The settings menu: its tabs show their panels, the perspective and language toggles are pairs, the
    /// sliders report to UISet, and the About tab carries the about page.
    /// </summary>
    private static void WireSettings(GameObject uiRoot)
    {
        Transform control = uiRoot.transform.Find("ControlPanel");
        foreach (string tab in new[] { "Set", "About", "Exchange" })
        {
            control.Find(tab).gameObject.AddComponent<UIToggle>().group = 3;
            control.Find(tab).gameObject.AddComponent<UIToggledObjects>().activate.Add(control.Find(tab + "Panel").gameObject);
        }
        control.Find("AboutPanel").gameObject.AddComponent<UIAbout>();
        control.Find("ConfirmExitPanel").gameObject.SetActive(false);
        Transform setPanel = control.Find("SetPanel");
        UISet set = setPanel.GetComponent<UISet>();
        foreach (string pair in new[] { "third", "first", "chinese", "english" })
        {
            setPanel.Find(pair).gameObject.AddComponent<UIToggle>().group = pair == "third" || pair == "first" ? 1 : 2;
        }
        EventDelegate.Add(setPanel.Find("musicSlider/slider").gameObject.AddComponent<UISlider>().onChange, set.GetMusicValue);
        EventDelegate.Add(setPanel.Find("barrageSlider/slider").gameObject.AddComponent<UISlider>().onChange, set.GetBarrageValue);
    }
}
