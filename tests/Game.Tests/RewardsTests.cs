using GameServerStandIn;
using UnityEngine;
using Xunit;

// The sign-in, rank list, activity, Christmas exchange, gift code, ads, notice and feedback jobs, each from the start.
public class RewardsTests
{
    /// <summary>
    /// Gives false for a path that finds no object as well as for an inactive one, so asserting
    /// that a panel is closed works whether the panel was never built or is only hidden.
    /// </summary>
    private static bool Active(string path)
    {
        GameObject go = GameObject.Find(path);
        return go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// Jobs must be static methods matching CrossAppDomainDelegate; GameTest.Server and the game's
    /// statics they touch belong to the job's own domain.
    /// </summary>
    [Fact]
    public void SignIn_OpensByItself_AndConfirmGrantsTheFirstWeeksReward_AndTheButtonStaysOff() => GameTest.Run(SignsIn);

    private static void SignsIn()
    {
        // No sign fields are set, so the window opens by itself; the server edits here must come
        // before StartToMainMenu, since login reads them.
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        Assert.True(EngineLoop.RunUntil(() => Active("UI Root/SignInPanel/xinren/confirm"), 5));

        EngineLoop.Command("tap UI Root/SignInPanel/xinren/confirm");
        // The first-week confirm adds 100 gold: with a start of 1000 the label would have to read
        // "1100".
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/MainPanel/money/moneyNum") == (Server.StartGold + 100).ToString(), 5));
        // Reopening the window shows the day's state: after 0.3 s the confirm button is off and
        // its "confirmed" twin is on.
        EngineLoop.Command("tap UI Root/MainPanel/signIn");
        EngineLoop.RunFor(0.3f);
        Assert.False(Active("UI Root/SignInPanel/xinren/confirm"));
        Assert.True(Active("UI Root/SignInPanel/xinren/confirmed"));
    }

    /// <summary>The text of the last toast shown.</summary>
    private static string Toast()
    {
        string text = null;
        // Walks only the direct children of UI Root and keeps the last one named "Toast(Clone)",
        // so with several toasts the later child wins; no toast gives null.
        foreach (Transform child in GameObject.Find("UI Root").transform)
            if (child.name == "Toast(Clone)")
                text = child.GetComponentInChildren<UILabel>().text;
        return text;
    }

    [Fact]
    public void SignIn_AfterTheFirstWeek_ShowsTheCycleRewards_MarksTheDaysSigned_AndGrantsTodaysCycleReward() => GameTest.Run(SignsInTheCycle);

    private static void SignsInTheCycle()
    {
        UserState user = GameTest.ReturningUser("Tester");
        // signType 1 puts the user past the first week; SignCycle 2 with a last sign yesterday
        // means two cycle days are signed, so day 2 is marked and day 3 is not until today's
        // confirm.
        user.Profile.userSign.signType = 1;
        user.SignCycle = 2;
        user.LastSign = System.DateTime.Today.AddDays(-1);
        GameTest.StartToMainMenu();
        const string days = "UI Root/SignInPanel/meiri/award/";
        Assert.True(EngineLoop.RunUntil(() => Active("UI Root/SignInPanel/meiri/confirm"), 5));
        Assert.False(Active("UI Root/SignInPanel/xinren"));
        Assert.Equal("×50", GameTest.Label(days + "1/reward/count"));
        Assert.True(Active(days + "2/blue"));
        Assert.False(Active(days + "3/blue"));

        EngineLoop.Command("tap UI Root/SignInPanel/meiri/confirm");
        // Waits for both the coupon count and IsConfirm on the local User, so both must arrive
        // before the window is reopened.
        Assert.True(EngineLoop.RunUntil(() => User.Local.PbCurrency.PartsCoupon == 1 && User.Local.IsConfirm, 5));
        EngineLoop.Command("tap UI Root/MainPanel/signIn");
        Assert.True(Active(days + "3/blue"));
        Assert.False(Active(days + "4/blue"));
    }

    /// <summary>A returning user already signed in today, so the sign-in window stays shut.</summary>
    private static UserState SignedUser()
    {
        UserState user = GameTest.ReturningUser("Tester");
        // LastSign today together with sign = true keeps the sign-in window shut at start.
        user.LastSign = System.DateTime.Today;
        user.Profile.userSign.sign = true;
        return user;
    }

    [Fact]
    public void RankList_ShowsTheWinners_AndAfterTheWeeksEndLastWeeksRankRewardPopsUp() => GameTest.Run(RankList);

    private static void RankList()
    {
        // Alice beats the user (5 wins to 3) when EndWeek runs.
        UserState alice = GameTest.Server.FindOrCreate("alice");
        alice.Profile.nickname = "Alice";
        alice.Profile.userLeaderboard.victoryTimes = 5;
        UserState user = SignedUser();
        user.Profile.userLeaderboard.victoryTimes = 3;
        GameTest.Server.EndWeek();   // what the server's line "week end" does
        // Alice's count drops below the user's after the week end. The checks below still expect
        // Alice first and the user second.
        alice.Profile.userLeaderboard.victoryTimes = 1;
        GameTest.StartToMainMenu();

        EngineLoop.Command("tap UI Root/MainPanel/RankList");
        const string list = "UI Root/RankListPanel/bg/SV/UIWrap Content/jushu/";
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label(list + "scene/best/name1") == "Alice", 5));
        Assert.Contains("2", GameTest.Label(list + "selfrank/OnList"));
        EngineLoop.Command("tap " + list + "scene/rail/reward");
        // The failure message is the label's actual text, so a mismatch shows what was displayed.
        Assert.True(GameTest.Label("UI Root/RankListPanel/lastRank/lastRank") == "2名", GameTest.Label("UI Root/RankListPanel/lastRank/lastRank"));
        EngineLoop.Command("tap UI Root/RankListPanel/lastRank/confirm");
        // The rank-2 reward confirmed here is 2000 gold over the start.
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/MainPanel/money/moneyNum") == (Server.StartGold + 2000).ToString(), 5));
        Assert.True(EngineLoop.RunUntil(() => Active("UI Root/PopWinPanel/sousou"), 5));
    }

    [Fact]
    public void Activity_ShowsTheTasks_OpensAReachedChest_AndAGoButtonLeadsToTheSignIn() => GameTest.Run(Activity);

    private static void Activity()
    {
        UserState user = SignedUser();
        // Day today with active 20 and task 3 done (progress 1, state 1) must light the red dot on
        // the activity button before the panel is opened.
        user.Day = System.DateTime.Today;
        user.Profile.userActive.active = 20;
        user.Profile.userActive.activeTasks[3].progress = 1;
        user.Profile.userActive.activeTasks[3].state = 1;
        GameTest.StartToMainMenu();
        Assert.True(Active("UI Root/MainPanel/activity/red"));

        EngineLoop.Command("tap UI Root/MainPanel/activity");
        EngineLoop.RunFor(1f); // the chests take no tap in the game's first second

        Assert.Equal("1/1", GameTest.Label("UI Root/ActivityPanel/infoScroll/3/progress"));
        Assert.True(Active("UI Root/ActivityPanel/infoScroll/3/done"));
        Assert.True(Active("UI Root/ActivityPanel/button/0/effect"));
        // Opening chest 0, which its effect shows as reached, pays 100 gold. The lock sprite turns
        // "unlock" and the red dot goes off.
        EngineLoop.Command("tap UI Root/ActivityPanel/button/0/lock");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/MainPanel/money/moneyNum") == (Server.StartGold + 100).ToString(), 5));
        // The gold (1004) comes before the chest's reply (1072), which may land a frame later.
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI Root/ActivityPanel/button/0/lock").GetComponent<UISprite>().spriteName == "unlock", 5));
        Assert.False(Active("UI Root/MainPanel/activity/red"));

        // Task 6's go button leads to the sign-in panel, checked 0.2 s later.
        EngineLoop.Command("tap UI Root/ActivityPanel/infoScroll/6/go");
        EngineLoop.RunFor(0.2f);
        Assert.True(Active("UI Root/SignInPanel"));
    }

    /// <summary>A signed returning user with Christmas socks, on the activities panel.</summary>
    private static UserState OnChristmasPanel(int socks)
    {
        // The socks are set on the server before start; each caller then finds the panel open with
        // exchange1 priced at 10 socks.
        UserState user = SignedUser();
        user.Christmas.activityValue = socks;
        GameTest.StartToMainMenu();
        Assert.True(Active("UI Root/MainPanel/ActivitiesBtn"));
        EngineLoop.Command("tap UI Root/MainPanel/ActivitiesBtn");
        EngineLoop.RunFor(0.2f);
        Assert.Equal("X 10", GameTest.Label("UI Root/ActivitiesPanel/Content/ChristmasPanel/exchange1/SocksIcon/Label"));
        return user;
    }

    [Fact]
    public void ChristmasExchange_WithEnoughSocks_GrantsTheRewardOnce() => GameTest.Run(ChristmasExchange);

    private static void ChristmasExchange()
    {
        // 15 socks cover exchange1's 10, so the exchange goes through.
        OnChristmasPanel(15);
        EngineLoop.Command("tap UI Root/ActivitiesPanel/Content/ChristmasPanel/exchange1/exchangeBtn");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/MainPanel/money/moneyNum") == (Server.StartGold + 500).ToString(), 5));
        // The toast and the disabled button show that the reward is taken only once.
        Assert.Equal("07108", Toast());
        // A disabled button is what keeps a second tap from exchanging again.
        Assert.False(GameObject.Find("UI Root/ActivitiesPanel/Content/ChristmasPanel/exchange1/exchangeBtn").GetComponent<UIButton>().isEnabled);
    }

    [Fact]
    public void ChristmasExchange_BelowItsPoint_IsRefusedWithoutAsking() => GameTest.Run(ChristmasRefused);

    private static void ChristmasRefused()
    {
        // The same 15 socks fall short of exchange2's point.
        UserState user = OnChristmasPanel(15);
        EngineLoop.Command("tap UI Root/ActivitiesPanel/Content/ChristmasPanel/exchange2/exchangeBtn");
        EngineLoop.RunFor(0.5f);
        Assert.Equal("07106", Toast());
        // No reward id and unchanged gold on the server-side user show that the refusal happens in
        // the client without a request.
        Assert.Empty(user.Christmas.rewardIds);
        Assert.Equal(Server.StartGold, user.Profile.pbCurrency.gold);
    }

    [Fact]
    public void GiftCode_AKnownCodeRewardsOnce_AndAnUnknownOneSaysSo() => GameTest.Run(GiftCode);

    private static void GiftCode()
    {
        // The user is returned but not needed here; only its signed state matters.
        SignedUser();
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/control");
        EngineLoop.RunFor(0.2f);
        EngineLoop.Command("tap UI Root/ControlPanel/Exchange");
        const string panel = "UI Root/ControlPanel/ExchangePanel/";
        // The type command fills the code field before confirm. This code pays 500 gold and pops
        // the coins window.
        EngineLoop.Command("type " + panel + "code/text HIDE2026");
        EngineLoop.Command("tap " + panel + "confirm");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/MainPanel/money/moneyNum") == (Server.StartGold + 500).ToString(), 5));
        Assert.True(EngineLoop.RunUntil(() => Active("UI Root/PopWinPanel/coins"), 5));

        // Confirming the same code again shows information row 103's English text.
        EngineLoop.Command("tap " + panel + "confirm");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label(panel + "desc") == GameSettings.TORVATRAInformationCfg.GetData(103).english, 5));
        // An unknown code shows row 102, and the gold stays at +500.
        EngineLoop.Command("type " + panel + "code/text NOSUCH");
        EngineLoop.Command("tap " + panel + "confirm");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label(panel + "desc") == GameSettings.TORVATRAInformationCfg.GetData(102).english, 5));
        Assert.Equal((Server.StartGold + 500).ToString(), GameTest.Label("UI Root/MainPanel/money/moneyNum"));
    }

    /// <summary>Starts a signed returning user with that many main-menu ads seen today, until an ad is ready.</summary>
    private static void AdReady(int adsSeen)
    {
        // Day today keeps the seen-ads count as given; the wait on UIMain.isInit is what marks an
        // ad as ready.
        UserState user = SignedUser();
        user.Day = System.DateTime.Today;
        user.Profile.userStatistics.mainAdvertisementCount = adsSeen;
        GameTest.StartToMainMenu();
        Assert.True(EngineLoop.RunUntil(() => UIMain.isInit, 20));
    }

    [Fact]
    public void RewardedAd_PlaysAndGrantsTenGold() => GameTest.Run(RewardedAd);

    private static void RewardedAd()
    {
        AdReady(0);
        EngineLoop.Command("tap UI Root/MainPanel/advertisement");
        // One ad pays Server.AdGold, and the panel counter then reads "9/10".
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/MainPanel/money/moneyNum") == (Server.StartGold + Server.AdGold).ToString(), 10));
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/AdvertisementPanel/count") == "9/10", 5));
    }

    [Fact]
    public void RewardedAd_PastTheDailyCount_IsRefused() => GameTest.Run(AdLimit);

    private static void AdLimit()
    {
        // The ads seen are set to the value of Property row 20, the daily count in the test's
        // name.
        AdReady(Tables.Int("Property", 20, "value"));
        EngineLoop.Command("tap UI Root/MainPanel/advertisement");
        // Read right after the tap, with no frame run, so the refusal toast comes from the tap
        // itself.
        Assert.Equal("今日已达到最大播放次数", Toast());
        // Six seconds of play let any late reward land; the gold must still equal the start.
        EngineLoop.RunFor(6f);
        Assert.Equal(Server.StartGold.ToString(), GameTest.Label("UI Root/MainPanel/money/moneyNum"));
    }

    [Fact]
    public void TheShopsFreeAd_PlaysOnlyAReadyVideo() => GameTest.Run(ShopFreeAd);

    private static void ShopFreeAd()
    {
        AdReady(0);
        EngineLoop.Command("tap UI Root/MainPanel/Diamond");
        // A frame between taps lets the opened panel build before the next path is looked up.
        EngineLoop.Frame();
        EngineLoop.Command("tap UI Root/ShopPanel/chargePanel/secondTabs/selectCoins");
        EngineLoop.Frame();
        const string free = "tap UI Root/ShopPanel/chargePanel/scroll/00/select";
        EngineLoop.Command(free);
        // The first free ad pays AdGold; the frame after lets the shop settle before the next tap.
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/MainPanel/money/moneyNum") == (Server.StartGold + Server.AdGold).ToString(), 10));
        EngineLoop.Frame();
        // An immediate second tap finds no ready video and only shows the preparing toast.
        EngineLoop.Command(free);
        Assert.Equal("视频广告正在准备中", Toast());
        // Once UIMain.isInit is set again, a third tap plays and pays a second AdGold.
        Assert.True(EngineLoop.RunUntil(() => UIMain.isInit, 20));
        EngineLoop.Command(free);
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/MainPanel/money/moneyNum") == (Server.StartGold + 2 * Server.AdGold).ToString(), 10));
    }

    [Fact]
    public void Notice_ShowsTheServersPages_TurnedByTheArrows() => GameTest.Run(Notice);

    private static void Notice()
    {
        SignedUser();
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/notice");
        EngineLoop.RunFor(0.2f);
        // Page 0 shows the server's first notice and hides the left arrow.
        Assert.Equal("欢迎来玩躲猫猫！", GameTest.Label("UI Root/NoticePanel/Content/Grid/text(Clone)"));
        Assert.False(Active("UI Root/NoticePanel/left"));
        EngineLoop.Command("tap UI Root/NoticePanel/right");
        EngineLoop.RunFor(0.2f);
        // After one right tap the index is 1; the right arrow hiding there shows the last page has
        // been reached.
        Assert.Equal(1, UINotice.index);
        Assert.True(Active("UI Root/NoticePanel/left"));
        Assert.False(Active("UI Root/NoticePanel/right"));
        EngineLoop.Command("tap UI Root/NoticePanel/left");
        // Checked right after the tap with no frame run, so the left arrow changes UINotice.index
        // during the tap.
        Assert.Equal(0, UINotice.index);
    }

    [Fact]
    public void Feedback_EmptyTextIsRefused_AndASentOneIsThanked() => GameTest.Run(Feedback);

    private static void Feedback()
    {
        UserState user = SignedUser();
        // Set before start so the game reads the language from PlayerPrefs, as GL settings are.
        PlayerPrefs.SetInt("_language", 1);
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/suggest");
        EngineLoop.RunFor(0.2f);
        EngineLoop.Command("tap UI Root/SuggestPanel/firstsubmit");
        // Submitting before anything is chosen or typed only toasts.
        Assert.Equal("05011", Toast());
        // With a topic toggle and a message typed, submit opens FeedbackPanel's first view.
        EngineLoop.Command("tap UI Root/SuggestPanel/toggle4");
        EngineLoop.Command("type UI Root/SuggestPanel/suggest/msg More maps please");
        EngineLoop.Command("tap UI Root/SuggestPanel/firstsubmit");
        Assert.True(EngineLoop.RunUntil(() => Active("UI Root/FeedbackPanel/first"), 5));
        Assert.False(Active("UI Root/SuggestPanel"));
        // The server's feedback count rises to 1, so the message reached the server.
        Assert.Equal(1, user.Profile.userStatistics.feedBackCount);
    }
}
