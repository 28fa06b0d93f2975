using System.Linq;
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
        loading.transform.Find("UpdatePanel").gameObject.AddComponent<UIUpdate>();
        loading.AddComponent<UIMainLoading>();
    }

    /// <summary>
    /// Friends, invitations and chat: the main menu's friend notice dialog and the friends button's red
    /// dot start hidden; the friends panel's search field; the chat panel's send button and inputs call
    /// UIChat.
    /// </summary>
    private static void WireSocial(GameObject uiRoot)
    {
        uiRoot.transform.Find("MainPanel/FriendMessageDialog").gameObject.SetActive(false);
        uiRoot.transform.Find("MainPanel/FriendMessage/red").gameObject.SetActive(false);
        uiRoot.transform.Find("SocialFriendsPanel/Search/input").gameObject.AddComponent<UIInput>();

        // The chat panel's send button and its two inputs' submit (the Enter key).
        Transform chatPanel = uiRoot.transform.Find("ChatPanel");
        UIChat chat = chatPanel.GetComponent<UIChat>();
        UIEventListener.Get(chatPanel.Find("send").gameObject).onClick = chat.SendChatMessage;
        EventDelegate.Add(chatPanel.Find("inputfield/msg").GetComponent<UIInput>().onSubmit, chat.SendRetrunMessage);
        EventDelegate.Add(chatPanel.Find("maskPanel/sendBig/msg").GetComponent<UIInput>().onSubmit, chat.SendBigRetrunMessage);
    }

    /// <summary>
    /// The Game scene: the UIMgr "UI Root" (the kept root of the loading scene) with its panels, the game
    /// controller, the maps and the touch controls.
    /// </summary>
    private static void BuildGame()
    {
        GameObject uiRoot = GameObject.Find("UI Root") ?? EngineLoop.CreateSceneObject("UI Root");
        // As a scene loads, every panel holds its script before the first Awake runs.
        for (int i = 0; i < GamePanels.Length; i++)
        {
            GameObject panel = uiRoot.transform.Find(GamePanelNames[i]).gameObject;
            panel.SetActive(false);
            panel.AddComponent(GamePanels[i]);
        }
        uiRoot.transform.Find("MainPanel").gameObject.SetActive(true);
        GameObject loadingPanel = uiRoot.transform.Find("LoadingPanel").gameObject;
        loadingPanel.SetActive(true);
        loadingPanel.AddComponent<UIPanel>();
        TweenAlpha fade = loadingPanel.AddComponent<TweenAlpha>();
        fade.to = 0f;
        fade.enabled = false;
        uiRoot.transform.Find("ControlPanel/SetPanel").gameObject.AddComponent<UISet>();
        uiRoot.transform.Find("GeneralFrame").gameObject.AddComponent<GeneralFrame>();
        uiRoot.AddComponent<UIMgr>();
        WireSocial(uiRoot);
        WireSettings(uiRoot);

        EngineLoop.CreateSceneObject("Maps").transform.Find("Lv0_Office").gameObject.SetActive(false);
        WireTutorial(uiRoot);
        WireMatch(uiRoot);
        WireRound(uiRoot);
        WireShop(uiRoot);
        WireMoney(uiRoot);
        WireRewards(uiRoot);
    }

    /// <summary>
    /// The match content of the Game scene: GameCtrl's GameCtrlManager with its inspector values (the player
    /// with its CharacterController and the MainCamera, the models of the hiders and seekers, the buffs, the
    /// bomb, the name tag), and the touch controls with their axes and buttons wired to GameCtrlManager.
    /// </summary>
    private static void WireMatch(GameObject uiRoot)
    {
        GameObject gameCtrl = EngineLoop.CreateSceneObject("GameCtrl");
        gameCtrl.SetActive(false);
        GameCtrlManager ctrl = gameCtrl.AddComponent<GameCtrlManager>();

        // The local player is a root of its own (the bomb knows it by its root's name).
        ctrl.player = EngineLoop.CreateSceneObject("Player");
        ctrl.player.tag = "Player";
        ctrl.player.AddComponent<CharacterController>();
        GameObject camera = ctrl.player.transform.Find("Main Camera").gameObject;
        camera.tag = "MainCamera";
        ctrl.mainCamera = camera.AddComponent<Camera>();
        // The third-person camera's resting place behind the player.
        ctrl.thirdPerson.idleTransform = ctrl.player.transform.Find("idleTransform");
        ctrl.thirdPerson.idleTransform.localPosition = ctrl.cameraLocationThird;
        ctrl.MapLevels = GameObject.Find("Maps");
        // The ground the maps stand on, for what falls (the bomb); rays pass it (layer 2, Ignore Raycast).
        GameObject ground = ctrl.MapLevels.transform.Find("Ground").gameObject;
        ground.layer = 2;
        BoxCollider groundCollider = ground.AddComponent<BoxCollider>();
        groundCollider.size = Vector3.one * 1000f;
        groundCollider.center = Vector3.down * 500f;

        // The prefabs the scene held: kept under an inactive holder, so their copies come out active.
        Transform prefabs = gameCtrl.transform.Find("Prefabs");
        prefabs.gameObject.SetActive(false);
        foreach (int model in GameSettings.DMMObjectsCfg.datas.Values.Select(r => ((ObjectsCfgRowData)r).prefabName).Distinct())
        {
            GameObject item = prefabs.Find("Items/" + model).gameObject;
            item.AddComponent<MeshRenderer>();
            item.AddComponent<BoxCollider>();
            ctrl.AllItemsObj.Add(item);
        }
        ctrl.PlayerSkins = prefabs.Find("PlayerSkins").gameObject;
        foreach (RowDataBase row in GameSettings.DMMSkinCfg.datas.Values)
        {
            GameObject model = ctrl.PlayerSkins.transform.Find(((SkinCfgRowData)row).prefabName + "/model").gameObject;
            model.AddComponent<Animator>();
            model.AddComponent<SkinnedMeshRenderer>();
            model.AddComponent<BoxCollider>();
            // The skin's root is placed under the character: its script reads the Agent from there.
            model.transform.parent.gameObject.AddComponent<AnimatorControl>();
        }
        ctrl.BuffPrefabs = prefabs.Find("Buffs");
        foreach (RowDataBase row in GameSettings.DMMBuffCfg.datas.Values)
        {
            GameObject buff = ctrl.BuffPrefabs.Find(((BuffCfgRowData)row).prefabname).gameObject;
            buff.AddComponent<MeshRenderer>();
            buff.AddComponent<BuffItem>();
        }
        ctrl.bombPrefab = prefabs.Find("Bomb").gameObject;
        ctrl.bombPrefab.AddComponent<MeshRenderer>();
        ctrl.bombPrefab.AddComponent<BoxCollider>().size = Vector3.one * 0.3f;
        ctrl.bombPrefab.AddComponent<BuffBomb>().myRigidbody = ctrl.bombPrefab.AddComponent<Rigidbody>();
        ctrl.namePrefab = prefabs.Find("NamePanel").gameObject;
        AutoLookCamera nameTag = ctrl.namePrefab.AddComponent<AutoLookCamera>();
        nameTag.NameLabel = ctrl.namePrefab.transform.Find("name").gameObject.AddComponent<UILabel>();
        ctrl.namePrefab.transform.Find("lv").gameObject.AddComponent<UISprite>();
        nameTag.LevelNumLabel = ctrl.namePrefab.transform.Find("lv/num").gameObject.AddComponent<UILabel>();
        ctrl.arrowBuffPrefab = prefabs.Find("Arrow").gameObject;
        ctrl.OutLineShader = Shader.Find("OutLine");
        ctrl.FrozenMat = new Material(Shader.Find("Frozen"));
        ctrl.TransparentMat = new Material(Shader.Find("Transparent"));

        GameObject touch = EngineLoop.CreateSceneObject("EasyTouchControlsCanvas");
        ETCUIControl controls = touch.AddComponent<ETCUIControl>();
        ctrl.EasyTouch = touch;
        ctrl.ETCControl = controls;
        controls.playerControl = ctrl.player.GetComponent<CharacterController>();
        controls.JoystickMove.axisX.name = "HorizontalLeft";
        controls.JoystickMove.axisY.name = "VerticalLeft";
        controls.JoystickMove.axisX.directTransform = ctrl.player.transform;
        controls.JoystickMove.axisY.directTransform = ctrl.player.transform;
        controls.touchPad.axisX.name = "HorizontalFreeLook";
        controls.touchPad.axisY.name = "VerticalFreeLook";
        // The touch pad turns the player and tilts the camera.
        controls.touchPad.axisX.directTransform = ctrl.player.transform;
        controls.touchPad.axisY.directTransform = camera.transform;
        controls.jumpScript = Button(controls.Button_Jump, ctrl.PlayerJumpAction);
        Button(controls.Button_Crouch, ctrl.PlayerCrouchAction);
        Button(controls.Button_Lock, ctrl.LockItem);
        Button(controls.Button_Unlock, ctrl.LockItem);
        Button(controls.Button_Search, ctrl.PlayerSearch);
        Button(controls.Button_Attack, ctrl.ClickHit);
        Button(controls.Button_Bomb, ctrl.ClickThrowBomb).gameObject.AddComponent<TweenScale>();
        Button(controls.Button_BombTips, ctrl.ClickThrowBomb);
        Button(controls.Button_Trap, ctrl.ClickThrowTrap).gameObject.AddComponent<TweenScale>();
        Button(controls.Button_ThirdPerson, controls.SwitchView);
        Button(controls.Button_FirstPerson, controls.SwitchView);
        Button(controls.Button_UP, ctrl.CameraMoveUp).onUp.AddListener(ctrl.StopCameraMove);
        Button(controls.Button_Down, ctrl.CameraMoveDown).onUp.AddListener(ctrl.StopCameraMove);

        gameCtrl.SetActive(true);

        uiRoot.transform.Find("GamePanel/warningPanel").gameObject.SetActive(false);

        // The custom room's map choices (a scroll view), one item a map, named by its id.
        uiRoot.transform.Find("RoomPanel/CreateRoom/RoomSelect/Map/map").gameObject.AddComponent<MapChangeScrollView>();
        Transform maps = uiRoot.transform.Find("RoomPanel/CreateRoom/RoomSelect/Map/map/UIWrap Content");
        foreach (int map in GameSettings.DMMMapCfg.datas.Keys)
        {
            maps.Find(map.ToString()).gameObject.AddComponent<UISprite>();
        }
        UIPopupList matchType = uiRoot.transform.Find("RoomPanel/CreateRoom/RoomSelect/Camp/matchType/matchType").gameObject.AddComponent<UIPopupList>();
        matchType.items.AddRange(new[] { "8 vs 8", "5 vs 10", "4 vs 12" });
        EventDelegate.Add(matchType.onChange, () => uiRoot.transform.Find("RoomPanel").GetComponent<UIRoom>().ChangeMatchType(UIPopupList.current.value));
        UILabel campLabel = uiRoot.transform.Find("RoomPanel/CreateRoom/RoomSelect/Camp/CampLabel").GetComponent<UILabel>();
        EventDelegate.Add(matchType.onChange, () => campLabel.text = UIPopupList.current.value);
    }

    /// <summary>
    /// The round's content of the Game scene: the jump button's axis jumps the player; the shield effect
    /// is the prefab the code finds its clone by.
    /// </summary>
    private static void WireRound(GameObject uiRoot)
    {
        GameCtrlManager ctrl = GameObject.Find("GameCtrl").GetComponent<GameCtrlManager>();
        ctrl.ETCControl.jumpScript.axis.directTransform = ctrl.player.transform;
        uiRoot.transform.Find("EffectPanel").GetComponent<UIEffect>().yxn_hudun.name = "buff_hudun";
    }

    /// <summary>A touch button of the controls, calling the action when pressed.</summary>
    private static ETCButton Button(GameObject button, UnityEngine.Events.UnityAction action)
    {
        ETCButton etc = button.AddComponent<ETCButton>();
        etc.onDown.AddListener(action);
        return etc;
    }

    /// <summary>
    /// Scene content of the diamond and real-money screens: the shop's charge tab showing its page (with its
    /// script), the gift panel's packs and the packs' "bought" marks hidden until the code shows them, and the atlases
    /// GameCtrlManager holds by name for the purchase pop-up (so it runs once GameCtrl is made).
    /// </summary>
    private static void WireMoney(GameObject uiRoot)
    {
        Transform shop = uiRoot.transform.Find("ShopPanel");
        UIToggle charge = shop.Find("charge").gameObject.AddComponent<UIToggle>();
        charge.group = 1;
        charge.gameObject.AddComponent<UIToggledObjects>().activate.Add(shop.Find("chargePanel").gameObject);
        shop.Find("chargePanel").gameObject.SetActive(false);
        shop.Find("chargePanel").gameObject.AddComponent<UIShopCharge>();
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
    /// The settings menu: the Set and About tabs show their panels (About joins the tabs' group of
    /// WireRewards), the perspective and language toggles are pairs, the sliders report to UISet, and the
    /// About tab carries the about page.
    /// </summary>
    private static void WireSettings(GameObject uiRoot)
    {
        Transform control = uiRoot.transform.Find("ControlPanel");
        control.Find("About").gameObject.AddComponent<UIToggle>().group = 4;
        foreach (string tab in new[] { "Set", "About" })
        {
            control.Find(tab).gameObject.AddComponent<UIToggledObjects>().activate.Add(control.Find(tab + "Panel").gameObject);
        }
        control.Find("AboutPanel").gameObject.AddComponent<UIAbout>();
        control.Find("ConfirmExitPanel").gameObject.SetActive(false);
        Transform setPanel = control.Find("SetPanel");
        UISet set = setPanel.GetComponent<UISet>();
        foreach (string pair in new[] { "third", "first", "chinese", "english" })
        {
            setPanel.Find(pair).gameObject.AddComponent<UIToggle>().group = pair == "third" || pair == "first" ? 5 : 6;
        }
        EventDelegate.Add(setPanel.Find("musicSlider/slider").gameObject.AddComponent<UISlider>().onChange, set.GetMusicValue);
        EventDelegate.Add(setPanel.Find("barrageSlider/slider").gameObject.AddComponent<UISlider>().onChange, set.GetBarrageValue);
    }

    /// <summary>
    /// The tutorial: its hint panel under "UI Root" (the bottom pop-up with its skip button, the arrow pop-up,
    /// each showing with its frame's tween and hiding with its own, the other hints hidden) and the offline
    /// level Lv0_Office under "Maps" with its hiding points (the item one tappable: a collider on layer "item"),
    /// prop, doors and AI.
    /// </summary>
    private static void WireTutorial(GameObject uiRoot)
    {
        GameObject hintPanel = uiRoot.transform.Find("TutorialHint").gameObject;
        hintPanel.AddComponent<UIPanel>();
        TutorialHint hint = hintPanel.AddComponent<TutorialHint>();
        GameObject bottom = hintPanel.transform.Find("popup_Bottom").gameObject;
        hint.popupFrame = new[] { PopupFrame(hint, bottom), PopupFrame(hint, hint.popup_Arrow.gameObject) };
        hint.popupFrame[0].button = new[] { hint.popupFrame[0].button[0], hint.skip_btn.AddComponent<UIButton>() };
        UIEventListener.Get(hint.skip_btn).onClick = hint.TutorialSkip;
        hint.blackUI.AddComponent<UITexture>();
        foreach (GameObject hidden in new[] { hint.blackUI, hint.directionIcon, hint.gameHint.gameObject, hint.searchWin, hint.hideWin, hint.skip_btn })
        {
            hidden.SetActive(false);
        }
        hint.gameHint.gameObject.AddComponent<UILocalize>();
        hintPanel.transform.Find("hitHint_/wenzi_2/Text").gameObject.AddComponent<UILocalize>();
        hintPanel.transform.Find("hitHint_").gameObject.SetActive(false);

        Transform level = GameObject.Find("Maps").transform.Find("Lv0_Office");
        level.gameObject.AddComponent<DoorControl>();
        level.Find("hidePoint_Item").position = new Vector3(-9f, 0f, -5f);
        level.Find("hidePoint_Item").gameObject.AddComponent<BoxCollider>().gameObject.layer = LayerMask.NameToLayer("item");
        level.Find("hidePoint_Circle1").position = new Vector3(-5f, 0f, -3f);
        level.Find("hidePoint_Circle2").position = new Vector3(-5f, 0f, -7f);
        foreach (string hidden in new[] { "hidePoint_Circle1", "hidePoint_Circle2", "Tuition_Hide_player", "Tutorial_Ai" })
        {
            level.Find(hidden).gameObject.SetActive(false);
        }
        level.Find("Tutorial_Ai").gameObject.AddComponent<TutorialAi>();
    }

    /// <summary>A pop-up of the tutorial's hints: shown by its frame's tween, hidden by its own, with a label and a button.</summary>
    private static TutorialHint.FrameData PopupFrame(TutorialHint hint, GameObject popup)
    {
        popup.SetActive(false);
        EventDelegate.Add(PopupTween(popup).onFinished, () => hint.HideAnimaFinish(popup));
        EventDelegate.Add(PopupTween(popup.transform.Find("frame").gameObject).onFinished, () => hint.ShowAnimaFinish(popup));
        TutorialHint.FrameData frame = new TutorialHint.FrameData();
        frame.popup = popup;
        frame.label = popup.transform.Find("label").gameObject.AddComponent<UILabel>();
        frame.label.gameObject.AddComponent<UILocalize>();
        frame.button = new[] { popup.transform.Find("confirm").gameObject.AddComponent<UIButton>() };
        UIEventListener.Get(frame.button[0].gameObject).onClick = hint.TutorialHintClick;
        return frame;
    }

    private static TweenScale PopupTween(GameObject go)
    {
        TweenScale tween = go.AddComponent<TweenScale>();
        tween.duration = 0.3f;
        tween.enabled = false;
        return tween;
    }

    /// <summary>
    /// Scene content of the sign-in, rewards and information windows: the sign-in calendars' reward items
    /// and their days' marks, the pop-ups and reward buttons that start hidden, the notice's and rank list's
    /// scroll views, the rewarded ads on the UI Root.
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
        uiRoot.transform.Find("NoticePanel/Content").gameObject.AddComponent<ChangeScrollView>();
        uiRoot.transform.Find("RankListPanel/bg/SV").gameObject.AddComponent<RankListScrollView>();
        uiRoot.AddComponent<YumiAdvertisement>();
        // The settings window's tabs Set (selected on opening) and Exchange, each showing its page.
        Transform control = uiRoot.transform.Find("ControlPanel");
        control.Find("ExchangePanel").gameObject.AddComponent<UIExchange>();
        control.Find("ExchangePanel").gameObject.SetActive(false);
        foreach (string tab in new[] { "Set", "Exchange" })
        {
            control.Find(tab).gameObject.AddComponent<UIToggle>().group = 4;
            control.Find(tab).gameObject.AddComponent<UIToggledObjects>().activate.Add(control.Find(tab + "Panel").gameObject);
        }
    }
}
