// Stand-in for the game's login/lobby server: login and the account requests, answered from the user's state;
// the shop, friends/rooms and rewards requests are in LobbyShop.cs, LobbyFriends.cs and LobbyRewards.cs.
using System;
using System.Collections.Generic;
using System.IO;
using com.dorsavik.protobuf;
using DorsaVik;

namespace GameServerStandIn
{
    /// <summary>One user as the lobby keeps it: the login profile, changed by each request, and what the
    /// profile does not carry.</summary>
    public class UserState
    {
        public string UserId;
        public S2CLogin Profile;
        public Link Lobby;
        /// <summary>Friends and those asking to be friends, by primary key.</summary>
        public readonly List<string> Friends = new List<string>();
        public readonly List<string> Applies = new List<string>();
        /// <summary>Timed chests: the slots (0 = empty), the one opening (-1 = none) and when it started.</summary>
        public readonly PBUserBox Boxes = new PBUserBox { openIndex = -1 };
        public DateTime OpenStarted;
        /// <summary>The Christmas exchange: socks (activityValue) and the exchanges taken (rewardIds).</summary>
        public SimpleActivity Christmas;
        public readonly HashSet<string> UsedCodes = new HashSet<string>();
        public readonly HashSet<int> RewardedMaps = new HashSet<int>();
        /// <summary>The day the daily counts belong to; the last sign-in and the days signed in this 7-day cycle.</summary>
        public DateTime Day;
        public DateTime LastSign;
        public int SignCycle;
        public int SharesToday;
        public int SharesTotal;
        /// <summary>The gold earned in rounds today (up to Server.DailyRoundGold) and whether today's first win is paid.</summary>
        public int RoundGoldToday;
        public bool WonToday;
        /// <summary>Ranks of last week (0: none), for its rank rewards.</summary>
        public int LastVictoryRank;
        public int LastKillRank;

        public string Key
        {
            get { return Profile.primarykey; }
        }
    }

    public partial class Server
    {
        public const int StartGold = 1000;
        public const int StartDiamond = 100;
        /// <summary>A login with an older version code gets the upgrade info (1020); 0: none.</summary>
        public int LatestVersionCode;
        public string UpdateUrl = "http://127.0.0.1/update";
        /// <summary>Seconds until the frozen mode opens, told at login (1044); 0: open.</summary>
        public int FrozenClosedSeconds;

        private static readonly string[][] NameParts =
        {
            new[] { "快乐的", "勇敢的", "机智的", "安静的", "调皮的" },
            new[] { "小猫", "兔子", "熊猫", "狐狸", "松鼠" },
            new[] { "Happy", "Brave", "Clever", "Quiet", "Lucky" },
            new[] { "Cat", "Rabbit", "Panda", "Fox", "Owl" },
        };
        private readonly Random random = new Random();
        /// <summary>The end of the rank lists' week (the next Monday 00:00 when last seen).</summary>
        private DateTime rankWeekEnd;

        /// <summary>A lobby request of a logged-in user, and how one is registered.</summary>
        private delegate void UserHandler(Link link, UserState user, byte[] body);
        private delegate void Register(ProtocolEnum id, UserHandler handler);

        private void RegisterLobby(Dictionary<int, Action<Link, byte[]>> on)
        {
            on[(int)ProtocolEnum.C2S_Login] = Login;
            Register user = (id, handler) => on[(int)id] = (link, body) =>
            {
                if (link.User == null)
                {
                    Console.WriteLine("GameServer: " + id + " before login");
                    return;
                }
                RollDay(link.User);
                RollWeek();
                handler(link, link.User, body);
            };
            user(ProtocolEnum.C2S_ChangeName, ChangeName);
            user(ProtocolEnum.C2S_RandomName, RandomName);
            user(ProtocolEnum.C2S_Teach, Teach);
            user(ProtocolEnum.C2S_Guide, Guide);
            user(ProtocolEnum.C2S_FeedBack, FeedBack);
            RegisterShop(user);
            RegisterFriends(user);
            RegisterRewards(user);
        }

        public UserState FindOrCreate(string userId)
        {
            UserState user;
            if (Users.TryGetValue(userId, out user))
                return user;
            var profile = new S2CLogin
            {
                primarykey = "u" + (Users.Count + 1),
                nickname = "",
                pbCurrency = new PbCurrency { gold = StartGold, diamond = StartDiamond },
                userExtra = new PbUserExtra(),
                userStatistics = new PbUserStatistics(),
                userLevel = new PbUserLevel { levelId = 1002000 },
                userCharacter = new PbUserCharacter(),
                userStorage = new PbUserStorage(),
                serverInfo = new ServerInfo(),
                isNewUser = true,
                userSign = new PBUserSign(),
                userLeaderboard = new PBUserLeaderboard(),
                userTitle = new PBUserTitle(),
                userBarrage = new PBUserBarrage(),
                userInvite = new PBUserInvite(),
                userShare = new PBUserShare(),
                userTrack = new PBUserTrack(),
                goldMultiple = 1,
                userActive = new PBUserActive(),
                userVip = new PBUserVip(),
                // The shop's promotion is on: its reward (state 1) may be taken once.
                userActivity = new PBUserActivity { state = 1 },
            };
            // The skins marked init, the hiding objects marked unlock, one daily task per ActivityTask row.
            foreach (var skin in Tables.Column("SkinNew", "init"))
                if (skin.Value == "1")
                    profile.userCharacter.characterList.Add(skin.Key);
            profile.userCharacter.usingCharacterId = profile.userCharacter.characterList[0];
            foreach (int map in Tables.Column("Map", "mapid").Keys)
            {
                var objects = new PBUserMapObject { mapId = map };
                foreach (var obj in Tables.Column("Objects", "map"))
                {
                    if (obj.Value != map.ToString())
                        continue;
                    objects.objNum++;
                    if (Tables.Int("Objects", obj.Key, "unlock") == 1)
                    {
                        objects.unlockId.Add(obj.Key);
                        profile.userStorage.shapeList.Add(obj.Key);
                    }
                }
                profile.userStorage.mapObject.Add(objects);
            }
            foreach (int task in Tables.Column("ActivityTask", "Type").Keys)
                profile.userActive.activeTasks.Add(new PBActiveTask());
            user = new UserState { UserId = userId, Profile = profile };
            // A new user starts with one small chest in the first of four slots.
            user.Boxes.boxIds.AddRange(new[] { 19002, 0, 0, 0 });
            user.Christmas = new SimpleActivity { id = "2" };
            int season = DateTime.Today.Month == 1 ? DateTime.Today.Year - 1 : DateTime.Today.Year;
            user.Christmas.startDate = new DateTime(season, 12, 1).ToString("yyyy-MM-dd");
            user.Christmas.endDate = new DateTime(season + 1, 1, 3).ToString("yyyy-MM-dd");
            Users[userId] = user;
            return user;
        }

        public UserState UserByKey(string key)
        {
            foreach (var user in Users.Values)
                if (user.Key == key)
                    return user;
            return null;
        }

        /// <summary>A new day: the ad counts, the daily tasks and activeness chests start again; the sign-in
        /// cycle goes on from yesterday, starts over after a missed day, and turns to the daily rewards
        /// (signType 1) after the first full week.</summary>
        private void RollDay(UserState user)
        {
            if (user.Day == DateTime.Today)
                return;
            user.Day = DateTime.Today;
            var profile = user.Profile;
            profile.userStatistics.mainAdvertisementCount = 0;
            profile.userStatistics.partAdvertisementCount = 0;
            user.SharesToday = 0;
            user.RoundGoldToday = 0;
            user.WonToday = false;
            profile.userActive.active = 0;
            profile.userActive.boxList.Clear();
            foreach (var task in profile.userActive.activeTasks)
            {
                task.progress = 0;
                task.state = 0;
            }
            if (user.LastSign == DateTime.Today)
                return;
            if (user.LastSign != DateTime.Today.AddDays(-1))
                user.SignCycle = 0;
            if (user.SignCycle == 7)
            {
                user.SignCycle = 0;
                profile.userSign.signType = 1;
            }
            profile.userSign.sign = false;
            profile.userSign.signDays = user.SignCycle + 1;
        }

        private void Login(Link link, byte[] body)
        {
            var request = Read<C2SLogin>(body);
            var user = FindOrCreate(request.userId);
            user.Lobby = link;
            link.User = user;
            link.Closed += LobbyClosed;
            RollDay(user);
            RollWeek();
            user.Profile.matchurl = "127.0.0.1:" + MatchPort;
            // The version is checked first: the upgrade info comes before the login's reply (on which the
            // client's loading screen goes on into the game).
            if (request.versionCode < LatestVersionCode)
                link.Send((int)ProtocolEnum.S2C_Upgrade_Info, new S2CUpdateInfo { androidUrl = UpdateUrl, iosUrl = UpdateUrl, info = "Version " + LatestVersionCode });
            link.Send((int)ProtocolEnum.S2C_Login, user.Profile);
            user.Profile.isNewUser = false;
            var notice = new S2CNoticeMsg();
            notice.noticeList.Add(new S2CNoticeMsg.PBNotice { title = "公告", content = "欢迎来玩躲猫猫！" });
            notice.noticeList.Add(new S2CNoticeMsg.PBNotice { title = "签到", content = "每天签到领取奖励。" });
            notice.englishNoticeList.Add(new S2CNoticeMsg.PBNotice { title = "Notice", content = "Welcome to hide and seek!" });
            notice.englishNoticeList.Add(new S2CNoticeMsg.PBNotice { title = "Sign-in", content = "Sign in every day for rewards." });
            link.Send((int)ProtocolEnum.S2C_NOTICE, notice);
            var activities = new S2CActivityList();
            activities.activityList.Add(user.Christmas);
            link.Send((int)ProtocolEnum.S2C_ActivityList, activities);
            link.Send((int)ProtocolEnum.S2C_UserBox_Update, BoxState(user));
            var ads = new PBAllowPlayAdvertisement();
            // After the Ads Remove pack the list is empty.
            if (!user.Profile.shieldAdvertisement)
                ads.id.Add(1001);
            link.Send((int)ProtocolEnum.S2C_ALLOW_PLAY_ADVERTISEMENT, ads);
            link.Send((int)ProtocolEnum.S2C_Friend_Update, FriendLists(user));
            link.Send((int)ProtocolEnum.S2C_MatchPattern_Seconds, new S2CMatchPatternSeconds { iceSecond = FrozenClosedSeconds });
            foreach (string key in user.Friends)
            {
                var friend = UserByKey(key);
                if (friend != null && friend.Lobby != null)
                    friend.Lobby.Send((int)ProtocolEnum.S2C_Friend_Online, AsFriend(user));
            }
        }

        private void LobbyClosed(Link link)
        {
            lock (Sync)
            {
                var user = link.User;
                if (user == null || user.Lobby != link)
                    return;
                user.Lobby = null;
                foreach (string key in user.Friends)
                {
                    var friend = UserByKey(key);
                    if (friend != null && friend.Lobby != null)
                    {
                        friend.Lobby.Send((int)ProtocolEnum.S2C_Friend_Leave, AsFriend(user));
                        friend.Lobby.Send((int)ProtocolEnum.S2C_Friend_Update, FriendLists(friend));
                    }
                }
            }
        }

        /// <summary>The name is taken as sent unless it holds a sensitive word (minganzi.txt, beside the tables);
        /// a rename (the user already has a name) costs GoldShopCfg 1203.</summary>
        private void ChangeName(Link link, UserState user, byte[] body)
        {
            var request = Read<C2SChangeName>(body);
            string[] words = File.ReadAllText(Path.Combine(Tables.Folder, "..", "minganzi.txt")).Split('，');
            bool success = Array.TrueForAll(words, w => w.Length == 0 || !request.name.Contains(w))
                && (user.Profile.nickname.Length == 0 || Pay(user, 15001, Tables.Int("GoldShop", 1203, "gold")));
            if (success)
                user.Profile.nickname = request.name;
            link.Send((int)ProtocolEnum.S2C_ChangeName_Ret, new S2CChangeName_Ret { success = success, name = user.Profile.nickname });
        }

        /// <summary>A random name in the request's language (0: Chinese, else English); kept only when sent back as a name.</summary>
        private void RandomName(Link link, UserState user, byte[] body)
        {
            int parts = Read<C2SRandomName>(body).type == 0 ? 0 : 2;
            string name = NameParts[parts][random.Next(NameParts[parts].Length)] + NameParts[parts + 1][random.Next(NameParts[parts + 1].Length)];
            if (parts != 0)
                name += random.Next(10, 100);
            link.Send((int)ProtocolEnum.S2C_RandomName, new S2CRandomName { randomName = name });
        }

        /// <summary>The tutorial step reached; from 21 on the next login skips the tutorial.</summary>
        private void Teach(Link link, UserState user, byte[] body)
        {
            user.Profile.userStatistics.guideStep = Read<C2STeach>(body).step;
        }

        /// <summary>The first match's guide panel was seen (isTeached: it is not shown again).</summary>
        private void Guide(Link link, UserState user, byte[] body)
        {
            user.Profile.isTeached = true;
            link.Send((int)ProtocolEnum.S2C_Guide_Ret, new S2CGuide());
        }

        private void FeedBack(Link link, UserState user, byte[] body)
        {
            var request = Read<C2SFeedBack>(body);
            user.Profile.userStatistics.feedBackCount++;
            Console.WriteLine("GameServer: feedback " + request.adviceType + " from " + user.Key + ": " + request.advice);
            link.Send((int)ProtocolEnum.S2C_FeedBack_Result, null);
        }

        /// <summary>Takes a price in a currency item (15001 gold, 15002 skin coupons, 15003 parts coupons,
        /// 15004 diamonds) and pushes the currency (1004); false when the user has less.</summary>
        private bool Pay(UserState user, int currency, int amount)
        {
            var c = user.Profile.pbCurrency;
            int have = currency == 15001 ? c.gold : currency == 15002 ? c.SkinCoupon : currency == 15003 ? c.PartsCoupon : currency == 15004 ? c.diamond : 0;
            if (amount < 0 || have < amount)
                return false;
            Grant(user, new List<PbItem> { new PbItem { id = currency, count = -amount } });
            return true;
        }

        /// <summary>Adds items (currencies, skins 1001xxx, trails 1003xxx, titles 160xxx, barrage styles 170xxx)
        /// and pushes what changed: 1004 always, then 1010, 1052, 1055, 1069.</summary>
        private void Grant(UserState user, List<PbItem> items)
        {
            var p = user.Profile;
            var changed = new HashSet<int>();
            foreach (var item in items)
            {
                switch (item.id)
                {
                    case 15001: p.pbCurrency.gold += item.count; continue;
                    case 15002: p.pbCurrency.SkinCoupon += item.count; continue;
                    case 15003: p.pbCurrency.PartsCoupon += item.count; continue;
                    case 15004: p.pbCurrency.diamond += item.count; continue;
                }
                int kind = item.id / 1000;
                changed.Add(kind);
                if (kind == 1001 && !p.userCharacter.characterList.Contains(item.id))
                    p.userCharacter.characterList.Add(item.id);
                else if (kind == 1003 && !p.userTrack.tracks.Exists(t => t.id == item.id))
                    p.userTrack.tracks.Add(new PBTrack { id = item.id });
                else if (kind == 160 && !p.userTitle.titles.Exists(t => t.id == item.id))
                    p.userTitle.titles.Add(new PBTitle { id = item.id, second = Tables.Int("Title", item.id, "time") });
                else if (kind == 170 && !p.userBarrage.barrages.Exists(b => b.id == item.id))
                    p.userBarrage.barrages.Add(new PBBarrage { id = item.id });
            }
            if (user.Lobby == null)
                return;
            user.Lobby.Send((int)ProtocolEnum.S2C_Currency_Update, p.pbCurrency);
            if (changed.Contains(1001))
                user.Lobby.Send((int)ProtocolEnum.S2C_UserCharacter_Update, p.userCharacter);
            if (changed.Contains(160))
                user.Lobby.Send((int)ProtocolEnum.S2C_TITLE_CHANGE, p.userTitle);
            if (changed.Contains(170))
                user.Lobby.Send((int)ProtocolEnum.S2C_BARRAGE_CHANGE, p.userBarrage);
            if (changed.Contains(1003))
                user.Lobby.Send((int)ProtocolEnum.S2C_TRACK_CHANGE, p.userTrack);
        }
    }
}
