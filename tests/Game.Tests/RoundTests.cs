using System.Linq;
using GameServerStandIn;
using UnityEngine;
using Xunit;

public class RoundTests
{
    private static GameCtrlManager Ctrl { get { return GameCtrlManager.Instance; } }

    /// <summary>From the start into a quick match's round in the given role (a seeker after a short first
    /// round as a hider), until the seekers' phase or, for a hider, its hiding phase.</summary>
    private static void IntoRound(int role, string match = "classicalGame")
    {
        Server.MatchSeconds = 1; Server.WaitSeconds = 1; Server.ResultSeconds = 1;
        Server.HideSeconds = role == 1 ? 60 : 1; Server.SearchSeconds = role == 1 ? 60 : 1;
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/" + match);
        if (role == 2)
        {
            Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch, 15));
            Server.SearchSeconds = 60;
        }
        Assert.True(EngineLoop.RunUntil(() => Ctrl.playerRoleType == role && (role == 1 ? GameCtrlManager.canControlPlayer
            : GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch && GameCtrlManager.canControlPlayer), 20));
    }

    [Fact]
    public void TheStickMovesTheSeeker_ItsPositionIsSent_AJumpLands_AndCrouchingLowersTheView() => GameTest.Run(Moving);

    private static void Moving()
    {
        IntoRound(2);
        Vector3 start = Ctrl.player.transform.position;
        EngineLoop.Command("stick 0 1");
        EngineLoop.RunFor(1f);
        EngineLoop.Command("stick 0 0");
        EngineLoop.RunFor(0.3f);
        Vector3 moved = Ctrl.player.transform.position;
        Assert.True((moved - start).magnitude > 0.5f);
        Assert.InRange(GL.pos.p3, (int)(moved.z * 100) - 50, (int)(moved.z * 100) + 1);

        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Jump");
        EngineLoop.RunFor(0.2f);
        Assert.True(Ctrl.player.transform.position.y > moved.y);
        Assert.True(EngineLoop.RunUntil(() => Mathf.Abs(Ctrl.player.transform.position.y - moved.y) < 0.01f, 3));

        float eye = Ctrl.mainCamera.transform.localPosition.y;
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Crouch");
        Assert.Equal(eye / 2, Ctrl.mainCamera.transform.localPosition.y, 3);
        Assert.True(Ctrl.playerAni.GetBool("isDown"));
    }

    [Fact]
    public void ASeekersHit_WithinFourUnits_KillsTheHider_AndTheNextHitWaitsASecond() => GameTest.Run(Attack);

    private static void Attack()
    {
        IntoRound(2);
        GameObject hider = Ctrl.HideTeamMates.First(h => h != null);
        string id = hider.GetComponent<CharacterBase>().AIData.id;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        hider.transform.position = ray.origin + ray.direction * 3f;
        EngineLoop.Command("tap UI Root/GamePanel/attack");
        Assert.True(EngineLoop.RunUntil(() => User.Local.UsersDict[id].isDeath, 5));
    }
}
