// Stand-in for the game's lobby server: the custom rooms it keeps (created and joined by code on the
// lobby socket, played on the gameplay port); the matchmaking and gameplay sides extend them.
using System.Collections.Generic;

namespace GameServerStandIn
{
    /// <summary>One room: its id (what the client sends back when entering it), the code players type,
    /// the maps, whether AI players fill it and to how many players and seekers, the mode, and the users in it.</summary>
    public class Room
    {
        public string Id;
        public string Code;
        public bool IsAI;
        public int Size = Server.RoomSize, Seekers = Server.SeekerSlots;
        public GameMode Mode = GameMode.Normal;
        public readonly List<int> Maps = new List<int>();
        public readonly List<UserState> Members = new List<UserState>();
    }

    public partial class Server
    {
        /// <summary>The rooms by id.</summary>
        public readonly Dictionary<string, Room> Rooms = new Dictionary<string, Room>();
        private int roomNumber;

        /// <summary>The gameplay address as the client reads it ("ip:port").</summary>
        public string GameAddress
        {
            get { return "127.0.0.1:" + GamePort; }
        }

        public Room RoomByCode(string code)
        {
            foreach (var room in Rooms.Values)
                if (room.Code == code)
                    return room;
            return null;
        }

        public Room CreateRoom(string code, bool isAI)
        {
            var room = new Room { Id = "room" + (++roomNumber), Code = code, IsAI = isAI };
            Rooms[room.Id] = room;
            return room;
        }
    }
}
