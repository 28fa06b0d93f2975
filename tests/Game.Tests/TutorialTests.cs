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
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/TutorialHint/popup_Arrow/label") == "01003", 5), "no move hint");
        Assert.True(GameObject.Find("Maps/Lv0_Office") != null);
        Assert.True(UIMgr.GetInstance().GamePanel.activeSelf);

        EngineLoop.RunFor(1.2f);
        EngineLoop.Command("tap UI Root/TutorialHint/popup_Arrow/confirm");
        EngineLoop.Command("stick 0 1");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/TutorialHint/popup_Arrow/label") == "01004", 5), "no look hint");
        EngineLoop.Command("stick 0 0");
        EngineLoop.RunFor(1.2f);
        EngineLoop.Command("tap UI Root/TutorialHint/popup_Arrow/confirm");
        EngineLoop.Command("look 1 0");
        Assert.True(EngineLoop.RunUntil(() => TutorialManager.StepNum == 5, 5), "no step 5");
        Assert.True(EngineLoop.RunUntil(() => ServerUser().Profile.userStatistics.guideStep == 4, 5), "step 4 not reported");
    }

    /// <summary>A first play: the new user's name, then the tutorial's first hint, ready for a touch.</summary>
    private static void NamesANewUser()
    {
        GameTest.StartToMainMenu();
        EngineLoop.Command("type UI Root/NamePanel/name/text Newbie");
        EngineLoop.Command("tap UI Root/NamePanel/firstConfirm");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/TutorialHint/popup_Bottom/label") == "01001", 5), "no first hint");
        Assert.Equal(2, TutorialManager.StepNum);
        EngineLoop.RunFor(1.2f);
    }

    private static GameServerStandIn.UserState ServerUser()
    {
        return GameTest.Server.FindOrCreate(com.unity3d.player.UnityPlayer.currentActivity.getUserId(string.Empty));
    }

    // A step advances only on an event sent from the step the tutorial is at; a stale one is dropped.
    [Fact]
    public void TheTutorial_AdvancesOnlyOnAnEventFromItsCurrentStep()
    {
        new GameObject("TutorialHint").AddComponent<TutorialHint>();
        new GameObject("EasyTouchControlsCanvas");
        TutorialManager.Init();

        GameEventDispatcher.Dispatch(EventTutorial.eventFlag, new EventTutorial(TutorialManager.StepNum + 1, 5));
        Assert.NotEqual(5, TutorialManager.StepNum);
        GameEventDispatcher.Dispatch(EventTutorial.eventFlag, new EventTutorial(TutorialManager.StepNum, 5));
        Assert.Equal(5, TutorialManager.StepNum);
    }
}
