// Stand-in for the game's gameplay server: the requests of the gameplay socket (3xxx), each answered or
// relayed to the room from the round's state. What the client decides itself (hit range, bomb radius
// and sight, rescue distance, buff effects) it takes as sent.
using System;
using System.Collections.Generic;
using System.Linq;
using com.dorsavik.protobuf;
using DorsaVik;

namespace GameServerStandIn
{
    public partial class Server
    {
        public const int ChangeGold = 5;
        /// <summary>Cleared, the gameplay side answers no ping: to its clients the link looks lost (after 8 s
        /// they drop it and reconnect).</summary>
        public bool AnswerPings = true;
        private readonly Dictionary<Link, Player> inGame = new Dictionary<Link, Player>();

        private void RegisterGame(Dictionary<int, Action<Link, byte[]>> on)
        {
            on[(int)ProtocolEnum.C2S_ENTER_READY] = EnterReady;
            on[(int)ProtocolEnum.C2S_BREAK_RECONNECTION] = BreakReconnection;
            on[(int)ProtocolEnum.C2S_Ping] = Ping;
            On(on, ProtocolEnum.C2S_ENTER_SCENE_COMPLETE, EnterSceneComplete);
            On(on, ProtocolEnum.C2S_POSITION_CHANGE, PositionChange);
            On(on, ProtocolEnum.C2S_User_Action, UserAction);
            On(on, ProtocolEnum.C2S_HIT_ACTION, HitAction);
            On(on, ProtocolEnum.C2S_PICKUP_DROPITEM, PickUp);
            On(on, ProtocolEnum.C2S_CAST_BUFF, CastBuff);
            On(on, ProtocolEnum.C2S_Bomb_Start, BombStart);
            On(on, ProtocolEnum.C2S_Bomb_Action, BombAction);
            On(on, ProtocolEnum.C2S_CLEAR_BOMB_CD, ClearBombCD);
            On(on, ProtocolEnum.C2S_Rescue_User, Rescue);
            On(on, ProtocolEnum.C2S_Change_CosPlay, ChangeCosPlay);
            On(on, ProtocolEnum.C2S_Again_Forced_Change, AgainChange);
            On(on, ProtocolEnum.C2S_Confirm_Change, ConfirmChange);
            On(on, ProtocolEnum.C2S_CHAT, Chat);
            On(on, ProtocolEnum.C2S_Active_Leave_Room, Leave);
        }

        /// <summary>A request from a link that entered a room: handled with its player.</summary>
        private void On(Dictionary<int, Action<Link, byte[]>> on, ProtocolEnum id, Action<Player, Round, byte[]> handler)
        {
            on[(int)id] = (link, body) =>
            {
                Player player;
                if (inGame.TryGetValue(link, out player))
                    handler(player, player.Round, body);
            };
        }

        /// <summary>3004: enters the room (a quick match's or a lobby room) -> 3001 its map: the first of the maps
        /// the client chose that the Map table knows, else of all maps in a random order. A lobby room's sides
        /// come from the ratio its first entrant (its creator) sends: 1 = 8 vs 8, 2 = 5 vs 10, 3 = 4 vs 12
        /// (seekers vs hiders).</summary>
        private void EnterReady(Link link, byte[] body)
        {
            var request = Read<C2SEnterReady>(body);
            var user = UserByKey(request.userId);
            if (user == null)
                return;
            link.User = user;
            Room room;
            if (!Rooms.TryGetValue(request.roomId, out room))
            {
                room = new Room { Id = request.roomId, IsAI = request.isAI };
                Rooms[room.Id] = room;
            }
            Enter(room, user);
            Round round;
            if (!rounds.TryGetValue(room.Id, out round))
            {
                round = new Round { Room = room };
                var maps = Tables.Column("Map", "name").Keys;
                round.Maps.AddRange(request.mapIds.Concat(room.Maps).Distinct().Where(maps.Contains));
                if (round.Maps.Count == 0)
                    round.Maps.AddRange(maps.OrderBy(_ => random.Next()));
                round.MapId = round.Maps[0];
                rounds[room.Id] = round;
                if (room.Code != null && request.ratioType > 0)
                {
                    room.Seekers = new[] { 8, 5, 4 }[request.ratioType - 1];
                    room.Size = room.Seekers + new[] { 8, 10, 12 }[request.ratioType - 1];
                }
            }
            var player = round.Humans.FirstOrDefault(h => h.User == user);
            if (player == null)
            {
                player = new Player { Round = round, User = user };
                round.Humans.Add(player);
            }
            player.Link = link;
            inGame[link] = player;
            link.Closed += l => { lock (Sync) Dropped(l); };
            link.Send((int)ProtocolEnum.S2C_MapInfo, new S2CMapInfo { mapId = round.MapId });
            round.Send((int)ProtocolEnum.S2C_CHAT, new S2CChat { userId = player.Key, userName = user.Profile.nickname, contentType = 1, contentId = 1 });
        }

        /// <summary>3005: the map is loaded: the first human starts the waiting; a later one gets the
        /// waiting countdown, joins the seekers' phase halfway while more than InvisibleSeconds are left, or
        /// watches a round already on (3006) until the next.</summary>
        private void EnterSceneComplete(Player player, Round round, byte[] body)
        {
            if (round.Phase == Phase.Idle)
                StartWaiting(round);
            else if (round.Phase == Phase.Waiting)
                player.Link.Send((int)ProtocolEnum.S2C_ROOM_WAIT_USER, new S2CWaitUser { second = round.SecondsLeft });
            else if (round.Phase == Phase.Searching && player.Pb == null && round.SecondsLeft > InvisibleSeconds)
                JoinHalfWay(round, player);
            else if (round.Phase != Phase.Result && player.Pb == null)
            {
                var watch = new S2CWatchRoom { second = round.SecondsLeft };
                watch.users.AddRange(round.Users);
                player.Link.Send((int)ProtocolEnum.S2C_WATCH_ROOM, watch);
            }
        }

        /// <summary>A hider joining the seekers' phase: the round as allotted and started for it (3008, 3009),
        /// then 3072 to the room; it stays invisible for InvisibleSeconds (3073 ends it).</summary>
        private void JoinHalfWay(Round round, Player player)
        {
            player.Pb = NewUser(round, player.Key, Info(player.User), Hider, 0, "", 0);
            player.Pb.role.cosPlayId = RandomObject(round.MapId, 0, player.User);
            player.Pb.invisible = true;
            player.InvisibleUntil = DateTime.Now.AddSeconds(InvisibleSeconds);
            player.LastActive = DateTime.Now;
            round.Players.Add(player);
            var started = Allotment(round, round.SecondsLeft);
            player.Link.Send((int)ProtocolEnum.S2C_ROLE_ALLOT, started);
            player.Link.Send((int)ProtocolEnum.S2C_GAME_START, started);
            round.Send((int)ProtocolEnum.S2C_JOIN_HALFWAY, new S2CJoinHalfWay { user = player.Pb, explosion = round.Explosion, hiderNum = round.Alive(Hider).Count, seekerNum = round.Alive(Seeker).Count });
        }

        /// <summary>3037: the heartbeat -> 3038 its echo.</summary>
        private void Ping(Link link, byte[] body)
        {
            if (AnswerPings)
                link.Send((int)ProtocolEnum.S2C_Ping, Read<C2SPing>(body));
        }

        /// <summary>3011: a position of the player or of an AI it drives -> 3012 to the room (the sender's
        /// own AIs see it too).</summary>
        private void PositionChange(Player player, Round round, byte[] body)
        {
            var request = Read<C2SPotionChange>(body);
            if (string.IsNullOrEmpty(request.id))
                request.id = player.Key;
            var mover = round.Find(request.id);
            if (mover != null && request.position != null)
                mover.Pb.role.position = request.position;
            if (request.id == player.Key)
            {
                player.LastActive = DateTime.Now;
                player.Warned = false;
            }
            round.Send((int)ProtocolEnum.S2C_Position, request);
        }

        /// <summary>3025: an animation state -> 3026 to the room.</summary>
        private void UserAction(Player player, Round round, byte[] body)
        {
            round.Send((int)ProtocolEnum.S2C_User_Action, Read<C2SUserAction>(body));
        }

        /// <summary>3010: a seeker's hit (the client checked its range) -> 3019 to the room; a live hider
        /// dies unless shielded; a human seeker's miss costs one hp (not in the rampage), the last one its life.</summary>
        private void HitAction(Player player, Round round, byte[] body)
        {
            var request = Read<C2SHitAction>(body);
            round.Send((int)ProtocolEnum.S2C_HIT_ACTION, request);
            var seeker = round.Find(request.attackerId);
            if (round.Phase != Phase.Searching || seeker == null || !seeker.Is(Seeker) || !seeker.Alive)
                return;
            if (string.IsNullOrEmpty(request.beAttackerId))
            {
                if (round.Explosion || seeker.User == null)
                    return;
                seeker.Pb.role.hp = Math.Max(0, seeker.Pb.role.hp - 1);
                UserChange(seeker);
                if (seeker.Pb.role.hp == 0)
                    SeekerDies(round, seeker);
                return;
            }
            var hider = round.Find(request.beAttackerId);
            if (hider == null || !hider.Is(Hider) || !hider.Alive)
                return;
            if (hider.ShieldUntil > DateTime.Now)
            {
                hider.ShieldUntil = default(DateTime);
                round.Send((int)ProtocolEnum.S2C_BUFF_DISAPPEAR, new S2CBuffDisappear());
                return;
            }
            Kill(round, hider, seeker);
        }

        /// <summary>3017: a buff picked up -> 3024 to the room, and what the server keeps of it: coin gold,
        /// heal hp, shield, a trap to place (3069), a bomb (3069), the hint (3020), the scan's arrow (3034).
        /// A placed trap is for seekers: a hider's pick-up of it is refused.</summary>
        private void PickUp(Player player, Round round, byte[] body)
        {
            var request = Read<C2SPickBuff>(body);
            var buff = round.Buffs.FirstOrDefault(b => b.id == request.buffId);
            var picker = round.Find(request.userId);
            if (buff == null || picker == null || (round.Placed.Contains(buff.id) && !picker.Is(Seeker)))
                return;
            round.Buffs.Remove(buff);
            round.Send((int)ProtocolEnum.S2C_PICK_ACTION, request);
            int add = Tables.Int("Buff", buff.buffId, "add");
            switch (buff.buffId)
            {
                case 140000:
                    Reward(picker, add, 0);
                    break;
                case 140002:
                    picker.Pb.role.hp = Math.Min(SeekerHp, picker.Pb.role.hp + add);
                    if (picker.User != null)
                        UserChange(picker);
                    break;
                case 140011:
                    picker.ShieldUntil = DateTime.Now.AddSeconds(Tables.Int("Buff", buff.buffId, "time"));
                    break;
                case 140012:
                case 140010:
                    if (picker.Is(Hider) == (buff.buffId == 140012))
                    {
                        if (picker.Is(Hider))
                            picker.Traps++;
                        PropChange(picker, picker.Is(Seeker) ? 1 : 0);
                    }
                    break;
                case 140001:
                case 140003:
                    var hiders = round.Alive(Hider);
                    if (hiders.Count > 0 && picker.Link != null)
                    {
                        var hider = hiders[random.Next(hiders.Count)];
                        if (buff.buffId == 140001)
                            picker.Link.Send((int)ProtocolEnum.S2C_HINT, new S2CHint { cosplayId = hider.Pb.role.cosPlayId });
                        else
                            picker.Link.Send((int)ProtocolEnum.S2C_SEARCH, hider.Pb.role.position);
                    }
                    break;
            }
        }

        private void PropChange(Player player, int bombs)
        {
            if (player.Link != null)
                player.Link.Send((int)ProtocolEnum.S2C_USER_PROP_CHANGE, new S2CUserPropChange { userId = player.Key, bombNum = bombs, trapNum = player.Traps });
        }

        /// <summary>3066: a hider places a trap it holds (a prop used) -> 3067 the new buff to the room, 3069 its traps left.</summary>
        private void CastBuff(Player player, Round round, byte[] body)
        {
            var request = Read<C2SCastBuff>(body);
            if (player.Traps <= 0 || !player.Alive)
                return;
            player.Traps--;
            Progress(player.User, PropTask);
            var buff = NewBuff(round, request.buffId, request.position);
            round.Buffs.Add(buff);
            round.Placed.Add(buff.id);
            round.Send((int)ProtocolEnum.S2C_REFRESH_BUFF, new S2CRefreshBuff { buffPosition = buff });
            PropChange(player, 0);
        }

        /// <summary>3044: a bomb thrown (the player's own: a prop used) -> 3045 to the room (each client throws it).</summary>
        private void BombStart(Player player, Round round, byte[] body)
        {
            var request = Read<C2SBombStartAction>(body);
            if (string.IsNullOrEmpty(request.userId))
                request.userId = player.Key;
            if (request.userId == player.Key)
                Progress(player.User, PropTask);
            round.Send((int)ProtocolEnum.S2C_Bomb_Start, request);
        }

        /// <summary>3042: the hiders the thrower's bomb caught (in range and sight, as its client found) ->
        /// 3043 to the room with those that die.</summary>
        private void BombAction(Player player, Round round, byte[] body)
        {
            var request = Read<C2SBombAction>(body);
            var seeker = round.Find(string.IsNullOrEmpty(request.attackerId) ? player.Key : request.attackerId);
            if (round.Phase != Phase.Searching || seeker == null || !seeker.Alive)
                return;
            var dead = new List<Player>();
            foreach (string id in (request.beAttackerIds ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var hider = round.Find(id);
                if (hider != null && hider.Is(Hider) && hider.Alive && hider.ShieldUntil <= DateTime.Now)
                {
                    hider.Pb.isDeath = true;
                    dead.Add(hider);
                }
            }
            var message = new S2CBombAction { seekerId = seeker.Pb.id, hiderNum = round.Alive(Hider).Count, seekerNum = round.Alive(Seeker).Count };
            message.hiderId.AddRange(dead.Select(d => d.Pb.id));
            message.continueKill = dead.Count == 0 ? seeker.Streak
                : (DateTime.Now - seeker.LastKill).TotalSeconds <= StreakSeconds ? seeker.Streak + dead.Count : dead.Count;
            round.Send((int)ProtocolEnum.S2C_Bomb_Action, message);
            foreach (var hider in dead)
                Kill(round, hider, seeker, true);
        }

        /// <summary>3078: clearing the bomb's cool-down for the Property table's gold (row 29) -> 3079 and
        /// 3013; without the gold an error (801).</summary>
        private void ClearBombCD(Player player, Round round, byte[] body)
        {
            int price = Tables.Int("Property", 29, "value");
            if (player.User.Profile.pbCurrency.gold < price)
            {
                player.Link.Send((int)ProtocolEnum.S2C_ErrorMsg, new S2CErrorMsg());
                return;
            }
            player.User.Profile.pbCurrency.gold -= price;
            player.Link.Send((int)ProtocolEnum.S2C_CLEAR_BOMB_CD, null);
            UserChange(player);
        }

        /// <summary>3102: a live hider came near a frozen teammate (its client measured) -> 3103 to the room;
        /// the rescuer's own gradual freeze starts over; 3101 the next.</summary>
        private void Rescue(Player player, Round round, byte[] body)
        {
            var request = Read<C2SRescueUser>(body);
            var good = round.Find(request.goodUserId);
            var frozen = round.Find(request.deathUserId);
            if (round.Phase != Phase.Searching || round.Room.Mode != GameMode.Freezing || good == null || frozen == null
                || !good.Alive || !good.Is(Hider) || !frozen.Is(Hider) || frozen.Alive)
                return;
            frozen.Pb.isDeath = false;
            good.Pb.killNum++;
            good.Pb.killNumTotal++;
            good.IceDeadline = DateTime.MaxValue;
            round.Send((int)ProtocolEnum.S2C_Rescue_User, new S2CRescueUserMsg { goodUserId = good.Pb.id, deathUserId = frozen.Pb.id, hideNum = round.Alive(Hider).Count });
            Rankings(round);
            NextIce(round);
        }

        /// <summary>3027: a hider takes another object of the map for gold -> 3028 to the room, 3013.</summary>
        private void ChangeCosPlay(Player player, Round round, byte[] body)
        {
            if ((round.Phase != Phase.Hiding && round.Phase != Phase.Searching) || !player.Alive || !player.Is(Hider) || player.User.Profile.pbCurrency.gold < ChangeGold)
            {
                player.Link.Send((int)ProtocolEnum.S2C_ErrorMsg, new S2CErrorMsg());
                return;
            }
            player.User.Profile.pbCurrency.gold -= ChangeGold;
            Disguise(round, player, RandomObject(round.MapId, player.Pb.role.cosPlayId));
            UserChange(player);
        }

        private void Disguise(Round round, Player player, int cosplayId)
        {
            player.Pb.role.cosPlayId = cosplayId;
            round.Send((int)ProtocolEnum.S2C_Change_CosPlay, new S2CChangeCosplay { userId = player.Key, cosplayId = cosplayId, SpecialEffectsFlag = true });
        }

        /// <summary>3048: another choice in a forced change, for the Property table's gold (row 12) -> 3049, 3013.</summary>
        private void AgainChange(Player player, Round round, byte[] body)
        {
            int price = Tables.Int("Property", 12, "value");
            if (player.User.Profile.pbCurrency.gold < price)
            {
                player.Link.Send((int)ProtocolEnum.S2C_ErrorMsg, new S2CErrorMsg());
                return;
            }
            player.User.Profile.pbCurrency.gold -= price;
            player.Link.Send((int)ProtocolEnum.S2C_Again_Forced_Change, Choices(round));
            UserChange(player);
        }

        /// <summary>3050: the object chosen in a forced change -> 3028 to the room.</summary>
        private void ConfirmChange(Player player, Round round, byte[] body)
        {
            if (round.Phase == Phase.Searching && player.Alive && player.Is(Hider))
                Disguise(round, player, Read<C2SConfirmChange>(body).cosplayId);
        }

        /// <summary>3030: a chat line (or a voice message's address) -> 3031 to everyone in the room, the sender included.</summary>
        private void Chat(Player player, Round round, byte[] body)
        {
            var profile = player.User.Profile;
            round.Send((int)ProtocolEnum.S2C_CHAT, new S2CChat
            {
                chatContent = Read<C2SChat>(body).chatContent,
                userName = profile.nickname,
                nameColor = profile.userExtra != null ? profile.userExtra.nameColorId : 0,
                userId = profile.primarykey,
            });
        }

        /// <summary>3055: leaves the room -> 3040 to the others; its AIs pass to another human (3039); the
        /// room closes with its last human. Leaving a quick match's round under way costs the Property table's gold
        /// (row 24); a custom room (one with a code) takes no fee.</summary>
        private void Leave(Player player, Round round, byte[] body)
        {
            var currency = player.User.Profile.pbCurrency;
            if (player.Pb != null && round.Room.Code == null && (round.Phase == Phase.Hiding || round.Phase == Phase.Searching))
                currency.gold = Math.Max(0, currency.gold - Tables.Int("Property", 24, "value"));
            inGame.Remove(player.Link);
            round.Humans.Remove(player);
            round.Players.Remove(player);
            round.Room.Members.Remove(player.User);
            round.Send((int)ProtocolEnum.S2C_User_Leave_Room, new S2CUserLeaveRoom { userId = player.Key, hiderNum = round.Alive(Hider).Count, seekerNum = round.Alive(Seeker).Count });
            var heir = round.Humans.FirstOrDefault();
            foreach (var ai in round.Players.Where(p => p.User == null && p.Pb.ai.ownerId == player.Key))
            {
                ai.Pb.ai.ownerId = heir != null ? heir.Key : "";
                if (heir != null)
                    round.Send((int)ProtocolEnum.S2C_Ai_Owner_Change, new S2CAiOwnerChange { aiId = ai.Pb.id, newOwnerId = heir.Key });
            }
            if (round.Humans.Count == 0)
                CloseRound(round);
            else
                CheckEnd(round);
        }

        /// <summary>A gameplay link dropped without leaving: the player stays in the room for a reconnection.</summary>
        private void Dropped(Link link)
        {
            Player player;
            if (inGame.TryGetValue(link, out player) && player.Link == link)
                player.Link = null;
            inGame.Remove(link);
        }

        /// <summary>3057: back in the room after a drop -> 3058 the room's whole state (roomState 1 waiting,
        /// 2 hiding, 3 searching), then 3076 everyone's position; result false when the room is gone.</summary>
        private void BreakReconnection(Link link, byte[] body)
        {
            var request = Read<C2SBreakReconnection>(body);
            Round round;
            Player player = null;
            if (rounds.TryGetValue(request.roomId, out round))
                player = round.Humans.FirstOrDefault(h => h.Key == request.userId);
            if (player == null)
            {
                link.Send((int)ProtocolEnum.S2C_BREAK_RECONNECTION, new S2CBreakReconnectionRoomData { result = false });
                return;
            }
            link.User = player.User;
            player.Link = link;
            player.LastActive = DateTime.Now;
            inGame[link] = player;
            link.Closed += l => { lock (Sync) Dropped(l); };
            var data = new S2CBreakReconnectionRoomData
            {
                result = true,
                mapInfo = new S2CMapInfo { mapId = round.MapId },
                roomState = round.Phase == Phase.Waiting ? 1 : round.Phase == Phase.Hiding ? 2 : round.Phase == Phase.Searching ? 3 : 0,
                explosion = round.Explosion,
                second = round.SecondsLeft,
                hiderNum = round.Alive(Hider).Count,
                seekerNum = round.Alive(Seeker).Count,
            };
            data.users.AddRange(round.Users);
            data.roomBuff.AddRange(round.Buffs);
            link.Send((int)ProtocolEnum.S2C_BREAK_RECONNECTION, data);
            var positions = new S2CRoomUserPos();
            positions.changeUserPos.AddRange(round.Players.Select(p => new PBUserPos { userId = p.Pb.id, position = p.Pb.role.position }));
            link.Send((int)ProtocolEnum.S2C_ROOM_USERPOS, positions);
        }
    }
}
