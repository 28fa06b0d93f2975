/*
 * Drives the game through EngineLoop commands as a new player enters a name and then either skips
 * the tutorial or plays its offline level, tapping each hint's confirm in turn. Progress is
 * checked on two sides: TutorialManager.StepNum in the client, and guideStep in the test server's
 * record for the player, which reaches 21 when the tutorial ends. A last test sends tutorial
 * events straight to the dispatcher to check the step guard.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : EngineTest
{
    [Fact]
    public void ANewUser_GetsTheTutorialAfterNaming_AndItsSkipIsKeptByTheServer() => GameTest.Run(SkipsTutorial);

    private static void SkipsTutorial()
    {
        NamesANewUser();
        EngineLoop.Command("tap UI Root/TutorialHint/skip_btn");
        // Skipping must bring the server's record to step 21, the same end value the
        // played-through test waits for.
        Assert.True(EngineLoop.RunUntil(() => ServerUser().Profile.userStatistics.guideStep == 21, 5), "the server never got step 21");
        Assert.False(TutorialManager.IsTutorial);
        Assert.True(UIMgr.GetInstance().MainPanel.activeSelf);
    }

    [Fact]
    public void ANewUser_PlaysTheOfflineLevel_AndEachStepIsReportedToTheServer() => GameTest.Run(PlaysLevel);

    private static void PlaysLevel()
    {
        NamesANewUser();
        EngineLoop.Command("tap UI Root/TutorialHint/popup_Bottom/confirm");
        Confirms("popup_Arrow", "01003");
        Assert.True(GameObject.Find("Maps/Lv0_Office") != null);
        Assert.True(UIMgr.GetInstance().GamePanel.activeSelf);
        EngineLoop.Command("stick 0 1");
        Confirms("popup_Arrow", "01004");
        EngineLoop.Command("stick 0 0");
        EngineLoop.Command("look 1 0");
        Confirms("popup_Arrow", "01005");
        EngineLoop.Command("look 0 0");
        // The server copy is polled for up to 5 s because the report may arrive some frames after
        // looking stops.
        Assert.True(EngineLoop.RunUntil(() => ServerUser().Profile.userStatistics.guideStep == 4, 5), "step 4 not reported");
        Confirms("popup_Arrow", "01006");
        Confirms("popup_Bottom", "01007");
        Confirms("popup_Bottom", "01009");
        Confirms("popup_Arrow", "01010");
        Confirms("popup_Bottom", "01012");

        // The seeker walks up to the item, then taps it.
        EngineLoop.Command("stick 0 0.3");
        Confirms("popup_Arrow", "01013");
        EngineLoop.Command("stick 0 0");
        // Waits on the client's own step, not the server's, then pauses 0.8 s before tapping the
        // item.
        Assert.True(EngineLoop.RunUntil(() => TutorialManager.StepNum == 12, 5), "no step 12");
        EngineLoop.RunFor(0.8f);
        EngineLoop.Command("tap Maps/Lv0_Office/hidePoint_Item");
        Confirms("popup_Bottom", "01016");
        Assert.True(EngineLoop.RunUntil(() => ServerUser().Profile.userStatistics.guideStep == 12, 5), "step 12 not reported");

        // The hider walks into the circle, locks, and watches the AI find the item.
        Confirms("popup_Bottom", "01018");
        Confirms("popup_Arrow", "01019");
        EngineLoop.Command("stick 0.3 0");
        Confirms("popup_Arrow", "01020");
        EngineLoop.Command("stick 0 0");
        EngineLoop.RunFor(0.8f);
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Lock");
        Confirms("popup_Bottom", "01022");
        Confirms("popup_Bottom", "01024");
        // The AI wanders for 13 s before step 19 begins.
        EngineLoop.RunFor(12f);
        // The AI wanders for 13 s and only 12 s have run, so the tutorial must still be on step
        // 18. The next Confirms waits out the remainder within its 25 s limit.
        Assert.Equal(18, TutorialManager.StepNum);
        Confirms("popup_Bottom", "01026");
        Confirms("popup_Bottom", "01027");

        Assert.True(EngineLoop.RunUntil(() => ServerUser().Profile.userStatistics.guideStep == 21, 5), "the server never got step 21");
        Assert.False(TutorialManager.IsTutorial);
        Assert.True(UIMgr.GetInstance().MainPanel.activeSelf);
    }

    /// <summary>Waits for the tutorial's hint with that text on the pop-up, reads it a moment and taps its confirm.</summary>
    private static void Confirms(string popup, string text)
    {
        string path = "UI Root/TutorialHint/" + popup;
        // Requires the label text and a stopped animation within 25 s. On failure it reports the
        // client's step, so the stall can be located.
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label(path + "/label") == text && !TutorialHint.Instance.isAnimating, 25), "no hint " + text + " at step " + TutorialManager.StepNum);
        EngineLoop.RunFor(1.1f);
        EngineLoop.Command("tap " + path + "/confirm");
    }

    /// <summary>A first play: the new user's name, then the tutorial's first hint, ready for a touch.</summary>
    private static void NamesANewUser()
    {
        GameTest.StartToMainMenu();
        EngineLoop.Command("type UI Root/NamePanel/name/text Newbie");
        EngineLoop.Command("tap UI Root/NamePanel/firstConfirm");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/TutorialHint/popup_Bottom/label") == "01001", 5), "no first hint");
        // The first hint, 01001, belongs to step 2, not step 1.
        Assert.Equal(2, TutorialManager.StepNum);
        EngineLoop.RunFor(1.2f);
    }

    private static GameServerStandIn.UserState ServerUser()
    {
        // Looks up the server's record by the id that the player activity reports for the current
        // user.
        return GameTest.Server.FindOrCreate(com.unity3d.player.UnityPlayer.currentActivity.getUserId(string.Empty));
    }

    // A step advances only on an event sent from the step the tutorial is at; a stale one is dropped.
    [Fact]
    public void TheTutorial_AdvancesOnlyOnAnEventFromItsCurrentStep()
    {
        // Runs without GameTest.Run or a loaded scene, so Init gets only a bare TutorialHint and
        // an EasyTouchControlsCanvas object.
        new GameObject("TutorialHint").AddComponent<TutorialHint>();
        new GameObject("EasyTouchControlsCanvas");
        TutorialManager.Init();

        // Worked case: if Init leaves StepNum at n, an event from step n+1 asking for step 5 is
        // dropped. The event from step n below moves it to 5.
        GameEventDispatcher.Dispatch(EventTutorial.eventFlag, new EventTutorial(TutorialManager.StepNum + 1, 5));
        Assert.NotEqual(5, TutorialManager.StepNum);
        GameEventDispatcher.Dispatch(EventTutorial.eventFlag, new EventTutorial(TutorialManager.StepNum, 5));
        Assert.Equal(5, TutorialManager.StepNum);
    }
}
