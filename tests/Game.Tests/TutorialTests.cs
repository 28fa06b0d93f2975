using UnityEngine;
using Xunit;

public class TutorialTests : EngineTest
{
    [Fact]
    public void ANewUser_GetsTheTutorialAfterNaming_AndItsSkipIsKeptByTheServer() => GameTest.Run(SkipsTutorial);

    private static void SkipsTutorial()
    {
        GameTest.StartToMainMenu();
        EngineLoop.Command("type UI Root/NamePanel/name/text Newbie");
        EngineLoop.Command("tap UI Root/NamePanel/firstConfirm");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/TutorialHint/popup_Bottom/label") == "01001", 5), "no first hint");
        Assert.Equal(2, TutorialManager.StepNum);

        EngineLoop.RunFor(1);
        EngineLoop.Command("tap UI Root/TutorialHint/skip_btn");
        var user = GameTest.Server.FindOrCreate(com.unity3d.player.UnityPlayer.currentActivity.getUserId(string.Empty));
        Assert.True(EngineLoop.RunUntil(() => user.Profile.userStatistics.guideStep == 21, 5), "the server never got step 21");
        Assert.False(TutorialManager.IsTutorial);
        Assert.True(UIMgr.GetInstance().MainPanel.activeSelf);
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
