/*
 * Plays whole rounds against the test server in quick, frozen and custom rooms, then checks the
 * game's state machine, its panels and the server's ledger. Each test first shortens the server's
 * phase lengths so a round runs in seconds, then seeds a returning user and boots to the main
 * menu. It drives the round with tapped, typed and chosen commands, and waits on GameCtrlManager's
 * state or on labels. A quick round is left through the control panel's exit and then its confirm,
 * while in a custom room exit alone leaves.
 */
using System.Linq;
using GameServerStandIn;
using UnityEngine;
using Xunit;

public class MatchTests
{
    [Fact]
    public void AClassicQuickMatch_OpensTheMap_RunsTheRoundToItsEnd_AndLeavesToTheMainMenu() => GameTest.Run(ClassicRound);

    private static void ClassicRound()
    {
        // Matching takes 2 s, waiting 1, hiding 1 and the search 3. The 30 s result phase keeps
        // the finished round on screen while the checks and the exit below run.
        Server.MatchSeconds = 2; Server.WaitSeconds = 1; Server.HideSeconds = 1; Server.SearchSeconds = 3; Server.ResultSeconds = 30;
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();

        // A match cancelled while waiting is never made.
        EngineLoop.Command("tap UI Root/MainPanel/classicalGame");
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI Root/MainPanel/waitmatching") != null, 5));
        EngineLoop.Command("tap UI Root/MainPanel/waitmatching/CancelMatch");
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI Root/MainPanel/waitmatching") == null, 5));
        // 2.5 s is longer than the 2 s a match takes, so a match still made after the cancel would
        // have opened the game panel by now.
        EngineLoop.RunFor(2.5f);
        Assert.False(UIMgr.GetInstance().GamePanel.activeSelf);

        EngineLoop.Command("tap UI Root/MainPanel/classicalGame");
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameHiding, 15));
        Assert.True(UIMgr.GetInstance().GamePanel.activeSelf);
        // The loaded map is found under Maps by the name the map table gives for the round's map
        // id.
        Assert.True(GameObject.Find("Maps/" + GameSettings.DMMMapCfg.GetData(GameCtrlManager.Instance.currMapID).name) != null);
        // Role 1 is the hider, the same role Stages checks during the hiding phase.
        Assert.Equal(1, GameCtrlManager.Instance.playerRoleType);
        // The hider's model is moved 40 units along x and along z from where it stood, out of
        // reach of the AI seekers during the 3 s search.
        GameCtrlManager.Instance.realityPlayerObj.transform.position += new Vector3(40, 0, 40);   // hidden far from the seekers

        // The hiders outlive the seekers' phase and win: the result shows, and a survivor gets no death balance.
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/GamePanel/messageGameOver") == "03016", 10));
        // The client's gold rises above the start once the win's reward arrives, which happens
        // within 5 s of the result.
        Assert.True(EngineLoop.RunUntil(() => User.Local.PbCurrency.gold > Server.StartGold, 5));
        Assert.False(UIMgr.GetInstance().OverPanel.activeSelf);

        EngineLoop.Command("tap UI Root/GamePanel/control");
        EngineLoop.Command("tap UI Root/ControlPanel/exit");
        EngineLoop.Command("tap UI Root/ControlPanel/ConfirmExitPanel/confirm");
        // Back on the main menu, the gold reads start plus win plus first-win bonus, e.g. 1000 +
        // 50 + 100 = 1150, because this is the user's first win of the day.
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().MainPanel.activeSelf
            && GameTest.Label("UI Root/MainPanel/money/moneyNum") == (Server.StartGold + Server.WinGold + Server.FirstWinGold).ToString(), 15));
    }

    [Fact]
    public void TheDaysFirstWin_ShowsItsNoticeAndTheLevelUp_AndTheMainMenuItsBonus() => GameTest.Run(FirstWin);

    private static void FirstWin()
    {
        Server.MatchSeconds = 1; Server.WaitSeconds = 1; Server.HideSeconds = 1; Server.SearchSeconds = 3; Server.ResultSeconds = 30;
        UserState user = GameTest.ReturningUser("Tester");
        int level = user.Profile.userLevel.levelId;
        // Exploit is set one point below the exp that the Lv table gives for the current level,
        // e.g. 500 gives 499, so the round's exploit takes the user up one level.
        user.Profile.userLevel.exploit = Tables.Int("Lv", level, "exp") - 1;
        GameTest.StartToMainMenu();

        EngineLoop.Command("tap UI Root/MainPanel/classicalGame");
        // 25 s covers matching, waiting, hiding and the search before the first-win notice shows.
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI Root/GamePanel/messageFirstWin") != null, 25));
        Assert.True(EngineLoop.RunUntil(() => User.Local.UserLevel.levelId == level + 1, 5));
        // The server's record of the user holds the day's win.
        Assert.True(user.WonToday);

        EngineLoop.Command("tap UI Root/GamePanel/control");
        EngineLoop.Command("tap UI Root/ControlPanel/exit");
        EngineLoop.Command("tap UI Root/ControlPanel/ConfirmExitPanel/confirm");
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().MainPanel.activeSelf
            && GameTest.Label("UI Root/MainPanel/money/moneyNum") == (Server.StartGold + Server.WinGold + Server.FirstWinGold).ToString(), 15));
    }

    [Fact]
    public void AWonRound_CountsIntoTheWeeksWinsAndTheRoundTasks_DropsAChest_AndEarnsChristmasSocks() => GameTest.Run(WonRoundCounts);

    private static void WonRoundCounts()
    {
        Server.MatchSeconds = 1; Server.WaitSeconds = 1; Server.HideSeconds = 1; Server.SearchSeconds = 3; Server.ResultSeconds = 30;
        UserState user = GameTest.ReturningUser("Tester");
        // The activity's dates span any day the test may run, so the won round earns socks.
        user.Christmas.startDate = "2000-01-01";   // the activity runs, whatever the day
        user.Christmas.endDate = "2999-12-31";
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/classicalGame");
        // The dropped chest shows as an effect clone under the UI's effect root, which is searched
        // by name.
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().uiEffect.transform.Cast<Transform>().Any(t => t.name == "HuoDeBaoXiang_1(Clone)"), 20));
        EngineLoop.Command("tap UI Root/GamePanel/control");
        EngineLoop.Command("tap UI Root/ControlPanel/exit");
        EngineLoop.Command("tap UI Root/ControlPanel/ConfirmExitPanel/confirm");
        // By the time the main menu is back, the second entry of the box award list holds the
        // round's chest.
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().MainPanel.activeSelf && GL.boxAwardList[1] == Server.RoundBox, 15));

        EngineLoop.Command("tap UI Root/MainPanel/activity");
        // A fifth of a second lets the panel fill its rows before they are read.
        EngineLoop.RunFor(0.2f);
        // The first task row counts toward 3 rounds and the second toward 1, so one won round
        // reads 1/3 and 1/1.
        Assert.Equal("1/3", GameTest.Label("UI Root/ActivityPanel/infoScroll/0/progress"));
        Assert.Equal("1/1", GameTest.Label("UI Root/ActivityPanel/infoScroll/1/progress"));
        EngineLoop.Command("tap UI Root/MainPanel/ActivitiesBtn");
        EngineLoop.RunFor(0.2f);
        // The socks label shows the amount the server grants for one round.
        Assert.Equal(Server.RoundSocks.ToString(), GameTest.Label("UI Root/ActivitiesPanel/Content/ChristmasPanel/Introduction/SocksIcon/Label"));
        EngineLoop.Command("tap UI Root/MainPanel/RankList");
        // The rank list's own row shows the week's single win.
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/RankListPanel/bg/SV/UIWrap Content/jushu/selfrank/Grade") == "1 Win", 5));
    }

    [Fact]
    public void AFrozenQuickMatch_EndsWithTheResultList_WhoseTitleFollowsTheWinningSide_AndBackLeaves() => GameTest.Run(FrozenRound);

    private static void FrozenRound()
    {
        // With FrozenClosedSeconds at 3, the frozen mode stays closed for the first 3 s after the
        // game starts. The 30 s IceSeconds leave the time limit to end the round.
        Server.MatchSeconds = 1; Server.WaitSeconds = 1; Server.HideSeconds = 1; Server.SearchSeconds = 3; Server.ResultSeconds = 30; Server.IceSeconds = 30;
        GameTest.Server.FrozenClosedSeconds = 3;
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();

        // The frozen mode opens in 3 s: until then its button counts down and takes no touches.
        EngineLoop.Command("tap UI Root/MainPanel/frozenGame");
        // Half a second in, the closed marker is still present and no matching panel exists, so
        // the tap was ignored.
        EngineLoop.RunFor(0.5f);
        Assert.True(GameObject.Find("UI Root/MainPanel/frozenGame/close") != null && GameObject.Find("UI Root/MainPanel/waitmatching") == null);
        // 5 s covers what is left of the 3 s closing.
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI Root/MainPanel/frozenGame/close") == null, 5));
        // A second tap, now that the mode is open, starts the match.
        EngineLoop.Command("tap UI Root/MainPanel/frozenGame");
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch, 15));
        Assert.Equal(GameMode.Freezing, GameCtrlManager.gameMode);

        // Time runs out: the hiders win; the hider sees "win", its own row and the listed players.
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().uiGame.resultPanel.activeSelf, 10));
        GameObject title = GameObject.Find("UI Root/GamePanel/ResultList/title");
        Assert.True(title.transform.Find("win").gameObject.activeSelf);
        Assert.False(title.transform.Find("loss").gameObject.activeSelf);
        Assert.Equal("[ffffff]Tester[-]", GameTest.Label("UI Root/GamePanel/ResultList/self/hideSelf/name"));
        Transform list = GameObject.Find("UI Root/GamePanel/ResultList").transform;
        int rows = 0;
        // Only cloned rows are counted, and the list must hold every seeker plus at most three
        // hiders, e.g. 4 seekers and 12 hiders give 4 + 3 = 7 rows.
        for (int i = 0; i < list.childCount; i++)
            rows += list.GetChild(i).name.EndsWith("(Clone)") ? 1 : 0;
        Assert.Equal(User.Local.RankSeekUsers.Count + System.Math.Min(3, User.Local.RankHideUsers.Count), rows);

        // A seekers' win, with a seeker as the best player: the hider sees "loss" and the seeker's model.
        GL.whichWin = true;
        // The result is set by hand and redrawn without any server message, to check the other
        // side's title and the best-player model. The best player is the first listed seeker.
        GL.bestUser = User.Local.RankSeekUsers[0];
        User.Local.IceGameOverChanged();
        Assert.True(title.transform.Find("loss").gameObject.activeSelf);
        Assert.False(title.transform.Find("win").gameObject.activeSelf);
        Assert.True(GameObject.Find("UI Root/GamePanel/ResultList/best/seek") != null);

        // Back closes the result list and returns to the main menu.
        EngineLoop.Command("tap UI Root/GamePanel/ResultList/back");
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().MainPanel.activeSelf && !UIMgr.GetInstance().GamePanel.activeSelf, 15));
    }

    [Fact]
    public void LeavingACustomRoomMidRound_TakesNoFee() => GameTest.Run(LeavingACustomRoom);

    private static void LeavingACustomRoom()
    {
        // The 30 s hide keeps the round in its hiding phase while the player leaves.
        Server.WaitSeconds = 1; Server.HideSeconds = 30;
        // The room coded 5555 exists before the client joins it by that code.
        GameTest.Server.CreateRoom("5555", true);
        UserState user = GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/customGame");
        EngineLoop.Command("type UI Root/RoomPanel/JoinRoom/room/password 5555");
        EngineLoop.Command("tap UI Root/RoomPanel/JoinRoom/joinRoom");
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameHiding, 10));

        // The custom room leaves at once, with no fee shown and none taken.
        EngineLoop.Command("tap UI Root/GamePanel/control");
        EngineLoop.Command("tap UI Root/ControlPanel/exit");
        // No confirm is tapped, because in a custom room exit alone leaves.
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().MainPanel.activeSelf && !UIMgr.GetInstance().GamePanel.activeSelf, 10));
        // The server has taken the user out of every room and left its gold at the start amount.
        Assert.DoesNotContain(GameTest.Server.Rooms.Values, r => r.Members.Contains(user));
        Assert.Equal(Server.StartGold, user.Profile.pbCurrency.gold);
        Assert.Equal(Server.StartGold.ToString(), GameTest.Label("UI Root/MainPanel/money/moneyNum"));
    }

    [Fact]
    public void ARoomCode_IsCheckedForLength_AMissingRoomOffersToCreateIt_AndAnOpenRoomIsJoined() => GameTest.Run(Rooms);

    private static void Rooms()
    {
        // The 30 s wait keeps the joined room in its waiting state long enough to be seen.
        Server.WaitSeconds = 30;
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/customGame");

        // A two-digit code is refused at once with a toast, read with no frame run.
        EngineLoop.Command("type UI Root/RoomPanel/JoinRoom/room/password 12");
        EngineLoop.Command("tap UI Root/RoomPanel/JoinRoom/joinRoom");
        Assert.Equal("02402", GameTest.Label("UI Root/Toast(Clone)"));

        // No room has code 4321, so the create panel opens with that code already filled in.
        EngineLoop.Command("type UI Root/RoomPanel/JoinRoom/room/password 4321");
        EngineLoop.Command("tap UI Root/RoomPanel/JoinRoom/joinRoom");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/RoomPanel/CreateRoom/RoomSelect/roomPassword/password") == "4321", 5));

        // A friend's room with AI players: joined by its code, it opens one of the chosen maps.
        GameTest.Server.CreateRoom("5555", true);
        // Closing and reopening the room panel brings the join view back.
        EngineLoop.Command("tap UI Root/RoomPanel/close");
        EngineLoop.Command("tap UI Root/MainPanel/customGame");
        EngineLoop.Command("type UI Root/RoomPanel/JoinRoom/room/password 5555");
        EngineLoop.Command("tap UI Root/RoomPanel/JoinRoom/joinRoom");
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameWaiting, 10));
        Assert.True(UIMgr.GetInstance().GamePanel.activeSelf && !UIMgr.GetInstance().RoomPanel.activeSelf);
        // The room's map id is found in the map table.
        Assert.NotNull(GameSettings.DMMMapCfg.GetData(GameCtrlManager.Instance.currMapID));
    }

    [Fact]
    public void ACustomRoomMadeAs4Vs12_ShowsItsCamps_AndIsPlayedWithFourSeekersAndTwelveHiders() => GameTest.Run(CustomSides);

    private static void CustomSides()
    {
        Server.WaitSeconds = 1;
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/customGame");
        EngineLoop.Command("type UI Root/RoomPanel/JoinRoom/room/password 4321");
        EngineLoop.Command("tap UI Root/RoomPanel/JoinRoom/joinRoom");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/RoomPanel/CreateRoom/RoomSelect/roomPassword/password") == "4321", 5));

        // choose picks the entry of the popup list by its text.
        EngineLoop.Command("choose UI Root/RoomPanel/CreateRoom/RoomSelect/Camp/matchType/matchType 4 vs 12");
        Assert.Equal("4 vs 12", GameTest.Label("UI Root/RoomPanel/CreateRoom/RoomSelect/Camp/CampLabel"));
        EngineLoop.Command("tap UI Root/RoomPanel/CreateRoom/FriendList/creatRoom");
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameHiding, 10));
        // The top bar counts 4 seekers and 12 hiders, as chosen.
        Assert.Equal("4", GameTest.Label("UI Root/GamePanel/top/seekNum"));
        Assert.Equal("12", GameTest.Label("UI Root/GamePanel/top/hiderNum"));
    }

    [Fact]
    public void TheServersStages_SwitchTheLocalPlayersStateViewAndButtons_ForAHiderAndThenASeeker() => GameTest.Run(Stages);

    private static void Stages()
    {
        // A 1 s result phase makes the next round start soon; in that round this player is a
        // seeker.
        Server.MatchSeconds = 1; Server.WaitSeconds = 1; Server.HideSeconds = 2; Server.SearchSeconds = 2; Server.ResultSeconds = 1;
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/classicalGame");
        ETCUIControl buttons = null;

        // Waiting: no control, the overview's buttons. Hiding, as a hider: joined to its model, free to move, lockable.
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameWaiting, 10));
        // The control set is fetched once and checked across both rounds.
        buttons = GameCtrlManager.Instance.ETCControl;
        Assert.False(GameCtrlManager.canControlPlayer);
        Assert.True(buttons.Button_UP.activeSelf && !buttons.Button_Jump.activeSelf);
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameHiding, 5));
        Assert.Equal(1, GameCtrlManager.Instance.playerRoleType);
        Assert.True(GameCtrlManager.canControlPlayer && buttons.Button_Lock.activeSelf && buttons.Button_Jump.activeSelf);
        // The hider's real model is a child of the player object.
        Assert.Same(GameCtrlManager.Instance.player.transform, GameCtrlManager.Instance.realityPlayerObj.transform.parent);

        // The next round, as a seeker: it watches while the hiders hide, and hunts once the search starts.
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameHiding
            && GameCtrlManager.Instance.playerRoleType == 2, 15));
        // As a seeker during the hiding phase, the player cannot move, and the overview's up
        // button shows while the lock button is hidden.
        Assert.False(GameCtrlManager.canControlPlayer);
        Assert.True(buttons.Button_UP.activeSelf && !buttons.Button_Lock.activeSelf);
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch, 5));
        // Once the search starts, the seeker can move and gets the crouch button in place of the
        // up button.
        Assert.True(GameCtrlManager.canControlPlayer && buttons.Button_Crouch.activeSelf && !buttons.Button_UP.activeSelf);
    }

    [Fact]
    public void LeavingMidRound_TakesThePlayerOutOfTheRoom_AndTheIdleWarningSendsItBack() => GameTest.Run(Leaving);

    private static void Leaving()
    {
        // The 60 s search lasts longer than the idle warning's countdown, so the warning takes the
        // player out before the round ends.
        Server.MatchSeconds = 1; Server.WaitSeconds = 1; Server.HideSeconds = 1; Server.SearchSeconds = 60; Server.IdleSeconds = 0;
        UserState user = GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();

        EngineLoop.Command("tap UI Root/MainPanel/classicalGame");
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameHiding, 10));
        EngineLoop.Command("tap UI Root/GamePanel/control");
        EngineLoop.Command("tap UI Root/ControlPanel/exit");
        EngineLoop.Command("tap UI Root/ControlPanel/ConfirmExitPanel/confirm");
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().MainPanel.activeSelf && !UIMgr.GetInstance().GamePanel.activeSelf, 10));
        // The server no longer counts the user among any room's members.
        Assert.DoesNotContain(GameTest.Server.Rooms.Values, r => r.Members.Contains(user));

        // Idle through the search: the warning counts down (shortened here) and then leaves the room.
        EngineLoop.Command("tap UI Root/MainPanel/classicalGame");
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI Root/GamePanel/warningPanel") != null, 15));
        // The warning starts with 13 to 15 s left. It is cut to 0.5 s so the test does not wait
        // out the full countdown.
        Assert.InRange(UIGame.warningTime, 13f, 15f);
        UIGame.warningTime = 0.5f;
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().MainPanel.activeSelf && !UIMgr.GetInstance().GamePanel.activeSelf, 10));
        Assert.DoesNotContain(GameTest.Server.Rooms.Values, r => r.Members.Contains(user));
    }

    [Fact]
    public void ASilentGameplayLink_ShowsTheReconnectPanel_AndRejoinsTheRoom_AndAServerGoneForGoodShowsTheDisconnectPanel() => GameTest.Run(Reconnect);

    private static void Reconnect()
    {
        // The 120 s search keeps the round in its search phase through the reconnect.
        Server.MatchSeconds = 1; Server.WaitSeconds = 1; Server.HideSeconds = 1; Server.SearchSeconds = 120;
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/classicalGame");
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch, 10));

        // No heartbeat reply for more than 8 s: the client drops the link, reconnects and is back in its room.
        GameTest.Server.AnswerPings = false;
        // 12 s leaves room past the 8 s without a reply.
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().ReconnectPanel.activeSelf, 12));
        GameTest.Server.AnswerPings = true;
        Assert.True(EngineLoop.RunUntil(() => !UIMgr.GetInstance().ReconnectPanel.activeSelf, 10));
        // The game rejoined through the reconnect flag, is still in the search and has its
        // teammates back.
        Assert.True(GL.isReconnect);
        Assert.Equal(GameCtrlManager.GameState.GameSearch, GameCtrlManager.gameState);
        Assert.NotEmpty(GameCtrlManager.Instance.SearchTeamMates);

        // The server gone: after 20 s of trying, the disconnect panel.
        GameTest.Server.Stop();
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().ReconnectPanel.activeSelf, 5));
        // The reconnect panel shows within 5 s, then 18 s pass without the disconnect panel, and
        // that panel must come within 5 more: together these bracket the 20 s of trying.
        EngineLoop.RunFor(18);
        Assert.False(UIMgr.GetInstance().DisconPanel.activeSelf);
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().DisconPanel.activeSelf && !UIMgr.GetInstance().ReconnectPanel.activeSelf, 5));
    }
}
