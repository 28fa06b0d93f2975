// Stand-in for the game's login/lobby server: login and the lobby requests, answered from the user's state.
using System;
using System.Collections.Generic;
using com.dorsavik.protobuf;
using DorsaVik;

namespace GameServerStandIn
{
    /// <summary>One user as the lobby keeps it: the login profile, changed by each request.</summary>
    public class UserState
    {
        public string UserId;
        public S2CLogin Profile;
        public Link Lobby;
    }

    public partial class Server
    {
        public const int StartGold = 1000;
        public const int StartDiamond = 100;

        private void RegisterLobby(Dictionary<int, Action<Link, byte[]>> on)
        {
            on[(int)ProtocolEnum.C2S_Login] = Login;
        }

        private UserState FindOrCreate(string userId)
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
                userLevel = new PbUserLevel { levelId = 1002001 },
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
                userActivity = new PBUserActivity(),
            };
            user = new UserState { UserId = userId, Profile = profile };
            Users[userId] = user;
            return user;
        }

        private void Login(Link link, byte[] body)
        {
            var request = Read<C2SLogin>(body);
            var user = FindOrCreate(request.userId);
            user.Lobby = link;
            link.User = user;
            user.Profile.matchurl = "127.0.0.1:" + MatchPort;
            link.Send((int)ProtocolEnum.S2C_Login, user.Profile);
            user.Profile.isNewUser = false;
            var notice = new S2CNoticeMsg();
            notice.noticeList.Add(new S2CNoticeMsg.PBNotice { title = "notice", content = "notice" });
            notice.englishNoticeList.Add(new S2CNoticeMsg.PBNotice { title = "notice", content = "notice" });
            link.Send((int)ProtocolEnum.S2C_NOTICE, notice);
        }
    }
}
