using GameServerStandIn;
using UnityEngine;
using Xunit;

public class MatchTests
{
    [Fact]
    public void AClassicQuickMatch_OpensTheMap_RunsTheRoundToItsEnd_AndLeavesToTheMainMenu() => GameTest.Run(ClassicRound);

    private static void ClassicRound()
    {
        Server.MatchSeconds = 1; Server.WaitSeconds = 1; Server.HideSeconds = 1; Server.SearchSeconds = 3; Server.ResultSeconds = 30;
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();

        EngineLoop.Command("tap UI Root/MainPanel/classicalGame");
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameHiding, 15));
        Assert.True(UIMgr.GetInstance().GamePanel.activeSelf);
        Assert.True(GameObject.Find("Maps/" + GameSettings.DMMMapCfg.GetData(GameCtrlManager.Instance.currMapID).name) != null);
        Assert.Equal(1, GameCtrlManager.Instance.playerRoleType);

        // The hider outlives the seekers' phase: the hiders win and the balance shows the gold.
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().OverPanel.activeSelf, 10));
        Assert.False(GL.whichWin);
        Assert.Equal("X" + Server.WinGold, GameTest.Label("UI Root/OverPanel/hider/money"));

        EngineLoop.Command("tap UI Root/GamePanel/control");
        EngineLoop.Command("tap UI Root/ControlPanel/exit");
        EngineLoop.Command("tap UI Root/ControlPanel/ConfirmExitPanel/confirm");
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().MainPanel.activeSelf
            && GameTest.Label("UI Root/MainPanel/money/moneyNum") == (Server.StartGold + Server.WinGold).ToString(), 15));
    }
}
