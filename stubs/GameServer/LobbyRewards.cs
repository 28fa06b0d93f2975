// Stand-in for the game's lobby server: sign-in, rewarded ads, gift codes, the rank lists and their rewards,
// daily tasks with their activeness chests, the promotion reward and the Christmas exchange.
using System;
using System.Collections.Generic;
using System.Linq;
using com.dorsavik.protobuf;
using DorsaVik;

namespace GameServerStandIn
{
    public partial class Server
    {
        /// <summary>The gift codes the server knows, with what each gives (once per user).</summary>
        public static readonly Dictionary<string, string> GiftCodes = new Dictionary<string, string>
        {
            { "HIDE2026", "15001_500;15003_1" },
            { "SKIN2026", "15002_1" },
        };
        /// <summary>InformationCfg texts of a gift code's result.</summary>
        private const int CodeRedeemed = 101, CodeInvalid = 102, CodeUsed = 103;
        /// <summary>Gold for a rewarded ad on the main menu (what UIAdvertisement shows).</summary>
        public const int AdGold = 10;
        private const int SignTask = 7;
        /// <summary>Daily task types counted in rounds: a round played, a hiders' win, a catch, a prop used.</summary>
        private const int PlayTask = 1, HiderWinTask = 2, CatchTask = 3, PropTask = 5;
        /// <summary>The chest a round's winner gets in a free slot, and the Christmas socks a round earns
        /// while the activity runs (the first exchange's Point).</summary>
        public const int RoundBox = 19002, RoundSocks = 10;

        private void RegisterRewards(Register on)
        {
            on(ProtocolEnum.C2S_Sign, SignIn);
            on(ProtocolEnum.C2S_ADVERTISEMENT_END, AdWatched);
            on(ProtocolEnum.C2S_Voucher, GiftCode);
            on(ProtocolEnum.C2S_RANKING, RankLists);
            on(ProtocolEnum.C2S_RECEIVE_LEADERBOARD_REWARD, RankReward);
            on(ProtocolEnum.C2S_OPEN_ACTIVE_BOX, OpenActiveBox);
            on(ProtocolEnum.C2S_RECEIVE_ACTIVITY_REWARD, PromotionReward);
            on(ProtocolEnum.C2S_RewardActivity, ChristmasExchange);
        }

        /// <summary>Marks today and grants the SignCfg row of the cycle's day: FirstReward in the first week
        /// (signType 0), CycleReward after.</summary>
        private void SignIn(Link link, UserState user, byte[] body)
        {
            var sign = user.Profile.userSign;
            if (!sign.sign)
            {
                user.SignCycle++;
                user.LastSign = DateTime.Today;
                sign.sign = true;
                sign.signDays = user.SignCycle;
                int row = Tables.Column("Sign", "Day").First(r => r.Value == user.SignCycle.ToString()).Key;
                var items = Tables.Items(Tables.Text("Sign", row, sign.signType == 0 ? "FirstReward" : "CycleReward"));
                Grant(user, items);
                // A skin won shows in the sign-in window's pop-up, which opens on 1008.
                foreach (var item in items.Where(i => i.id / 1000 == 1001))
                    link.Send((int)ProtocolEnum.S2C_ChangeCharacter_Ret, new S2CUpdateCharacter_Ret { success = true, characterId = item.id });
                Progress(user, SignTask);
            }
            link.Send((int)ProtocolEnum.S2C_Sign, sign);
        }

        /// <summary>A rewarded ad: kind 1 (main menu, PropertyCfg 20 a day) gives AdGold, kind 2 (parts,
        /// PropertyCfg 21 a day) the free object the client then asks for; past the limit only the counts.</summary>
        private void AdWatched(Link link, UserState user, byte[] body)
        {
            var counts = user.Profile.userStatistics;
            if (Read<C2SAdvertisementEnd>(body).type == 1)
            {
                if (counts.mainAdvertisementCount < Tables.Int("Property", 20, "value"))
                {
                    counts.mainAdvertisementCount++;
                    Grant(user, new List<PbItem> { new PbItem { id = 15001, count = AdGold } });
                }
            }
            else if (counts.partAdvertisementCount < Tables.Int("Property", 21, "value"))
                counts.partAdvertisementCount++;
            link.Send((int)ProtocolEnum.S2C_ADVERTISEMENT_COUNT, new S2CAdvertisementCount { count = counts.mainAdvertisementCount, partCount = counts.partAdvertisementCount });
        }

        private void GiftCode(Link link, UserState user, byte[] body)
        {
            string code = Read<C2SVoucher>(body).id;
            var reply = new S2CVoucher { descId = CodeInvalid };
            string items;
            if (GiftCodes.TryGetValue(code, out items))
                reply.descId = user.UsedCodes.Add(code) ? CodeRedeemed : CodeUsed;
            if (reply.descId == CodeRedeemed)
            {
                reply.result = true;
                reply.items.AddRange(Tables.Items(items));
                Grant(user, reply.items);
            }
            link.Send((int)ProtocolEnum.S2C_Voucher, reply);
        }

        private static PBLeaderboardInfo RankEntry(UserState user, int score, int rank)
        {
            var p = user.Profile;
            return new PBLeaderboardInfo { characterId = p.userCharacter.usingCharacterId, userId = user.Key, nickName = p.nickname, nameColor = p.userExtra.nameColorId, score = score, rank = rank };
        }

        private static int Wins(UserState user)
        {
            return user.Profile.userLeaderboard.victoryTimes;
        }

        private static int Kills(UserState user)
        {
            return user.Profile.userLeaderboard.killNum;
        }

        private static DateTime NextMonday()
        {
            return DateTime.Today.AddDays(((int)DayOfWeek.Monday - (int)DateTime.Today.DayOfWeek + 6) % 7 + 1);
        }

        /// <summary>The week ends on Monday 00:00.</summary>
        private void RollWeek()
        {
            if (rankWeekEnd == NextMonday())
                return;
            if (rankWeekEnd != default(DateTime))
                EndWeek();
            rankWeekEnd = NextMonday();
        }

        /// <summary>The week ends (on Monday, or at once on the line "week end"): each user's ranks of the
        /// week are kept for its reward (state 1 when in the first 100 with a score, read at login), and
        /// the scores start again.</summary>
        public void EndWeek()
        {
            var byWins = Users.Values.OrderByDescending(Wins).ToList();
            var byKills = Users.Values.OrderByDescending(Kills).ToList();
            foreach (var user in Users.Values)
            {
                var board = user.Profile.userLeaderboard;
                user.LastVictoryRank = byWins.IndexOf(user) + 1;
                user.LastKillRank = byKills.IndexOf(user) + 1;
                board.victoryState = Wins(user) > 0 && user.LastVictoryRank <= 100 ? 1 : 0;
                board.killState = Kills(user) > 0 && user.LastKillRank <= 100 ? 1 : 0;
                board.victoryTimes = 0;
                board.killNum = 0;
            }
        }

        /// <summary>Every user ranked by wins and by kills (first 100), the user's own entries, the ranks of
        /// last week and the seconds to the weekly reset.</summary>
        private void RankLists(Link link, UserState user, byte[] body)
        {
            var reply = new S2CLeaderboard { lastVictoryRank = user.LastVictoryRank, lastKillRank = user.LastKillRank };
            var byWins = Users.Values.OrderByDescending(Wins).ToList();
            var byKills = Users.Values.OrderByDescending(Kills).ToList();
            for (int i = 0; i < byWins.Count && i < 100; i++)
            {
                reply.victoryLeaderboradInfos.Add(RankEntry(byWins[i], Wins(byWins[i]), i + 1));
                reply.killLeaderboradInfos.Add(RankEntry(byKills[i], Kills(byKills[i]), i + 1));
            }
            reply.userVictoryLeaderborad = RankEntry(user, Wins(user), byWins.IndexOf(user) + 1);
            reply.userkillLeaderborad = RankEntry(user, Kills(user), byKills.IndexOf(user) + 1);
            reply.second = (int)(NextMonday() - DateTime.Now).TotalSeconds;
            link.Send((int)ProtocolEnum.S2C_RANKING, reply);
        }

        /// <summary>Last week's reward of a list (1 wins, 2 kills), once: the RankCfg row whose Rank ("1",
        /// "4-10") holds the user's rank, Rank1Reward or Rank2Reward. The client reads it under 1049 and
        /// waits for 1050.</summary>
        private void RankReward(Link link, UserState user, byte[] body)
        {
            int type = Read<C2SReceiveLeaderboardReward>(body).type;
            var board = user.Profile.userLeaderboard;
            var reply = new S2CReceiveLeaderboardReward();
            int rank = type == 1 ? user.LastVictoryRank : user.LastKillRank;
            if ((type == 1 ? board.victoryState : board.killState) == 1)
            {
                foreach (var row in Tables.Column("Rank", "Rank"))
                {
                    string[] range = row.Value.Split('-');
                    if (rank >= int.Parse(range[0]) && rank <= int.Parse(range[range.Length - 1]))
                        reply.items.AddRange(Tables.Items(Tables.Text("Rank", row.Key, type == 1 ? "Rank1Reward" : "Rank2Reward")));
                }
                if (type == 1)
                    board.victoryState = 2;
                else
                    board.killState = 2;
                reply.result = true;
                Grant(user, reply.items);
            }
            link.Send((int)ProtocolEnum.S2C_LEADERBOARD_CHANGE, board);
            link.Send((int)ProtocolEnum.C2S_RECEIVE_LEADERBOARD_REWARD, reply);
            link.Send((int)ProtocolEnum.S2C_SEND_ITEM, reply);
        }

        /// <summary>Counts a lobby deed for the daily tasks of its ActivityTaskCfg type; a task reaching its
        /// Limit is done and adds its Add to the activeness (pushed as 1070).</summary>
        private void Progress(UserState user, int type)
        {
            var active = user.Profile.userActive;
            foreach (var row in Tables.Column("ActivityTask", "Type"))
            {
                var task = active.activeTasks[row.Key - 1];
                if (row.Value != type.ToString() || task.state != 0)
                    continue;
                if (++task.progress >= Tables.Int("ActivityTask", row.Key, "Limit"))
                {
                    task.state = 1;
                    active.active += Tables.Int("ActivityTask", row.Key, "Add");
                }
            }
            if (user.Lobby != null)
                user.Lobby.Send((int)ProtocolEnum.S2C_ACTIVE_CHANGE, active);
        }

        /// <summary>What a round's end counts for its humans besides gold: a round played and, while the
        /// Christmas activity runs, RoundSocks; for a winner the week's win, a hiders' win and RoundBox in its
        /// first free chest slot (1085 on the gameplay link). The client closes its lobby link in a room: the
        /// rest, the chests' list (1079) too, reaches it with its login after the room.</summary>
        private void RoundDone(Round round, bool seekWin)
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            foreach (var p in round.Players.Where(p => p.User != null))
            {
                var user = p.User;
                Progress(user, PlayTask);
                if (string.CompareOrdinal(today, user.Christmas.startDate) >= 0 && string.CompareOrdinal(today, user.Christmas.endDate) <= 0)
                    user.Christmas.activityValue += RoundSocks;
                if (!p.Is(seekWin ? Seeker : Hider))
                    continue;
                user.Profile.userLeaderboard.victoryTimes++;
                if (!seekWin)
                    Progress(user, HiderWinTask);
                int slot = user.Boxes.boxIds.IndexOf(0);
                if (slot < 0)
                    continue;
                user.Boxes.boxIds[slot] = RoundBox;
                if (p.Link != null)
                    p.Link.Send((int)ProtocolEnum.S2C_GameBox_Show, new S2CUserBoxShow { boxId = RoundBox });
            }
        }

        /// <summary>A human seeker's catch counts into the week's kills and the catching task.</summary>
        private void Caught(Player seeker)
        {
            if (seeker.User == null)
                return;
            seeker.User.Profile.userLeaderboard.killNum++;
            Progress(seeker.User, CatchTask);
        }

        /// <summary>An activeness chest once its ActiveBoxCfg Point is reached, once a day. A refused one gets
        /// no answer (the client reads the first item of every 1072).</summary>
        private void OpenActiveBox(Link link, UserState user, byte[] body)
        {
            int id = Read<C2SOpenActiveBox>(body).boxId;
            var active = user.Profile.userActive;
            if (!Tables.Column("ActiveBox", "Point").ContainsKey(id) || active.boxList.Contains(id)
                || active.active < Tables.Int("ActiveBox", id, "Point"))
            {
                Console.WriteLine("GameServer: activeness chest " + id + " refused to " + user.Key);
                return;
            }
            active.boxList.Add(id);
            var reply = new S2COpenActiveBox();
            reply.boxId.AddRange(active.boxList);
            reply.items.AddRange(Tables.Items(Tables.Text("ActiveBox", id, "Reward")));
            Grant(user, reply.items);
            link.Send((int)ProtocolEnum.S2C_OPEN_ACTIVE_BOX, reply);
        }

        /// <summary>The promotion's reward: a state of 1 (claimable) becomes 2 (taken). No table names
        /// its items, so only the state changes.</summary>
        private void PromotionReward(Link link, UserState user, byte[] body)
        {
            var activity = user.Profile.userActivity;
            if (activity.state == 1)
                activity.state = 2;
            if (activity.state2 == 1)
                activity.state2 = 2;
            link.Send((int)ProtocolEnum.S2C_ACTIVITY_CHANGE, activity);
        }

        /// <summary>Christmas exchange index (ChristmasExchangeCfg id) once the socks reach its Point, once;
        /// the reply is the activity list.</summary>
        private void ChristmasExchange(Link link, UserState user, byte[] body)
        {
            var request = Read<C2SRewardActivity>(body);
            var christmas = user.Christmas;
            if (request.activityId == christmas.id && !christmas.rewardIds.Contains(request.index)
                && Tables.Column("ChristmasExchange", "Point").ContainsKey(request.index)
                && christmas.activityValue >= Tables.Int("ChristmasExchange", request.index, "Point"))
            {
                christmas.rewardIds.Add(request.index);
                Grant(user, Tables.Items(Tables.Text("ChristmasExchange", request.index, "Reward")));
            }
            var list = new S2CActivityList();
            list.activityList.Add(christmas);
            link.Send((int)ProtocolEnum.S2C_ActivityList, list);
        }
    }
}
