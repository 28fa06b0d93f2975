/*
 * Plays rounds of the hide-and-seek game from the player's controls and checks the client's state
 * against the server's answers. Round and Seeking set the server's static phase lengths before
 * starting a returning user and tapping the classic game, then wait for a game state. Seeking
 * plays a first round of one-second phases so that the user is a seeker in the second round.
 * HiderOnTheHitLine places hiders for the hit, bomb and catch checks, and WalkTo steers the
 * player. Results are read through GameCtrlManager, User.Local and GL.
 */
using System.Linq;
using System.Net.Sockets;
using com.dorsavik.protobuf;
using DorsaVik;
using GameServerStandIn;
using UnityEngine;
using Xunit;

// Inside a running round: each from the player's controls, answered by the server stand-in.
public class RoundTests
{
    /// <summary>From the start into a classic quick match, until the given phase of the first round (the user hides).</summary>
    private static GameCtrlManager Round(GameCtrlManager.GameState state, int hideSeconds = 30, int searchSeconds = 60)
    {
        // Phase lengths in seconds; they must be set before the tap that starts matchmaking.
        Server.MatchSeconds = 1; Server.WaitSeconds = 1; Server.HideSeconds = hideSeconds; Server.SearchSeconds = searchSeconds;
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/classicalGame");
        // Waiting for GameSearch works only with a short hideSeconds, because this poll gives up
        // after 15 seconds.
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == state, 15));
        return GameCtrlManager.Instance;
    }

    /// <summary>The same, played through a short first round, into the seekers' phase of the second, where the user seeks.
    /// The buffs are all of one kind, by default a hiders' kind that does nothing: a trap where the seeker starts would stun it.</summary>
    private static GameCtrlManager Seeking(int buffs = 140006)
    {
        // Every phase of the first round lasts one second, so the second round starts almost at
        // once.
        Server.MatchSeconds = 1; Server.WaitSeconds = 1; Server.HideSeconds = 1; Server.SearchSeconds = 1; Server.ResultSeconds = 1;
        // Every buff the server places in the round carries this one id.
        Server.OnlyBuff = buffs;
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/classicalGame");
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch, 15));
        // Raised only after the first search has begun, so the longer search applies to the second
        // round, where the user seeks.
        Server.SearchSeconds = 60;
        // The search state alone is not enough: the first round's search also matches, but with
        // the user as a hider.
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch
            && GameCtrlManager.Instance.playerRoleType == 2, 15));
        return GameCtrlManager.Instance;
    }

    /// <summary>Puts a live hider's model on the line of the seeker's hit, that far from the seeker's model.</summary>
    private static CharacterBase HiderOnTheHitLine(GameCtrlManager ctrl, float distance, CharacterBase hider = null)
    {
        // The hit's line runs from the camera through the current pointer position.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 model = ctrl.realityPlayerObj.transform.position, point = ray.origin;
        // Steps 0.05 units along the ray until the point is at least distance away from the model
        // and ahead of it. For distance 3 and a ray origin 1 behind the model, the point ends
        // about 3 units ahead.
        while (Vector3.Distance(point, model) < distance || Vector3.Dot(point - model, ray.direction) < 0)
            point += ray.direction.normalized * 0.05f;
        // Without a given hider, takes the first active one that is not dead. Find returns null
        // when none is left, so at least one live hider must exist.
        hider = hider ?? ctrl.HideTeamMates.Find(h => h.activeInHierarchy && !h.GetComponent<CharacterBase>().AIData.isDeath).GetComponent<CharacterBase>();
        hider.transform.position = point;
        return hider;
    }

    [Fact]
    public void TheJoystick_MovesTheHider_AndSendsItsPosition_AndLockingLeavesTheModelWhereItIs() => GameTest.Run(Moving);

    private static void Moving()
    {
        GameCtrlManager ctrl = Round(GameCtrlManager.GameState.GameHiding);
        Vector3 start = ctrl.player.transform.position;
        // Holds the joystick at 0,1 for half a second, then releases it.
        EngineLoop.Command("stick 0 1");
        EngineLoop.RunFor(0.5f);
        EngineLoop.Command("stick 0 0");
        Assert.True(Vector3.Distance(start, ctrl.player.transform.position) > 0.5f);
        // GL.pos.p3 is the sent z in hundredths of a unit. It must lie at least half a unit past
        // the start and at most at the current z; for example, a start z of 2 and an end z of 3
        // give the range 250 to 300.
        Assert.InRange(GL.pos.p3, (int)(start.z * 100) + 50, (int)(ctrl.player.transform.position.z * 100));

        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Lock");
        Assert.True(ctrl.isLock && ctrl.ETCControl.Button_Unlock.activeSelf);
        // With the lock on, 0.3 seconds of sideways stick must leave the model exactly where it
        // was.
        Vector3 model = ctrl.realityPlayerObj.transform.position;
        EngineLoop.Command("stick 1 0");
        EngineLoop.RunFor(0.3f);
        EngineLoop.Command("stick 0 0");
        Assert.Equal(model, ctrl.realityPlayerObj.transform.position);
        // The Lock button hid itself while pressed: it was let go, so it locks again after an unlock.
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Unlock");
        Assert.False(ctrl.isLock);
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Lock");
        Assert.True(ctrl.isLock);
    }

    [Fact]
    public void TheTouchPad_TurnsThePlayer_AndTiltsTheCameraUpToItsLimit() => GameTest.Run(LookingAround);

    private static void LookingAround()
    {
        GameCtrlManager ctrl = Round(GameCtrlManager.GameState.GameHiding);
        float yaw = ctrl.player.transform.eulerAngles.y;
        EngineLoop.Command("look 1 0");
        EngineLoop.RunFor(0.5f);
        EngineLoop.Command("look 0 0");
        // Half a second of full look to one side must turn the player's yaw by 5 to 15 degrees.
        Assert.InRange(Mathf.Abs(ctrl.player.transform.eulerAngles.y - yaw), 5f, 15f);
        // Looking down tilts the camera by at most minAngle.
        EngineLoop.Command("look 0 -1");
        // Three seconds of looking down is long enough to reach the limit, which is then compared
        // to 3 decimal places.
        EngineLoop.RunFor(3f);
        EngineLoop.Command("look 0 0");
        Assert.Equal(ctrl.ETCControl.touchPad.axisY.minAngle, ctrl.mainCamera.transform.localEulerAngles.x, 3);
    }

    [Fact]
    public void AUserJoiningTheSearchHalfWay_HidesInvisible_UntilTheServerEndsIt() => GameTest.Run(JoiningHalfWay);

    private static void JoiningHalfWay()
    {
        // Invisibility lasts 3 seconds; the poll that waits for it to end allows 5.
        Server.WaitSeconds = 1; Server.HideSeconds = 1; Server.InvisibleSeconds = 3;
        // Another user's client has started the rounds of a friend's room with AI players.
        Room room = GameTest.Server.CreateRoom("5555", true);
        // A raw TCP link plays the other device's client; its handler ignores every message.
        var other = new Link(GameTest.Server, new TcpClient("127.0.0.1", GameTest.Server.GamePort));
        other.Start((l, id, body) => { });
        // Enters the room as ready with isAI set, then reports the scene loaded, which starts the
        // rounds.
        other.Send((int)ProtocolEnum.C2S_ENTER_READY, new C2SEnterReady { userId = GameTest.Server.FindOrCreate("other-device").Key, roomId = room.Id, isAI = true });
        other.Send((int)ProtocolEnum.C2S_ENTER_SCENE_COMPLETE, null);
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        // 2.5 seconds lets the one-second wait and hide phases pass, so the user joins during the
        // search.
        EngineLoop.RunFor(2.5f);

        EngineLoop.Command("tap UI Root/MainPanel/customGame");
        EngineLoop.Command("type UI Root/RoomPanel/JoinRoom/room/password 5555");
        EngineLoop.Command("tap UI Root/RoomPanel/JoinRoom/joinRoom");
        UIGame game = UIMgr.GetInstance().uiGame;
        // The user must arrive invisible in the search phase, in role 1, the hider's role.
        Assert.True(EngineLoop.RunUntil(() => game.isInvincible && GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch, 15));
        Assert.Equal(1, GameCtrlManager.Instance.playerRoleType);
        Assert.True(GameCtrlManager.canControlPlayer && game.invincibleTime.activeSelf);
        // Only the server's message ends invisibility; after it, the local entry for the user must
        // not be flagged.
        Assert.True(EngineLoop.RunUntil(() => !game.isInvincible, 5));
        Assert.False(User.Local.UsersDict[User.Local.PrimaryKey].invisible);
        other.Close();
    }

    [Fact]
    public void TheChangeButton_DisguisesTheHiderAsAnotherObject_ForGold() => GameTest.Run(Disguise);

    private static void Disguise()
    {
        GameCtrlManager ctrl = Round(GameCtrlManager.GameState.GameHiding);
        CharacterBase self = ctrl.realityPlayerObj.GetComponent<CharacterBase>();
        int shape = self.AIData.role.cosPlayId, gold = User.Local.PbCurrency.gold;
        EngineLoop.Command("tap UI Root/GamePanel/change");
        Assert.True(EngineLoop.RunUntil(() => self.AIData.role.cosPlayId != shape, 5));
        // The label must fall by exactly ChangeGold.
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/GamePanel/money/moneyNum") == (gold - Server.ChangeGold).ToString(), 5));
        // The new model is an instance of the chosen object's prefab, which Unity names with a
        // "(Clone)" suffix.
        Assert.Equal(GameSettings.DMMObjectsCfg.GetData(self.AIData.role.cosPlayId).prefabName.ToString() + "(Clone)", self.GetRoleModel().name);
    }

    [Fact]
    public void ASeekersHit_ReachesFourUnits_AndWaitsASecond_AndTheHiderItReachesDies() => GameTest.Run(Hitting);

    private static void Hitting()
    {
        GameCtrlManager ctrl = Seeking();
        // A hider 3 units out is within the 4-unit reach.
        CharacterBase near = HiderOnTheHitLine(ctrl, 3);
        int gold = User.Local.PbCurrency.gold, hiders = int.Parse(GameTest.Label("UI Root/GamePanel/top/hiderNum"));
        EngineLoop.Command("tap UI Root/GamePanel/attack");
        // A killed hider is removed from AllTeamMates.
        Assert.True(EngineLoop.RunUntil(() => !ctrl.AllTeamMates.ContainsKey(near.AIData.id), 5));
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/GamePanel/money/moneyNum") == (gold + Server.KillGold).ToString()
            && GameTest.Label("UI Root/GamePanel/top/hiderNum") == (hiders - 1).ToString(), 3));

        // Within the second after a hit, a tap does nothing; past 4 units, a hit reaches no one.
        CharacterBase next = HiderOnTheHitLine(ctrl, 3);
        // Tapped right after the kill, inside the one-second wait, so the hider must still be
        // listed half a second later.
        EngineLoop.Command("tap UI Root/GamePanel/attack");
        EngineLoop.RunFor(0.5f);
        Assert.True(ctrl.AllTeamMates.ContainsKey(next.AIData.id));
        // Moves the same hider 5 units out, beyond reach. The 0.5 and 0.6 seconds waited add up
        // past the one-second wait, so this tap is a real hit, and the toast must show its
        // out-of-reach code.
        HiderOnTheHitLine(ctrl, 5, next);
        EngineLoop.RunFor(0.6f);
        EngineLoop.Command("tap UI Root/GamePanel/attack");
        Assert.Equal("05012", GameTest.Label("UI Root/Toast(Clone)"));
        EngineLoop.RunFor(0.5f);
        Assert.True(ctrl.AllTeamMates.ContainsKey(next.AIData.id));
    }

    [Fact]
    public void ASeekersHit_AcrossTheWorldsOrigin_ReachesTheHider() => GameTest.Run(HittingAcrossTheOrigin);

    private static void HittingAcrossTheOrigin()
    {
        GameCtrlManager ctrl = Seeking();
        // The seeker stands so that the hit's line passes the world's origin a unit and a half out, before the hider.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Subtracting the point 1.5 units along the ray moves that point onto the world's origin,
        // for a camera that moves with the player. For example, a point at (3,1,5) shifts the
        // player by (-3,-1,-5).
        ctrl.player.transform.position -= ray.origin + ray.direction.normalized * 1.5f;
        CharacterBase near = HiderOnTheHitLine(ctrl, 3);
        EngineLoop.Command("tap UI Root/GamePanel/attack");
        Assert.True(EngineLoop.RunUntil(() => !ctrl.AllTeamMates.ContainsKey(near.AIData.id), 5));
    }

    [Fact]
    public void ASeekersSkin_Walks_WhenTheStickMovesIt_OrItsAgentWalksAnAi() => GameTest.Run(SkinsWalking);

    private static void SkinsWalking()
    {
        GameCtrlManager ctrl = Seeking();
        Animator own = ctrl.realityPlayerObj.GetComponentInChildren<AnimatorControl>().animator;
        EngineLoop.Command("stick 0 1");
        EngineLoop.RunFor(0.2f);
        EngineLoop.Command("stick 0 0");
        // After 0.2 seconds of stick, the seeker's animator must be in MoveState 1.
        Assert.Equal(1, own.GetInteger("MoveState"));
        // An AI seeker of the user's walks to a target 10 units off: its skin goes back to the walk at once. Its own searches
        // mostly pick a map point, which the scene would hold and the engine stand-in doesn't, so when it walks by itself is chance.
        CharacterBase walker = ctrl.SearchTeamMates.Select(s => s.GetComponent<CharacterBase>()).First(c => c.GetComponent<Agent>() != null);
        GameObject target = new GameObject("target");
        target.transform.position = walker.transform.position + new Vector3(10, 0, 0);
        walker.SetAITarget(target.transform);
        Animator ai = walker.GetComponentInChildren<AnimatorControl>().animator;
        // Reset to 0 so that reading 1 afterwards shows the skin switched back after the target
        // was set.
        ai.SetInteger("MoveState", 0);
        // One short step of 0.05 seconds checks that the walk resumes at once.
        EngineLoop.RunFor(0.05f);
        Assert.Equal(1, ai.GetInteger("MoveState"));
    }

    [Fact]
    public void ASeekersCatch_CountsIntoTheWeeksKillsAndTheCatchTask_AndItsBombIntoThePropsTask() => GameTest.Run(CatchCounts);

    private static void CatchCounts()
    {
        GameCtrlManager ctrl = Seeking();
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Bomb");
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("Bomb(Clone)") != null, 5));
        GameObject.Find("Bomb(Clone)").transform.position += new Vector3(0, 0, 100);   // it lands far from the hiders
        CharacterBase near = HiderOnTheHitLine(ctrl, 3);
        EngineLoop.Command("tap UI Root/GamePanel/attack");
        Assert.True(EngineLoop.RunUntil(() => !ctrl.AllTeamMates.ContainsKey(near.AIData.id), 5));

        // Leaves the round through the control panel's exit and its confirm.
        EngineLoop.Command("tap UI Root/GamePanel/control");
        EngineLoop.Command("tap UI Root/ControlPanel/exit");
        EngineLoop.Command("tap UI Root/ControlPanel/ConfirmExitPanel/confirm");
        // Back on the main menu, entries 2 and 4 of GL.userActiveTask must each show a progress of
        // 1.
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().MainPanel.activeSelf
            && GL.userActiveTask[2].progress == 1 && GL.userActiveTask[4].progress == 1, 15));
        EngineLoop.Command("tap UI Root/MainPanel/RankList");
        // The user's own row in the ranking must read one kill.
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/RankListPanel/bg/SV/UIWrap Content/cishu/selfrank/Grade") == "1 Kill", 5));
    }

    [Fact]
    public void ABomb_KillsTheHidersWithinSixUnitsInSight_WhereItLands() => GameTest.Run(Bombing);

    private static void Bombing()
    {
        GameCtrlManager ctrl = Seeking();
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Bomb");
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("Bomb(Clone)") != null, 5));

        // It falls straight down at p: one hider 4 units off, one 7, one 4 behind a wall.
        GameObject bomb = GameObject.Find("Bomb(Clone)");
        // p lies 10 units ahead in z and 1 unit up. Velocity is zeroed so that the bomb falls
        // straight down onto p.
        Vector3 p = ctrl.player.transform.position + new Vector3(0, 1, 10);
        bomb.transform.position = p;
        bomb.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // The scenario needs at least three active hiders.
        CharacterBase[] hiders = ctrl.HideTeamMates.FindAll(h => h.activeInHierarchy).ConvertAll(h => h.GetComponent<CharacterBase>()).ToArray();
        hiders[0].transform.position = new Vector3(p.x + 4, 0, p.z);
        hiders[1].transform.position = new Vector3(p.x + 7, 0, p.z);
        hiders[2].transform.position = new Vector3(p.x - 4, 0, p.z);
        GameObject wall = new GameObject("wall");
        wall.layer = 14;
        wall.AddComponent<BoxCollider>();
        // The wall stands halfway between p and the third hider, 2 units from each, with Unity's
        // default one-unit box collider.
        wall.transform.position = new Vector3(p.x - 2, 0.3f, p.z);

        // Only the hider 4 units away in the open must die; after another half-second, the other
        // two must still be listed.
        Assert.True(EngineLoop.RunUntil(() => !ctrl.AllTeamMates.ContainsKey(hiders[0].AIData.id), 5));
        EngineLoop.RunFor(0.5f);
        Assert.True(ctrl.AllTeamMates.ContainsKey(hiders[1].AIData.id) && ctrl.AllTeamMates.ContainsKey(hiders[2].AIData.id));
    }

    [Fact]
    public void AFrozenHider_IsRescuedByALiveTeammateWithinOneAndAHalfUnits() => GameTest.Run(Rescuing);

    private static void Rescuing()
    {
        // A 60-second search keeps the frozen-mode round running through the whole test.
        Server.MatchSeconds = 1; Server.WaitSeconds = 1; Server.HideSeconds = 1; Server.SearchSeconds = 60; Server.IceSeconds = 3;
        GameTest.ReturningUser("Tester");
        GameTest.StartToMainMenu();
        EngineLoop.Command("tap UI Root/MainPanel/frozenGame");
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch, 15));
        GameCtrlManager ctrl = GameCtrlManager.Instance;
        // The hiders stay far apart and out of the seekers' reach, until the test brings two together.
        for (int i = 0; i < ctrl.HideTeamMates.Count; i++)
        {
            NavMeshAgent walk = ctrl.HideTeamMates[i].GetComponent<NavMeshAgent>();
            // Disabling the NavMeshAgent keeps the positions set below; hiders without an agent
            // are only moved.
            if (walk != null) walk.enabled = false;
            // Hider i goes to x = 40 + 20i, so neighbours start 20 units apart; for example, the
            // third hider goes to (80, 0, 40).
            ctrl.HideTeamMates[i].transform.position = new Vector3(40 + 20 * i, 0, 40);
        }
        CharacterBase frozen = null;
        // Waits up to 8 seconds for any hider to be frozen, storing it in frozen from inside the
        // predicate.
        Assert.True(EngineLoop.RunUntil(() => (frozen = ctrl.HideTeamMates.ConvertAll(h => h.GetComponent<CharacterBase>()).Find(c => c.AIData.isDeath)) != null, 8));
        // The rescuer must be alive and have a non-zero aiType.
        CharacterBase mate = ctrl.HideTeamMates.ConvertAll(h => h.GetComponent<CharacterBase>()).Find(c => !c.AIData.isDeath && c.AIData.ai.aiType != 0);

        // At 2 units, outside the 1.5-unit reach, the hider must still be frozen 1.2 seconds
        // later.
        mate.transform.position = frozen.transform.position + new Vector3(2, 0, 0);
        EngineLoop.RunFor(1.2f);
        Assert.True(frozen.AIData.isDeath);
        // At 1.2 units, within reach, the rescue must follow within 3 seconds.
        mate.transform.position = frozen.transform.position + new Vector3(1.2f, 0, 0);
        Assert.True(EngineLoop.RunUntil(() => !frozen.AIData.isDeath, 3));
        // The rescue counts as one killNum for the rescuer in the hiders' ranking.
        Assert.True(EngineLoop.RunUntil(() => User.Local.RankHideUsers.Exists(u => u.id == mate.AIData.id && u.killNum == 1), 3));
    }

    [Fact]
    public void ABuffWalkedOnto_IsPickedUp_AndTheSpeedAndTrapEffectsLastTheirTime() => GameTest.Run(Buffs);

    private static void Buffs()
    {
        GameCtrlManager ctrl = Round(GameCtrlManager.GameState.GameHiding);
        Assert.True(EngineLoop.RunUntil(() => ctrl.BuffsObject.Count > 0, 5));
        BuffItem buff = null;
        // Keeps the last buff whose style is not 2. If every buff had style 2, buff would stay
        // null and the next line would throw.
        foreach (GameObject b in ctrl.BuffsObject.Values)
            if (GameSettings.DMMBuffCfg.GetData(b.GetComponent<BuffItem>().buffData.buffId).style != 2)
                buff = b.GetComponent<BuffItem>();
        buff.transform.position = ctrl.realityPlayerObj.transform.position + new Vector3(0.8f, 0, 0);
        // A destroyed Unity object compares equal to null, so this waits for the pick-up to remove
        // the buff.
        Assert.True(EngineLoop.RunUntil(() => buff == null, 3));

        // The picked effects on the local player, as the pick-up's echo (3024) starts them.
        float speed = ctrl.ETCControl.JoystickMove.axisX.speed;
        foreach (int effect in new[] { 140004, 140012 })
        {
            // Each effect is set up as an entry in the local buffer table, with GL.buffInfo naming
            // it, and the pick echo handler is then called directly.
            User.Local.Buffers["test" + effect] = new com.dorsavik.protobuf.PBBuffPosition { id = "test" + effect, buffId = effect };
            GL.buffInfo = new com.dorsavik.protobuf.C2SPickBuff { userId = User.Local.PrimaryKey, buffId = "test" + effect };
            ctrl.ListenerPickAction(DorsaVik.ProtocolEnum.S2C_PICK_ACTION);
        }
        CharacterController body = ctrl.player.GetComponent<CharacterController>();
        Assert.Equal(speed + GameSettings.DMMBuffCfg.GetData(140004).add, ctrl.ETCControl.JoystickMove.axisX.speed);
        // Effect 140012 disables the character controller and deactivates the joystick.
        Assert.False(body.enabled || ctrl.ETCControl.JoystickMove.activated);
        // Still stunned at 2.8 seconds, free again by 3.2, while the speed bonus is still in
        // effect.
        EngineLoop.RunFor(2.8f);
        Assert.False(body.enabled);
        EngineLoop.RunFor(0.4f);
        Assert.True(body.enabled && ctrl.ETCControl.JoystickMove.activated);
        Assert.Equal(speed + GameSettings.DMMBuffCfg.GetData(140004).add, ctrl.ETCControl.JoystickMove.axisX.speed);
        // The speed must return to its base within another 2.2 seconds, that is, within 5.4
        // seconds of the effects starting.
        Assert.True(EngineLoop.RunUntil(() => ctrl.ETCControl.JoystickMove.axisX.speed == speed, 2.2f));
    }

    [Fact]
    public void AShieldWalkedOnto_CoversTheHider_UntilTheServerSaysItsTimeIsOver() => GameTest.Run(Shield);

    private static void Shield()
    {
        Server.OnlyBuff = 140011;
        GameCtrlManager ctrl = Round(GameCtrlManager.GameState.GameSearch, 1);
        // The AI seekers pass to another client, which leaves them standing: a hit, which the shield takes, would end it early.
        foreach (GameObject seeker in ctrl.SearchTeamMates)
            EventMg.AIOwnerChangeMSG(0, new S2CAiOwnerChange { aiId = seeker.GetComponent<CharacterBase>().AIData.id, newOwnerId = "other" });
        GameObject buff = null;
        // Takes the last buff in the round, which is a shield because every buff carries id
        // 140011.
        foreach (GameObject b in ctrl.BuffsObject.Values)
            buff = b;
        buff.transform.position = ctrl.realityPlayerObj.transform.position + new Vector3(-0.5f, 0, 0);
        Transform shield = null;
        // Polls for the shield effect's child object under the model.
        Assert.True(EngineLoop.RunUntil(() => (shield = ctrl.realityPlayerObj.transform.Find("buff_hudun(Clone)")) != null, 3));
        // Waits until one second before the configured time: the shield must still be there, then
        // gone within the next two seconds.
        EngineLoop.RunFor(GameSettings.DMMBuffCfg.GetData(140011).time - 1);
        Assert.True(shield != null);
        Assert.True(EngineLoop.RunUntil(() => shield == null, 2));
    }

    [Fact]
    public void ASeekerOutOfHp_Dies_AndTheSearchButtonCyclesItsViewThroughTheHiders() => GameTest.Run(Spectating);

    private static void Spectating()
    {
        GameCtrlManager ctrl = Seeking();
        // Aimed at its own body (the attack's ray goes through the last touch), five misses cost its five hp, one each.
        EngineLoop.Command("tap Player");
        EngineLoop.RunFor(0.1f);
        EngineLoop.Command("tap UI Root/GamePanel/attack");
        // The first miss must take exactly one hp.
        Assert.True(EngineLoop.RunUntil(() => GL.playerBlood == Server.SeekerHp - 1, 2));
        // Further misses are 1.05 seconds apart, just over the one-second wait between hits, and
        // they stop early if the player dies.
        for (int i = 1; i < Server.SeekerHp && !ctrl.playerIsDeath; i++)
        {
            EngineLoop.RunFor(1.05f);
            EngineLoop.Command("tap UI Root/GamePanel/attack");
        }
        Assert.True(EngineLoop.RunUntil(() => ctrl.playerIsDeath && ctrl.ETCControl.Button_Search.activeSelf, 3));

        // Each tap moves the view to the next hider: first to within 3 units of hider 0, then of
        // hider 1.
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Search");
        Vector3 first = ctrl.player.transform.position;
        Assert.True(Vector3.Distance(first, ctrl.HideTeamMates[0].transform.position) < 3);
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Search");
        Assert.True(Vector3.Distance(ctrl.player.transform.position, ctrl.HideTeamMates[1].transform.position) < 3);
    }

    [Fact]
    public void TheForcedChange_OffersAllTheMapsObjectsUpToThree_ARerollForGold_AndTheChosenOneDisguisesTheHider() => GameTest.Run(ForcedChange);

    private static void ForcedChange()
    {
        // Hides for one second, with a 5-second search to follow, and returns while still in
        // hiding.
        GameCtrlManager ctrl = Round(GameCtrlManager.GameState.GameHiding, 1, 5);
        ctrl.realityPlayerObj.transform.position += new Vector3(40, 0, 40);   // hidden far from the seekers
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().ChangePanel.activeSelf, 10));
        // Different objects, as many as the map has (up to three), each time.
        int different = System.Math.Min(3, Tables.Column("Objects", "map").Count(kv => kv.Value == ctrl.currMapID.ToString()));
        // Counts the distinct names among the panel's three slots.
        System.Func<int> offered = () => new[] { 0, 1, 2 }.Select(i => GameTest.Label("UI Root/ChangePanel/" + i + "/name")).Distinct().Count();
        Assert.Equal(different, offered());
        int gold = User.Local.PbCurrency.gold, reroll = GameSettings.DMMPropertyCfg.GetData(12).value;
        // Submit rerolls the offer and must take exactly the reroll price configured at property
        // 12.
        EngineLoop.Command("tap UI Root/ChangePanel/submit");
        Assert.True(EngineLoop.RunUntil(() => GameTest.Label("UI Root/GamePanel/money/moneyNum") == (gold - reroll).ToString(), 5));
        Assert.Equal(different, offered());

        string choice = GameTest.Label("UI Root/ChangePanel/1/name");
        EngineLoop.Command("tap UI Root/ChangePanel/1");
        // Choosing a slot closes the panel at once; the disguise follows within 5 seconds.
        Assert.False(UIMgr.GetInstance().ChangePanel.activeSelf);
        CharacterBase self = ctrl.realityPlayerObj.GetComponent<CharacterBase>();
        Assert.True(EngineLoop.RunUntil(() => GameSettings.DMMObjectsCfg.GetData(self.AIData.role.cosPlayId).englishName == choice, 5));
    }

    [Fact]
    public void TheBombsCoolDown_IsClearedForGold_AndRefusedWithoutIt() => GameTest.Run(BombCoolDown);

    private static void BombCoolDown()
    {
        GameCtrlManager ctrl = Seeking();
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Bomb");
        // After the throw, HaveBoom is false and the cool-down tips button is shown.
        Assert.True(EngineLoop.RunUntil(() => ctrl.ETCControl.Button_BombTips.activeSelf && !GL.HaveBoom, 5));
        int gold = User.Local.PbCurrency.gold, price = GameSettings.DMMPropertyCfg.GetData(29).value;
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_BombTips");
        // Clearing the cool-down restores HaveBoom and takes exactly the price configured at
        // property 29.
        Assert.True(EngineLoop.RunUntil(() => GL.HaveBoom && User.Local.PbCurrency.gold == gold - price, 5));

        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Bomb");
        Assert.True(EngineLoop.RunUntil(() => ctrl.ETCControl.Button_BombTips.activeSelf && !GL.HaveBoom, 5));
        // Gold one below the price must get this clearing refused with a toast code, leaving
        // HaveBoom false.
        User.Local.PbCurrency.gold = price - 1;
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_BombTips");
        Assert.Equal("05133", GameTest.Label("UI Root/Toast(Clone)"));
        EngineLoop.RunFor(0.5f);
        Assert.False(GL.HaveBoom);
    }

    [Fact]
    public void TheSeekersButtons_CrouchAndSwitchBetweenThirdAndFirstPerson() => GameTest.Run(SeekerViews);

    private static void SeekerViews()
    {
        GameCtrlManager ctrl = Seeking();
        Transform camera = ctrl.mainCamera.transform;
        Assert.Equal(ctrl.cameraLocationThird, camera.localPosition);
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Crouch");
        Assert.True(ctrl.playerCrouchState);
        // Crouching halves the camera's height, compared to 3 decimal places; a second tap
        // restores the full third-person position.
        Assert.Equal(ctrl.cameraLocationThird.y / 2, camera.localPosition.y, 3);
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Crouch");
        Assert.Equal(ctrl.cameraLocationThird, camera.localPosition);

        // First person switches the operate mode and the camera position, and swaps which of the
        // two view buttons is shown.
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_FirstPerson");
        Assert.Equal(GameCtrlManager.OperateMode.FirstPerson_Search, GameCtrlManager.operateMode);
        Assert.Equal(ctrl.cameraLocationFirst, camera.localPosition);
        Assert.True(ctrl.ETCControl.Button_ThirdPerson.activeSelf && !ctrl.ETCControl.Button_FirstPerson.activeSelf);
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_ThirdPerson");
        Assert.Equal(GameCtrlManager.OperateMode.ThirdPerson_Search, GameCtrlManager.operateMode);
        Assert.Equal(ctrl.cameraLocationThird, camera.localPosition);
    }

    /// <summary>Holds the stick forward, the player turned toward the target, until the condition holds.</summary>
    private static bool WalkTo(GameCtrlManager ctrl, Transform target, System.Func<bool> done, float seconds)
    {
        // The stick stays forward for the whole poll and is released afterwards, whether or not
        // done held in time.
        EngineLoop.Command("stick 0 1");
        bool reached = EngineLoop.RunUntil(() =>
        {
            if (done())
                return true;
            // Each poll turns the player toward the target on the flat, dropping the height
            // difference so that the player does not tilt.
            Vector3 to = target.position - ctrl.player.transform.position;
            ctrl.player.transform.forward = new Vector3(to.x, 0, to.z);
            return false;
        }, seconds);
        EngineLoop.Command("stick 0 0");
        return reached;
    }

    [Fact]
    public void TheJumpButton_LiftsTheHider_AndItLandsWhereItStood() => GameTest.Run(Jumping);

    private static void Jumping()
    {
        GameCtrlManager ctrl = Round(GameCtrlManager.GameState.GameHiding);
        Vector3 start = ctrl.player.transform.position;
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Jump");
        EngineLoop.RunFor(0.2f);
        Assert.True(ctrl.player.transform.position.y > start.y + 0.5f);
        // Exact equality: the player must land on the very position it jumped from within 3
        // seconds.
        Assert.True(EngineLoop.RunUntil(() => ctrl.player.transform.position == start, 3));
    }

    [Fact]
    public void ACaughtHider_SeesItsCatcherNamed_HoldsThePlayerList_AndTheRankingsPutTheSeekerWhoCaughtItFirst() => GameTest.Run(Caught);

    private static void Caught()
    {
        GameCtrlManager ctrl = Round(GameCtrlManager.GameState.GameSearch, 1, 30);
        // Caught by walking up to a seeker (the AI seekers hunt what moves).
        Assert.True(WalkTo(ctrl, ctrl.SearchTeamMates[0].transform, () => ctrl.playerIsDeath, 20));
        // The over panel's catcher label must name a seeker with at least one kill, inside the
        // color markup.
        Assert.True(EngineLoop.RunUntil(() => UIMgr.GetInstance().OverPanel.activeSelf && User.Local.RankSeekUsers.Exists(u => u.killNum > 0
            && GameTest.Label("UI Root/OverPanel/hider/name").Contains("[81b525]" + u.userInfo.nickName + "[-]")), 3));
        // The info panel is shown only while the button is held.
        EngineLoop.Command("press UI Root/GamePanel/playinfo");
        Assert.True(UIMgr.GetInstance().InfoPanel.activeSelf);
        EngineLoop.Command("release UI Root/GamePanel/playinfo");
        Assert.False(UIMgr.GetInstance().InfoPanel.activeSelf);

        Assert.True(EngineLoop.RunUntil(() => User.Local.RankSeekUsers[0].killNumTotal > 0, 3));
        // The first seeker in the ranking must have the highest total kills, and its name must
        // appear in the game panel's seek list.
        Assert.Equal(User.Local.RankSeekUsers.Max(u => u.killNumTotal), User.Local.RankSeekUsers[0].killNumTotal);
        Assert.Equal("[ffffff]" + User.Local.RankSeekUsers[0].userInfo.nickName + "[-]", GameTest.Label("UI Root/GamePanel/Ranklist/seeklist/name(Clone)"));
    }

    [Fact]
    public void AHiderWithATrap_SetsItWhereItStands_AndTheTrapButtonGoes_AndTheTrapStays() => GameTest.Run(Trapping);

    private static void Trapping()
    {
        Server.OnlyBuff = 140012;
        GameCtrlManager ctrl = Round(GameCtrlManager.GameState.GameHiding);
        Assert.True(EngineLoop.RunUntil(() => ctrl.BuffsObject.Count > 0, 5));
        GameObject trap = null;
        foreach (GameObject b in ctrl.BuffsObject.Values)
            trap = b;
        trap.transform.position = ctrl.realityPlayerObj.transform.position + new Vector3(-0.5f, 0, 0);   // away from the seekers beside it
        // Picking up the trap shows the trap button.
        Assert.True(EngineLoop.RunUntil(() => ctrl.ETCControl.Button_Trap.activeSelf, 3));

        int traps = ctrl.BuffsObject.Count;
        EngineLoop.Command("tap EasyTouchControlsCanvas/Button_Trap");
        // Setting the trap hides the button and adds exactly one buff object.
        Assert.True(EngineLoop.RunUntil(() => !ctrl.ETCControl.Button_Trap.activeSelf && ctrl.BuffsObject.Count == traps + 1, 3));
        // Looks up the set trap in BuffsObject using the last key of User.Local.Buffers.
        GameObject set = ctrl.BuffsObject[User.Local.Buffers.Keys.Last()];
        // The trap must sit within 0.1 units of the player.
        Assert.True(Vector3.Distance(set.transform.position, ctrl.player.transform.position) < 0.1f);
        // It stays for the seekers: its hider, standing on it, doesn't pick it back up.
        EngineLoop.RunFor(1);
        Assert.True(set != null && !ctrl.ETCControl.Button_Trap.activeSelf);
    }

    [Fact]
    public void AHintPickedUpByTheSeeker_NamesTheObjectALiveHiderIs() => GameTest.Run(Hint);

    private static void Hint()
    {
        // Every buff in the round is 140001.
        GameCtrlManager ctrl = Seeking(140001);
        GameObject hint = null;
        foreach (GameObject b in ctrl.BuffsObject.Values)
            hint = b;
        hint.transform.position = ctrl.realityPlayerObj.transform.position;
        // propID turns non-zero once the hint arrives, and it must match the prefab name of some
        // hider's current shape.
        Assert.True(EngineLoop.RunUntil(() => GameCtrlManager.propID != 0, 5));
        Assert.Contains(ctrl.HideTeamMates, h => GameSettings.DMMObjectsCfg.GetData(h.GetComponent<CharacterBase>().AIData.role.cosPlayId).prefabName == GameCtrlManager.propID);
        // The hint text must begin with the game's fixed hint phrase.
        Assert.StartsWith("有玩家变成了", GameCtrlManager.buffHintTxt);
    }
}
