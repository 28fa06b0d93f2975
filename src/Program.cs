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
        Start(args.Length > 0 ? args[0] : null);
        EngineLoop.Run(System.Console.In);
        // Quitting ends the app with its network threads, as on a phone.
        System.Environment.Exit(0);
    }

    /// <summary>
    /// Builds the loading scene, the game's first, and registers the scenes it goes on to. Asked for the
    /// window framework's scene ("InitUIPrefabs"), the scene the loading scene opens holds it too.
    /// </summary>
    public static void Start(string scene = null)
    {
        EngineLoop.RegisterScene("Game", scene == "InitUIPrefabs" ? (System.Action)BuildInitUIPrefabs : BuildGame);
        EngineLoop.RegisterPrefab("UILoading", window => window.AddComponent<Loading>());
        EngineLoop.RegisterPrefab("UIShezhi", window => window.AddComponent<UIShezhi>());
        EngineLoop.RegisterPrefab("UIUserMain", window => window.AddComponent<UIUserMain>());
        EngineLoop.RegisterPrefab("UILoading11", window => window.AddComponent<TinyFrameWork.UICommonMessageBox>());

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

        EngineLoop.CreateSceneObject("Maps").transform.Find("Lv0_Office").gameObject.SetActive(false);
        EngineLoop.CreateSceneObject("EasyTouchControlsCanvas");
        EngineLoop.CreateSceneObject("GameCtrl").AddComponent<GameCtrlManager>();
        WireShop(uiRoot);
        WireMoney(uiRoot);
        WireRewards(uiRoot);
    }

    /// <summary>
    /// Scene content of the diamond and real-money screens: the shop's charge tab showing its page, the
    /// gift panel's packs and the packs' "bought" marks hidden until the code shows them, and the atlases
    /// GameCtrlManager holds by name for the purchase pop-up (so it runs once GameCtrl is made).
    /// </summary>
    private static void WireMoney(GameObject uiRoot)
    {
        Transform shop = uiRoot.transform.Find("ShopPanel");
        UIToggle charge = shop.Find("charge").gameObject.AddComponent<UIToggle>();
        charge.group = 1;
        charge.gameObject.AddComponent<UIToggledObjects>().activate.Add(shop.Find("chargePanel").gameObject);
        shop.Find("chargePanel").gameObject.SetActive(false);
        foreach (string item in new[] { "1_", "2_", "3_", "4_", "5_", "13_" })
        {
            shop.Find("chargePanel/scrollGift/" + item + "/select/text").gameObject.SetActive(false);
        }
        foreach (string pack in new[] { "AdsRemove", "DoubleCoins", "FatalityGirl", "KoIriGirl", "FirstPack", "SantaPack" })
        {
            uiRoot.transform.Find("GiftPanel/" + pack).gameObject.SetActive(false);
        }
        GameCtrlManager ctrl = GameObject.Find("GameCtrl").GetComponent<GameCtrlManager>();
        foreach (string atlas in new[] { "Charge", "DemandShop", "GiftAtlas", "Advertisement" })
        {
            ctrl.atlasDict.Add(atlas, new GameObject(atlas).AddComponent<UIAtlas>());
        }
    }

    /// <summary>
    /// The scene holding InitUIPrefabs: the Game scene's roots (its windows read UIMgr and the logged-in
    /// user) with the window framework's UIManager on "UI Root", under which the windows are made.
    /// </summary>
    private static void BuildInitUIPrefabs()
    {
        BuildGame();
        GameObject uiRoot = GameObject.Find("UI Root");
        uiRoot.AddComponent<TinyFrameWork.UIManager>();
        uiRoot.AddComponent<InitUIPrefabs>();
    }

    /// <summary>
    /// The shop's tabs (one group, each showing its page) and the pages' scripts; the skin page also holds
    /// the two character slots.
    /// </summary>
    private static void WireShop(GameObject uiRoot)
    {
        Transform shop = uiRoot.transform.Find("ShopPanel");
        string[] tabs = { "change", "title", "skin", "track", "box" };
        System.Type[] pages = { typeof(UINewShopChange), typeof(UIShopTitle), typeof(UIShopSkinR), typeof(UIShopTrack), typeof(UIBoxAward) };
        for (int i = 0; i < tabs.Length; i++)
        {
            UIToggle tab = shop.Find(tabs[i]).gameObject.AddComponent<UIToggle>();
            tab.group = 1;
            GameObject page = shop.Find(tabs[i] + "Panel").gameObject;
            page.SetActive(false);
            page.AddComponent(pages[i]);
            tab.gameObject.AddComponent<UIToggledObjects>().activate.Add(page);
        }
        shop.Find("skinPanel/role").gameObject.AddComponent<UIShopSkin>();
        shop.Find("skinPanel/role/0/toggle").gameObject.AddComponent<UIToggle>().group = 2;
        shop.Find("skinPanel/role/1/toggle").gameObject.AddComponent<UIToggle>().group = 2;
        shop.Find("changePanel/sceneToggle/sceneToggleBase").gameObject.AddComponent<UIToggle>().group = 3;
        foreach (string popup in new[] { "SkinShowPanel", "PopWinName" })
        {
            shop.Find(popup).gameObject.SetActive(false);
        }
        shop.Find("skinPanel/PopWinSkin").gameObject.SetActive(false);
    }

    /// <summary>
    /// Scene content of the sign-in, rewards and information windows: the sign-in calendars' reward items
    /// and their days' marks, the pop-ups and reward buttons that start hidden, the rewarded ads on the UI Root.
    /// </summary>
    private static void WireRewards(GameObject uiRoot)
    {
        UISignIn signIn = uiRoot.transform.Find("SignInPanel").GetComponent<UISignIn>();
        signIn.firstReward = new GameObject[7];
        signIn.cycleReward = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            signIn.firstReward[i] = signIn.transform.Find("xinren/award/" + (i + 1) + "/reward").gameObject;
            signIn.cycleReward[i] = signIn.transform.Find("meiri/award/" + (i + 1) + "/reward").gameObject;
            signIn.transform.Find("xinren/award/" + (i + 1) + "/blue").gameObject.SetActive(false);
            signIn.transform.Find("meiri/award/" + (i + 1) + "/blue").gameObject.SetActive(false);
        }
        foreach (string hidden in new[] { "MainPanel/RankList/tishi", "RankListPanel/lastRank", "RankListPanel/rule",
            "RankListPanel/bg/SV/UIWrap Content/jushu/scene/rail/reward", "RankListPanel/bg/SV/UIWrap Content/cishu/scene/rail/reward",
            "NoticePanel/text", "NoticePanel/pages/pagePrefab" })
        {
            uiRoot.transform.Find(hidden).gameObject.SetActive(false);
        }
        uiRoot.AddComponent<YumiAdvertisement>();
        // The settings window's tabs Set (selected on opening) and Exchange, each showing its page.
        Transform control = uiRoot.transform.Find("ControlPanel");
        control.Find("ExchangePanel").gameObject.AddComponent<UIExchange>();
        control.Find("ExchangePanel").gameObject.SetActive(false);
        foreach (string tab in new[] { "Set", "Exchange" })
        {
            control.Find(tab).gameObject.AddComponent<UIToggle>().group = 1;
            control.Find(tab).gameObject.AddComponent<UIToggledObjects>().activate.Add(control.Find(tab + "Panel").gameObject);
        }
    }
}
