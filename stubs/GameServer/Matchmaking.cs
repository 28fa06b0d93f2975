// Stand-in for the game's matchmaking server: the requests of the matchmaking socket (5xxx). A quick match
// puts the user in an open room of the mode (AI players fill it) and, after MatchSeconds, names the room
// and the gameplay address.
using System;
using System.Collections.Generic;
using System.Linq;
using com.dorsavik.protobuf;
using DorsaVik;

namespace GameServerStandIn
{
    public partial class Server
    {
        /// <summary>Humans a quick-match room takes.</summary>
        public const int QuickRoomHumans = 3;

        private class Pending
        {
            public Link Link;
            public Room Room;
            public DateTime At;
        }

        private readonly List<Pending> pending = new List<Pending>();

        private void RegisterMatch(Dictionary<int, Action<Link, byte[]>> on)
        {
            on[(int)ProtocolEnum.C2S_START_MATCHING] = StartMatching;
            on[(int)ProtocolEnum.C2S_CANCEL_MATCH] = CancelMatch;
        }

        /// <summary>5000 (matchId "8" classic, "9" frozen): 5005 on the lobby shows the waiting, then 5002.</summary>
        private void StartMatching(Link link, byte[] body)
        {
            var request = Read<C2SStartMatching>(body);
            var user = UserByKey(request.userId);
            if (user == null)
                return;
            link.User = user;
            var mode = request.matchId == ((int)GameMode.Freezing).ToString() ? GameMode.Freezing : GameMode.Normal;
            var room = Rooms.Values.FirstOrDefault(r => r.Code == null && r.Mode == mode && r.Members.Count < QuickRoomHumans
                && (!rounds.ContainsKey(r.Id) || rounds[r.Id].Phase <= Phase.Waiting));
            if (room == null)
            {
                room = CreateRoom(null, true);
                room.Mode = mode;
            }
            Enter(room, user);
            if (user.Lobby != null)
                user.Lobby.Send((int)ProtocolEnum.S2C_ADD_MATCH_RESULT, new S2CAddMatchingResult { result = true });
            pending.Add(new Pending { Link = link, Room = room, At = DateTime.Now.AddSeconds(MatchSeconds) });
        }

        private void TickMatches()
        {
            foreach (var match in pending.Where(p => DateTime.Now >= p.At).ToList())
            {
                pending.Remove(match);
                match.Link.Send((int)ProtocolEnum.S2C_MACTING_SUC, new S2CCreatOrJoinRoom { fightServer = GameAddress, roomId = match.Room.Id });
            }
        }

        /// <summary>5003: leaves the queue and its room -> 5004.</summary>
        private void CancelMatch(Link link, byte[] body)
        {
            foreach (var match in pending.Where(p => p.Link == link).ToList())
            {
                pending.Remove(match);
                match.Room.Members.Remove(link.User);
                if (match.Room.Members.Count == 0 && !rounds.ContainsKey(match.Room.Id))
                    Rooms.Remove(match.Room.Id);
            }
            link.Send((int)ProtocolEnum.S2C_CANCEL_MATCH_RET, null);
        }
    }
}
