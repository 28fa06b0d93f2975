// Stand-in for the game's gameplay server: the rounds of a room. It holds the room's humans and the AI
// players their clients drive, allots the roles, pushes the phases (waiting, hiding, searching, result)
// and keeps the deaths, scores and rewards.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using com.dorsavik.protobuf;
using DorsaVik;

namespace GameServerStandIn
{
    public enum Phase { Idle, Waiting, Hiding, Searching, Result }

    /// <summary>A player of a room: a human (User set, on Link; Pb is null while only watching) or an AI.</summary>
    public class Player
    {
        public Round Round;
        public UserState User;
        public Link Link;
        public PBHideUser Pb;
        public int Gold, Streak, Traps;
        public DateTime LastKill, LastActive = DateTime.Now, ShieldUntil, IceDeadline = DateTime.MaxValue, InvisibleUntil;
        public bool Warned;

        public string Key { get { return User != null ? User.Key : Pb.id; } }
        public bool Is(int role) { return Pb != null && Pb.role.roleType == role; }
        public bool Alive { get { return Pb != null && !Pb.isDeath; } }
    }

    /// <summary>A room's play: its players, the current phase and its end, the map and the buffs on it.</summary>
    public class Round
    {
        public Room Room;
        public Phase Phase;
        public int MapId, Number, NextId;
        public DateTime Start, End;
        public bool Explosion, ForcedWarned, ForcedSent;
        public readonly List<int> Maps = new List<int>();
        public readonly List<Player> Humans = new List<Player>();
        public readonly List<Player> Players = new List<Player>();
        public readonly List<PBBuffPosition> Buffs = new List<PBBuffPosition>();
        /// <summary>The ids of the traps hiders placed: only a seeker picks one up.</summary>
        public readonly HashSet<string> Placed = new HashSet<string>();

        public void Send(int id, object message)
        {
            foreach (var human in Humans)
                if (human.Link != null)
                    human.Link.Send(id, message);
        }

        public List<Player> Alive(int role) { return Players.Where(p => p.Is(role) && p.Alive).ToList(); }
        public List<PBHideUser> Users { get { return Players.Select(p => p.Pb).ToList(); } }
        public int SecondsLeft { get { return Math.Max(0, (int)Math.Ceiling((End - DateTime.Now).TotalSeconds)); } }
        public int SecondsIn { get { return Math.Max(0, (int)(DateTime.Now - Start).TotalSeconds); } }
        public Player Find(string id) { return Players.FirstOrDefault(p => p.Pb.id == id); }
    }

    public partial class Server
    {
        public const int Hider = 1, Seeker = 2, SeekerHp = 5, RoomSize = 6, SeekerSlots = 2, BuffCount = 6;
        public const int KillGold = 10, KillExp = 10, WinGold = 20, WinExp = 20, StreakSeconds = 10;
        /// <summary>The bonus of a user's first win of the day (3071), and the gold a user can earn in rounds
        /// a day: past it a reward pays no gold and says so (3105).</summary>
        public static int FirstWinGold = 50, DailyRoundGold = 1000;

        /// <summary>Phase lengths in seconds (tests and `--fast` shorten them): the wait for a quick match,
        /// the waiting countdown, the hiders' phase, the seekers' phase, the result screen, the gradual
        /// freeze of the frozen mode, and the idle time before the warning.</summary>
        public static int MatchSeconds = 2, WaitSeconds = 10, HideSeconds = 30, SearchSeconds = 180,
            ResultSeconds = 10, IceSeconds = 40, IdleSeconds = 60;
        /// <summary>How long a hider who joins the seekers' phase halfway stays invisible.</summary>
        public static int InvisibleSeconds = 20;

        public static void Fast()
        {
            MatchSeconds = 1; WaitSeconds = 2; HideSeconds = 4; SearchSeconds = 20; ResultSeconds = 4; IceSeconds = 10; IdleSeconds = 30;
        }

        private readonly Dictionary<string, Round> rounds = new Dictionary<string, Round>();
        private readonly Dictionary<string, bool> lastSeeker = new Dictionary<string, bool>();
        private Thread ticker;
        private ManualResetEvent stopTicker;

        /// <summary>Ticks every 200 ms on a thread of its own rather than a Timer: a test's app domain is
        /// unloaded right after Stop, and a Timer changed then can meet the unload mid-sort.</summary>
        private void StartTicker()
        {
            var stop = stopTicker = new ManualResetEvent(false);
            ticker = new Thread(() => { while (!stop.WaitOne(200)) lock (Sync) Tick(); }) { IsBackground = true, Name = "GameServer ticker" };
            ticker.Start();
        }

        private void StopTicker()
        {
            if (ticker == null)
                return;
            stopTicker.Set();
            ticker.Join();
            ticker = null;
        }

        private void Tick()
        {
            try
            {
                TickMatches();
                foreach (var round in rounds.Values.ToList())
                    TickRound(round);
            }
            catch (Exception e)
            {
                Console.WriteLine("GameServer: tick failed: " + e);
            }
        }

        private void TickRound(Round round)
        {
            var now = DateTime.Now;
            if (round.Phase == Phase.Waiting && now >= round.End)
            {
                // A room without AIs waits on for a second human.
                if (round.Room.IsAI || round.Humans.Count > 1)
                    Allot(round);
                else
                    StartWaiting(round);
            }
            else if (round.Phase == Phase.Hiding && now >= round.End)
                StartSearch(round);
            else if (round.Phase == Phase.Result && now >= round.End)
                NextRound(round);
            else if (round.Phase == Phase.Searching)
            {
                if (now >= round.End)
                {
                    EndRound(round, false);
                    return;
                }
                TickSearch(round, now);
            }
        }

        /// <summary>The timed events of the seekers' phase: the forced change at half time, the rampage in the
        /// last third, the end of shields, the gradual freeze of the frozen mode, the idle warning.</summary>
        private void TickSearch(Round round, DateTime now)
        {
            double part = (now - round.Start).TotalSeconds / SearchSeconds;
            if (!round.ForcedWarned && part >= 0.5)
            {
                round.ForcedWarned = true;
                foreach (var p in round.Alive(Hider).Where(p => p.Link != null))
                    p.Link.Send((int)ProtocolEnum.S2C_Will_Forced_Change, null);
            }
            if (!round.ForcedSent && part >= 0.6)
            {
                round.ForcedSent = true;
                foreach (var p in round.Alive(Hider).Where(p => p.Link != null))
                    p.Link.Send((int)ProtocolEnum.S2C_Forced_Change, Choices(round));
            }
            if (!round.Explosion && part >= 2.0 / 3)
            {
                round.Explosion = true;
                round.Send((int)ProtocolEnum.S2C_EXPLOSION, null);
            }
            // 3070 names nobody: it goes to the one whose shield is over.
            foreach (var p in round.Players.Where(p => p.ShieldUntil != default(DateTime) && now >= p.ShieldUntil).ToList())
            {
                p.ShieldUntil = default(DateTime);
                if (p.Link != null)
                    p.Link.Send((int)ProtocolEnum.S2C_BUFF_DISAPPEAR, new S2CBuffDisappear());
            }
            foreach (var p in round.Players.Where(p => p.Pb.invisible && now >= p.InvisibleUntil))
            {
                p.Pb.invisible = false;
                round.Send((int)ProtocolEnum.S2C_INVISIBLE_END, new S2CInvisibleEnd { user = p.Pb });
            }
            foreach (var p in round.Alive(Hider).Where(p => now >= p.IceDeadline).ToList())
            {
                Kill(round, p, null);
                if (round.Phase != Phase.Searching)
                    return;
            }
            foreach (var p in round.Players.Where(p => p.Link != null && p.Alive && !p.Warned && (now - p.LastActive).TotalSeconds >= IdleSeconds))
            {
                p.Warned = true;
                p.Link.Send((int)ProtocolEnum.S2C_Hang_Up_Warning, null);
            }
        }

        /// <summary>The first human's scene is loaded: the round's waiting countdown starts.</summary>
        private void StartWaiting(Round round)
        {
            round.Phase = Phase.Waiting;
            round.Start = DateTime.Now;
            round.End = round.Start.AddSeconds(WaitSeconds);
            round.Send((int)ProtocolEnum.S2C_ROOM_WAIT_USER, new S2CWaitUser { second = WaitSeconds });
        }

        /// <summary>Roles: a human alternates round by round (hider first), hiding as an object of the map it
        /// owns, seeking in the skin it uses; AIs fill the room up to its size (and its seekers) when the
        /// room has AIs. AI seekers are driven by a human's client.</summary>
        private void Allot(Round round)
        {
            round.Players.Clear();
            round.Buffs.Clear();
            round.Explosion = round.ForcedWarned = round.ForcedSent = false;
            var roles = round.Humans.Select(h => { bool was; return lastSeeker.TryGetValue(h.Key, out was) && !was ? Seeker : Hider; }).ToList();
            if (!round.Room.IsAI && roles.Count > 1 && roles.All(r => r == roles[0]))
                roles[0] = Hider + Seeker - roles[0];
            for (int i = 0; i < round.Humans.Count; i++)
            {
                var human = round.Humans[i];
                var before = human.Pb;
                human.Pb = NewUser(round, human.Key, Info(human.User), roles[i], 0, "", 0);
                if (roles[i] == Hider)
                    human.Pb.role.cosPlayId = RandomObject(round.MapId, 0, human.User);
                // The totals of the ranking add up over the room's rounds.
                if (before != null)
                {
                    human.Pb.killNumTotal = before.killNumTotal;
                    human.Pb.secondTotal = before.secondTotal;
                }
                human.Warned = false;
                human.Traps = 0;
                human.Gold = 0;
                human.ShieldUntil = default(DateTime);
                human.IceDeadline = DateTime.MaxValue;
                round.Players.Add(human);
                if (roles[i] == Seeker && human.User.Profile.userCharacter != null && human.User.Profile.userCharacter.usingCharacterId != 0)
                    human.Pb.role.cosPlayId = human.User.Profile.userCharacter.usingCharacterId;
            }
            if (round.Room.IsAI && round.Humans.Count > 0)
            {
                int seekers = Math.Max(0, round.Room.Seekers - roles.Count(r => r == Seeker));
                int hiders = Math.Max(0, round.Room.Size - round.Humans.Count - seekers);
                for (int i = 0; i < seekers + hiders; i++)
                {
                    string id = "ai" + round.Room.Id + "_" + (++round.NextId);
                    var levels = Tables.Column("Lv", "lv").Keys.ToList();
                    var info = new PBUserInfo { userId = id, nickName = "Robot " + round.NextId, level = levels[random.Next(levels.Count)] };
                    int role = i < seekers ? Seeker : Hider;
                    round.Players.Add(new Player { Round = round, Pb = NewUser(round, id, info, role, role == Seeker ? 2 : 1, round.Humans[0].Key, 1 + random.Next(3)) });
                }
            }
            for (int i = 0; i < BuffCount; i++)
                round.Buffs.Add(NewBuff(round, RandomBuff(), Spot(800)));
            round.Phase = Phase.Hiding;
            round.Start = DateTime.Now;
            round.End = round.Start.AddSeconds(HideSeconds);
            round.Send((int)ProtocolEnum.S2C_ROLE_ALLOT, Allotment(round, HideSeconds));
            var buffs = new S2CBuffPosition();
            buffs.buffs.AddRange(round.Buffs);
            round.Send((int)ProtocolEnum.S2C_BUFF_POSITION, buffs);
            Rankings(round);
        }

        private PBHideUser NewUser(Round round, string id, PBUserInfo info, int role, int aiType, string owner, int aiLevel)
        {
            int index = round.Players.Count;
            var user = new PBHideUser
            {
                id = id,
                userInfo = info,
                role = new PBRole { roleType = role, hp = role == Seeker ? SeekerHp : 0, position = new PBPosition { p1 = index * 150 - 300 } },
                ai = new PBAi { aiType = aiType, ownerId = owner, aiLevel = aiLevel },
            };
            user.role.cosPlayId = role == Seeker ? 1001001 : RandomObject(round.MapId, 0);
            // An AI hider walks to its hiding place while the hiders hide, and is there when the seekers start.
            if (aiType != 0 && role == Hider)
                user.ai.position = Spot(600);
            return user;
        }

        private PBUserInfo Info(UserState user)
        {
            var profile = user.Profile;
            return new PBUserInfo
            {
                userId = profile.primarykey,
                nickName = profile.nickname,
                level = profile.userLevel.levelId,
                colorId = profile.userExtra != null ? profile.userExtra.nameColorId : 0,
                titleId = profile.userTitle != null ? profile.userTitle.usingId : 0,
                barrageId = profile.userBarrage != null ? profile.userBarrage.usingId : 0,
                trackId = profile.userTrack != null ? profile.userTrack.usingId : 0,
            };
        }

        private S2CRoleAllot Allotment(Round round, int second)
        {
            var allot = new S2CRoleAllot { second = second, hiderNum = round.Alive(Hider).Count, seekerNum = round.Alive(Seeker).Count };
            allot.users.AddRange(round.Users);
            return allot;
        }

        /// <summary>The hiders' phase is over: the seekers start, with everyone's latest position and shape.</summary>
        private void StartSearch(Round round)
        {
            round.Phase = Phase.Searching;
            round.Start = DateTime.Now;
            round.End = round.Start.AddSeconds(SearchSeconds);
            foreach (var p in round.Players)
            {
                p.LastActive = round.Start;
                if (p.User == null && p.Is(Hider))
                    p.Pb.role.position = p.Pb.ai.position;
            }
            round.Send((int)ProtocolEnum.S2C_GAME_START, Allotment(round, SearchSeconds));
            if (round.Room.Mode == GameMode.Freezing)
                NextIce(round);
        }

        /// <summary>Frozen mode: one live hider at a time freezes gradually unless it rescues a teammate in time.</summary>
        private void NextIce(Round round)
        {
            var ice = round.Alive(Hider).Where(p => p.IceDeadline != DateTime.MaxValue).ToList();
            if (ice.Count == 0)
            {
                var hiders = round.Alive(Hider);
                if (hiders.Count > 1)
                {
                    var next = hiders[random.Next(hiders.Count)];
                    next.IceDeadline = DateTime.Now.AddSeconds(IceSeconds);
                    ice.Add(next);
                }
            }
            var message = new S2CNextIceUserMsg();
            foreach (var p in ice)
                message.nextIceUsers.Add(new IceUser { userId = p.Pb.id, lastSecond = Math.Max(0, (int)(p.IceDeadline - DateTime.Now).TotalSeconds) });
            round.Send((int)ProtocolEnum.S2C_Next_IceUser, message);
        }

        /// <summary>A hider dies (frozen in the frozen mode) by a seeker's hit or bomb, or by its gradual
        /// freeze (seeker null). Pushes 3015 unless a bomb reports it (3043), the streak, rewards, balance.</summary>
        private void Kill(Round round, Player hider, Player seeker, bool bomb = false)
        {
            hider.Pb.isDeath = true;
            hider.Pb.second = round.SecondsIn;
            hider.Pb.secondTotal += hider.Pb.second;
            hider.IceDeadline = DateTime.MaxValue;
            if (seeker != null)
            {
                seeker.Pb.killNum++;
                seeker.Pb.killNumTotal++;
                seeker.Streak = (DateTime.Now - seeker.LastKill).TotalSeconds <= StreakSeconds ? seeker.Streak + 1 : 1;
                seeker.LastKill = DateTime.Now;
                if (seeker.Streak > 1 && seeker.Link != null)
                    seeker.Link.Send((int)ProtocolEnum.S2C_Continue_Kill, new S2CContinueKill { continueKill = seeker.Streak });
                Reward(seeker, KillGold, KillExp);
                Caught(seeker);
            }
            if (!bomb)
                round.Send((int)ProtocolEnum.S2C_HIDE_BEFIND, new S2CUserDeath
                {
                    hiderId = hider.Pb.id,
                    seekerId = seeker != null ? seeker.Pb.id : "",
                    hiderNum = round.Alive(Hider).Count,
                    seekerNum = round.Alive(Seeker).Count,
                    killNum = seeker != null ? seeker.Pb.killNum : 0,
                    second = hider.Pb.second,
                    continueKill = seeker != null ? seeker.Streak : 0,
                });
            HiderBalance(hider, seeker);
            Rankings(round);
            if (round.Room.Mode == GameMode.Freezing)
                NextIce(round);
            CheckEnd(round);
        }

        /// <summary>3033 names the seeker who caught the hider; a gradual freeze names nobody (an empty name).</summary>
        private void HiderBalance(Player hider, Player seeker)
        {
            if (hider.Link != null)
                hider.Link.Send((int)ProtocolEnum.S2C_HIDER_DEATH_BALANCE, new S2CHiderDeathBalance { second = hider.Pb.second, glod = hider.Gold, userInfo = seeker != null ? seeker.Pb.userInfo : new PBUserInfo() });
        }

        private void SeekerDies(Round round, Player seeker)
        {
            seeker.Pb.isDeath = true;
            round.Send((int)ProtocolEnum.S2C_DEATH, new S2CUserDeath { seekerId = seeker.Pb.id, hiderNum = round.Alive(Hider).Count, seekerNum = round.Alive(Seeker).Count, killNum = seeker.Pb.killNum });
            if (seeker.Link != null)
                seeker.Link.Send((int)ProtocolEnum.S2C_SEEKER_DEATH_BALANCE, new S2CSeekerDeathBalance { killNum = seeker.Pb.killNum, glod = seeker.Gold });
            CheckEnd(round);
        }

        private void CheckEnd(Round round)
        {
            if (round.Phase != Phase.Searching)
                return;
            if (round.Alive(Hider).Count == 0)
                EndRound(round, true);
            else if (round.Alive(Seeker).Count == 0)
                EndRound(round, false);
        }

        /// <summary>3051/3052 rankings: hiders by time survived (rescues in the frozen mode), seekers by kills.</summary>
        private void Rankings(Round round)
        {
            bool frozen = round.Room.Mode == GameMode.Freezing;
            var hiders = new S2CRanking();
            hiders.user.AddRange(round.Players.Where(p => p.Is(Hider)).Select(p => p.Pb).OrderByDescending(u => frozen ? u.killNum : u.secondTotal));
            round.Send((int)ProtocolEnum.S2C_RefreshHideRanking, hiders);
            var seekers = new S2CRanking();
            seekers.user.AddRange(round.Players.Where(p => p.Is(Seeker)).Select(p => p.Pb).OrderByDescending(u => frozen ? u.killNum : u.killNumTotal));
            round.Send((int)ProtocolEnum.S2C_RefreshSeekRanking, seekers);
        }

        /// <summary>The end: survivors' time, the winners' reward, rankings, 3029 team win (the death balances
        /// went out at the deaths), in the frozen mode 3104 with the best player; then the result screen until
        /// the next round.</summary>
        private void EndRound(Round round, bool seekWin)
        {
            foreach (var p in round.Alive(Hider))
            {
                p.Pb.second = round.SecondsIn;
                p.Pb.secondTotal += p.Pb.second;
            }
            foreach (var p in round.Players.Where(p => p.Is(seekWin ? Seeker : Hider)))
            {
                bool firstWin = p.User != null && p.Link != null && !p.User.WonToday;
                if (firstWin)
                {
                    p.User.WonToday = true;
                    p.Link.Send((int)ProtocolEnum.S2C_FIRST_WIN, new S2CFirstWinReward { glod = FirstWinGold });
                }
                Reward(p, WinGold + (firstWin ? FirstWinGold : 0), WinExp);
            }
            Rankings(round);
            round.Send((int)ProtocolEnum.S2C_TEAM_WIN, new S2CTeamWin { isSeekWin = seekWin });
            RoundDone(round, seekWin);
            var winners = round.Players.Where(p => p.Is(seekWin ? Seeker : Hider)).OrderByDescending(p => seekWin ? p.Pb.killNum : p.Pb.second).ToList();
            foreach (var p in round.Players.Where(p => p.Link != null))
            {
                if (round.Room.Mode == GameMode.Freezing)
                    p.Link.Send((int)ProtocolEnum.S2C_IceRoom_CalScore, new S2CIceGameEnd { bestUser = winners.Count > 0 ? winners[0].Pb : null, isSeekWin = seekWin, killNum = p.Pb.killNum });
            }
            if (winners.Count > 0)
                round.Send((int)ProtocolEnum.S2C_CHAT, new S2CChat { userId = winners[0].Pb.id, userName = winners[0].Pb.userInfo.nickName, nameColor = winners[0].Pb.userInfo.colorId, contentType = 1, contentId = 2 });
            foreach (var human in round.Humans.Where(h => h.Pb != null))
                lastSeeker[human.Key] = human.Is(Seeker);
            round.Phase = Phase.Result;
            round.Start = DateTime.Now;
            round.End = round.Start.AddSeconds(ResultSeconds);
        }

        /// <summary>After the result screen: the next map (3036) and the next round's waiting, or the room
        /// closes when no human is left on a link.</summary>
        private void NextRound(Round round)
        {
            if (!round.Humans.Any(h => h.Link != null))
            {
                CloseRound(round);
                return;
            }
            round.Number++;
            round.MapId = round.Maps[round.Number % round.Maps.Count];
            round.Send((int)ProtocolEnum.S2C_NEXT_MAPINFO, new S2CMapInfo { mapId = round.MapId });
            StartWaiting(round);
        }

        private void CloseRound(Round round)
        {
            rounds.Remove(round.Room.Id);
            Rooms.Remove(round.Room.Id);
            foreach (var human in round.Humans.Where(h => h.Link != null))
                inGame.Remove(human.Link);
        }

        /// <summary>Gold (times the user's goldMultiple, 2 after the Double Coins pack; up to the day's cap, 3105
        /// past it) and exp to a human (3013 with the level-up the Lv table gives); AIs earn nothing.</summary>
        private void Reward(Player player, int gold, int exp)
        {
            if (player.User != null)
                gold *= player.User.Profile.goldMultiple;
            if (player.User != null && player.User.RoundGoldToday + gold > DailyRoundGold)
            {
                gold = Math.Max(0, DailyRoundGold - player.User.RoundGoldToday);
                if (player.Link != null)
                    player.Link.Send((int)ProtocolEnum.S2C_Reward_UpperLimit, new S2CRewardUpperLimit { roleType = player.Pb.role.roleType });
            }
            player.Gold += gold;
            if (player.User == null)
                return;
            player.User.RoundGoldToday += gold;
            var profile = player.User.Profile;
            profile.pbCurrency.gold += gold;
            profile.userLevel.exploit += exp;
            int need;
            while ((need = Tables.Int("Lv", profile.userLevel.levelId, "exp")) > 0 && profile.userLevel.exploit >= need
                && Tables.Int("Lv", profile.userLevel.levelId + 1, "exp") > 0)
            {
                profile.userLevel.exploit -= need;
                profile.userLevel.levelId++;
            }
            UserChange(player);
        }

        private void UserChange(Player player)
        {
            var profile = player.User.Profile;
            if (player.Link != null)
                player.Link.Send((int)ProtocolEnum.S2C_User_CHANGE, new S2CUserChange
                {
                    userId = profile.primarykey,
                    hp = player.Pb != null ? player.Pb.role.hp : 0,
                    level = profile.userLevel.levelId,
                    exp = profile.userLevel.exploit,
                    gold = profile.pbCurrency.gold,
                });
        }

        /// <summary>A hiding object of the map (the Objects table's rows of that map), among those a user owns
        /// when given and it owns any, other than the given one when it can.</summary>
        private int RandomObject(int mapId, int except, UserState owner = null)
        {
            var objects = MapObjects(mapId);
            if (owner != null && objects.Any(owner.Profile.userStorage.shapeList.Contains))
                objects = objects.Where(owner.Profile.userStorage.shapeList.Contains).ToList();
            if (objects.Count == 0)
                objects = Tables.Column("Objects", "map").Keys.ToList();
            if (objects.Count > 1)
                objects.Remove(except);
            return objects[random.Next(objects.Count)];
        }

        /// <summary>The Objects table's rows of a map.</summary>
        private static List<int> MapObjects(int mapId)
        {
            return Tables.Column("Objects", "map").Where(kv => kv.Value == mapId.ToString()).Select(kv => kv.Key).ToList();
        }

        /// <summary>The three objects of a forced change, from the map's objects: different ones as far as the map has them.</summary>
        private S2CForcedChange Choices(Round round)
        {
            var choices = new S2CForcedChange();
            var objects = MapObjects(round.MapId).OrderBy(_ => random.Next()).ToList();
            for (int i = 0; i < 3; i++)
                choices.cosplayId.Add(i < objects.Count ? objects[i] : RandomObject(round.MapId, 0));
            return choices;
        }

        /// <summary>When set (a Buff table id), every buff a round spawns is of that kind.</summary>
        public static int OnlyBuff;

        private int RandomBuff()
        {
            if (OnlyBuff != 0)
                return OnlyBuff;
            var ids = Tables.Column("Buff", "name").Keys.ToList();
            return ids[random.Next(ids.Count)];
        }

        private PBBuffPosition NewBuff(Round round, int buffId, PBPosition position)
        {
            return new PBBuffPosition { id = "buff" + (++round.NextId), buffId = buffId, position = position };
        }

        /// <summary>A place within range (in hundredths of a unit, as PBPosition holds them) of the map's middle.</summary>
        private PBPosition Spot(int range)
        {
            return new PBPosition { p1 = random.Next(-range, range), p3 = random.Next(-range, range) };
        }
    }
}
