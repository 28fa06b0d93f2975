using System.Linq;
using GameServerStandIn;
using UnityEngine;
using Xunit;

public class RoundTests
{
    private static GameCtrlManager Ctrl { get { return GameCtrlManager.Instance; } }

    /// <summary>From the start into a quick match's round in the given role (a seeker after a short first
    /// round as a hider), until the seekers' phase or, for a hider, its hiding phase.</summary>
    private static void IntoRound(int role, string match = "classicalGame", int hide = 60, int search = 60)
    {
        Server.MatchSeconds = 1; Server.WaitSeconds = 1; Server.ResultSeconds = 1;
        Server.HideSeconds = role == 1 ? hide : 1; Server.SearchSeconds = role == 1 ? search : 1;
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/" + match);
        if (role == 2)
        {
            Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch, 15));
            Server.SearchSeconds = search;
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
        int gold = User.Local.PbCurrency.gold;

        // Farther than 4 units from the seeker: no hit. Within the second after a tap, no hit is made.
        hider.transform.position = ray.origin + ray.direction * 12f;
        EngineLoop.Command("tap UI Root/GamePanel/attack");
        EngineLoop.RunFor(0.3f);
        Assert.False(User.Local.UsersDict[id].isDeath);
        hider.transform.position = ray.origin + ray.direction * 3f;
        EngineLoop.Command("tap UI Root/GamePanel/attack");
        EngineLoop.RunFor(0.5f);
        Assert.False(User.Local.UsersDict[id].isDeath);

        // A second later, within 4 units: the hider dies, the seeker earns its gold.
        EngineLoop.RunFor(0.6f);
        EngineLoop.Command("tap UI Root/GamePanel/attack");
        Assert.True(EngineLoop.RunUntil(() => User.Local.UsersDict[id].isDeath && hider == null, 5));
        Assert.True(EngineLoop.RunUntil(() => User.Local.PbCurrency.gold == gold + Server.KillGold, 5));

        // The first person view: the camera moves to the eyes.
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_FirstPerson");
        Assert.Equal(GameCtrlManager.OperateMode.FirstPerson_Search, GameCtrlManager.operateMode);
        Assert.True(Ctrl.ETCControl.Button_ThirdPerson.activeSelf);
    }

    [Fact]
    public void AHider_LocksAndUnlocks_TakesAnotherObjectForGold_AndPicksInTheForcedChange() => GameTest.Run(Disguise);

    private static void Disguise()
    {
        IntoRound(1, hide: 2, search: 10);
        string me = User.Local.PrimaryKey;
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Lock");
        Assert.True(Ctrl.isLock && Ctrl.ETCControl.Button_Unlock.activeSelf && !GameCtrlManager.canControlPlayer);
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Unlock");
        Assert.True(!Ctrl.isLock && Ctrl.ETCControl.Button_Lock.activeSelf && GameCtrlManager.canControlPlayer);

        int shape = User.Local.UsersDict[me].role.cosPlayId, gold = User.Local.PbCurrency.gold;
        EngineLoop.Command("tap UI Root/GamePanel/change");
        Assert.True(EngineLoop.RunUntil(() => User.Local.UsersDict[me].role.cosPlayId != shape && User.Local.PbCurrency.gold == gold - Server.ChangeGold, 5));
        Assert.True(Ctrl.AllTeamMates[me].GetRoleModel().name.StartsWith(GameSettings.DMMObjectsCfg.GetData(User.Local.UsersDict[me].role.cosPlayId).prefabName.ToString()));

        // The forced change: another choice for gold, then the second object is taken.
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().ChangePanel.activeSelf, 15));
        gold = User.Local.PbCurrency.gold;
        EngineLoop.Command("tap UI Root/ChangePanel/submit");
        Assert.True(EngineLoop.RunUntil(() => User.Local.PbCurrency.gold == gold - GameSettings.DMMPropertyCfg.GetData(12).value, 5));
        EngineLoop.RunFor(0.5f);
        string second = GameTest.Label("UI Root/ChangePanel/1/name");
        EngineLoop.Command("tap UI Root/ChangePanel/1");
        Assert.False(UIMgr.GetInstance().ChangePanel.activeSelf);
        Assert.True(EngineLoop.RunUntil(() => GameSettings.DMMObjectsCfg.GetData(User.Local.UsersDict[me].role.cosPlayId).englishName == second, 5), second + "/" + GameSettings.DMMObjectsCfg.GetData(User.Local.UsersDict[me].role.cosPlayId).englishName + "/" + GameSettings.DMMObjectsCfg.GetData(Ctrl.AllTeamMates[me].AIData.role.cosPlayId).englishName + GameTest.Label("UI Root/ChangePanel/0/name") + GameTest.Label("UI Root/ChangePanel/2/name"));
    }

    [Fact]
    public void ABomb_ClearsItsCooldownForGold_AndWithoutGoldTheToastRefuses() => GameTest.Run(Bomb);

    private static void Bomb()
    {
        IntoRound(2);
        int price = GameSettings.DMMPropertyCfg.GetData(29).value;
        Assert.True(EngineLoop.RunUntil(() => GL.HaveBoom, 3));
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Bomb");
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("Bomb(Clone)") != null, 3));
        BuffBomb bomb = GameObject.Find("Bomb(Clone)").GetComponent<BuffBomb>();
        Assert.True(EngineLoop.RunUntil(() => bomb.isExplosion, 5));
        Assert.True(EngineLoop.RunUntil(() => !GL.HaveBoom && Ctrl.ETCControl.Button_BombTips.activeSelf, 3));
        EngineLoop.RunFor(1f);
        int gold = User.Local.PbCurrency.gold;
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_BombTips");
        Assert.True(EngineLoop.RunUntil(() => GL.HaveBoom && User.Local.PbCurrency.gold == gold - price, 5));

        // Without the gold: the toast, the cooldown stays.
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Bomb");
        Assert.True(EngineLoop.RunUntil(() => !GL.HaveBoom, 5));
        User.Local.PbCurrency.gold = price - 1;
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_BombTips");
        Assert.Equal("05133", GameTest.Label("UI Root/Toast(Clone)"));
        EngineLoop.RunFor(0.5f);
        Assert.False(GL.HaveBoom);
    }

    [Fact]
    public void ABombKills_TheHidersWithinSixUnitsInSight_NotThoseFartherOrBehindAWall() => GameTest.Run(BombRange);

    private static void BombRange()
    {
        IntoRound(2);
        GameObject[] hiders = Ctrl.HideTeamMates.Where(h => h != null).Take(3).ToArray();
        string[] ids = hiders.Select(h => h.GetComponent<CharacterBase>().AIData.id).ToArray();
        Vector3 spot = Ctrl.player.transform.position + new Vector3(30, 0, 30);
        hiders[0].transform.position = spot + new Vector3(5, 0, 0);
        hiders[1].transform.position = spot + new Vector3(-7, 0, 0);
        hiders[2].transform.position = spot + new Vector3(0, 0, 5);
        GameObject wall = new GameObject("wall");
        wall.layer = 14;
        wall.AddComponent<BoxCollider>().size = Vector3.one * 2;
        wall.transform.position = spot + new Vector3(0, 0, 2.5f);
        foreach (GameObject h in hiders)
            h.GetComponent<CharacterBase>().enabled = false;

        Ctrl.ThrowBomb(User.Local.PrimaryKey, spot + Vector3.up, Vector3.zero, Vector3.zero);
        Assert.True(EngineLoop.RunUntil(() => User.Local.UsersDict[ids[0]].isDeath, 8));
        EngineLoop.RunFor(0.5f);
        Assert.False(User.Local.UsersDict[ids[1]].isDeath);
        Assert.False(User.Local.UsersDict[ids[2]].isDeath);
    }

    /// <summary>Holds the stick forward, the player turned toward the target, until the condition holds.</summary>
    private static bool WalkTo(Transform target, System.Func<bool> done, float seconds)
    {
        EngineLoop.Command("stick 0 1");
        bool reached = EngineLoop.RunUntil(() =>
        {
            Vector3 to = target.position - Ctrl.player.transform.position;
            Ctrl.player.transform.forward = new Vector3(to.x, 0, to.z);
            return done();
        }, seconds);
        EngineLoop.Command("stick 0 0");
        return reached;
    }

    [Fact]
    public void WalkingOntoASpeedBuff_PicksItUp_AndSpeedsTheHiderForItsFiveSeconds() => GameTest.Run(SpeedBuff);

    private static void SpeedBuff()
    {
        Server.BuffKinds.Add(140004);
        IntoRound(1);
        float speed = Ctrl.ETCControl.JoystickMove.axisY.speed;
        GameObject buff = Ctrl.BuffsObject.Values.OrderBy(b => (b.transform.position - Ctrl.player.transform.position).magnitude).First();
        Assert.True(WalkTo(buff.transform, () => buff == null, 10));
        Assert.Equal(speed + GameSettings.DMMBuffCfg.GetData(140004).add, Ctrl.ETCControl.JoystickMove.axisY.speed);
        EngineLoop.RunFor(4.5f);
        Assert.NotEqual(speed, Ctrl.ETCControl.JoystickMove.axisY.speed);
        EngineLoop.RunFor(1f);
        Assert.Equal(speed, Ctrl.ETCControl.JoystickMove.axisY.speed);
    }

    [Fact]
    public void AHiderOnATrapBuff_IsHeldThreeSeconds_GetsATrap_AndPlacesIt() => GameTest.Run(Trap);

    private static void Trap()
    {
        Server.BuffKinds.Add(140012);
        IntoRound(1);
        GameObject buff = Ctrl.BuffsObject.Values.First();
        Assert.True(WalkTo(buff.transform, () => buff == null, 10));
        Assert.False(Ctrl.ETCControl.JoystickMove.activated);
        Assert.True(EngineLoop.RunUntil(() => Ctrl.ETCControl.Button_Trap.activeSelf, 3));
        EngineLoop.RunFor(2.5f);
        Assert.False(Ctrl.ETCControl.JoystickMove.activated);
        EngineLoop.RunFor(0.6f);
        Assert.True(Ctrl.ETCControl.JoystickMove.activated);

        int buffs = Ctrl.BuffsObject.Count;
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Trap");
        Assert.True(EngineLoop.RunUntil(() => Ctrl.BuffsObject.Count == buffs + 1 && !Ctrl.ETCControl.Button_Trap.activeSelf, 5));
        GameObject trap = Ctrl.BuffsObject.Values.Last();
        Assert.True((trap.transform.position - Ctrl.player.transform.position).magnitude < 0.01f);
    }

    [Fact]
    public void AFrozenTeammate_IsRescuedOnlyWithinOneAndAHalfUnits() => GameTest.Run(Rescue);

    private static void Rescue()
    {
        Server.IceSeconds = 2;
        IntoRound(1, "frozenGame", hide: 4, search: 40);
        string me = User.Local.PrimaryKey;
        GameObject mate = Ctrl.HideTeamMates.Last(h => h.GetComponent<CharacterBase>().AIData.id != me);
        CharacterBase ice = mate.GetComponent<CharacterBase>();
        System.Func<float> apart = () => (Ctrl.realityPlayerObj.transform.position - mate.transform.position).magnitude;

        // Two units from the teammate that freezes first, by the time the seekers start (their AIs hunt what moves).
        Assert.True(EngineLoop.RunUntil(() =>
        {
            if (apart() > 2.3f)
                WalkTo(mate.transform, () => apart() < 2f, 4);
            return GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch;
        }, 8));
        // The other hiders hide far from it, and the seekers search far away.
        int away = 0;
        foreach (GameObject other in Ctrl.HideTeamMates.Where(h => h != mate && h != Ctrl.realityPlayerObj).Concat(Ctrl.SearchTeamMates))
            other.transform.position = mate.transform.position + new Vector3(30, 0, 5 * away++);
        Assert.True(EngineLoop.RunUntil(() => ice.AIData.isDeath, 4));
        EngineLoop.RunFor(1.5f);
        Assert.True(ice.AIData.isDeath && apart() > 1.5f);

        // Within one and a half units: rescued.
        Assert.True(WalkTo(mate.transform, () => apart() < 1.4f, 2));
        Assert.True(EngineLoop.RunUntil(() => !ice.AIData.isDeath, 3));
        Assert.False(User.Local.UsersDict[me].isDeath);
    }

    [Fact]
    public void ACaughtHider_CyclesTheHidersToWatch_HoldsThePlayerList_AndSeesTheRankings() => GameTest.Run(Spectate);

    private static void Spectate()
    {
        IntoRound(1, hide: 1, search: 30);
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch, 5));
        // Caught by walking up to a seeker.
        Assert.True(WalkTo(Ctrl.SearchTeamMates[0].transform, () => Ctrl.playerIsDeath, 20));
        Assert.True(Ctrl.ETCControl.Button_Search.activeSelf);
        GameObject[] hiders = Ctrl.HideTeamMates.Where(h => h != null).ToArray();
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Search");
        Vector3 first = Ctrl.player.transform.position;
        Assert.Contains(hiders, h => (h.transform.position - first).magnitude < 3f);
        if (hiders.Length > 1)
        {
            EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Search");
            Assert.NotEqual(first, Ctrl.player.transform.position);
        }

        EngineLoop.Command("press UI Root/GamePanel/playinfo");
        Assert.True(UIMgr.GetInstance().InfoPanel.activeSelf);
        EngineLoop.Command("release UI Root/GamePanel/playinfo");
        Assert.False(UIMgr.GetInstance().InfoPanel.activeSelf);

        // The rankings: the hiders by time, the seekers by kills, the one who caught the player first.
        Assert.Equal(User.Local.RankSeekUsers.Max(u => u.killNumTotal), User.Local.RankSeekUsers[0].killNumTotal);
        Assert.True(User.Local.RankSeekUsers[0].killNumTotal > 0);
        Assert.Equal("[ffffff]" + User.Local.RankSeekUsers[0].userInfo.nickName + "[-]", GameTest.Label("UI Root/GamePanel/Ranklist/seeklist/name(Clone)"));
    }
}
