// Stand-in for the game's servers (login/lobby, matchmaking, gameplay): listens on 127.0.0.1 and answers
// each request the client sends from the request and a small in-memory state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServerStandIn
{
    public partial class Server
    {
        public const int LobbyPort = 8776;
        public readonly object Sync = new object();
        public readonly Dictionary<string, UserState> Users = new Dictionary<string, UserState>();
        public int MatchPort { get; private set; }
        public int GamePort { get; private set; }

        private readonly List<TcpListener> listeners = new List<TcpListener>();
        private readonly List<Link> links = new List<Link>();
        private readonly Dictionary<int, Action<Link, byte[]>> lobby = new Dictionary<int, Action<Link, byte[]>>();
        private readonly Dictionary<int, Action<Link, byte[]>> match = new Dictionary<int, Action<Link, byte[]>>();
        private readonly Dictionary<int, Action<Link, byte[]>> game = new Dictionary<int, Action<Link, byte[]>>();

        public Server()
        {
            RegisterLobby(lobby);
            RegisterMatch(match);
            RegisterGame(game);
        }

        public void Start()
        {
            Listen(LobbyPort, lobby);
            MatchPort = Listen(0, match);
            GamePort = Listen(0, game);
            StartTicker();
        }

        private int Listen(int port, Dictionary<int, Action<Link, byte[]>> handlers)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            listeners.Add(listener);
            new Thread(() => Accept(listener, handlers)) { IsBackground = true, Name = "GameServer accept" }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        private void Accept(TcpListener listener, Dictionary<int, Action<Link, byte[]>> handlers)
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                var link = new Link(this, client);
                lock (Sync) links.Add(link);
                link.Closed += OnClosed;
                link.Start((l, id, body) => Handle(handlers, l, id, body));
            }
        }

        private void Handle(Dictionary<int, Action<Link, byte[]>> handlers, Link link, int id, byte[] body)
        {
            Action<Link, byte[]> handler;
            if (!handlers.TryGetValue(id, out handler))
            {
                Console.WriteLine("GameServer: no handler for " + id);
                return;
            }
            try
            {
                lock (Sync) handler(link, body);
            }
            catch (Exception e)
            {
                Console.WriteLine("GameServer: " + id + " failed: " + e);
            }
        }

        private void OnClosed(Link link)
        {
            lock (Sync) links.Remove(link);
        }

        public void Stop()
        {
            StopTicker();
            foreach (var listener in listeners)
                listener.Stop();
            listeners.Clear();
            Link[] open;
            lock (Sync) open = links.ToArray();
            foreach (var link in open)
                link.Close();
        }

        public static T Read<T>(byte[] body)
        {
            return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(body));
        }

        public static void Main(string[] args)
        {
            // "--fast": short phases for manual runs (see Fast()).
            if (Array.IndexOf(args, "--fast") >= 0)
                Fast();
            var server = new Server();
            // "--latest-version N": logins with an older version code get the upgrade info.
            int latest = Array.IndexOf(args, "--latest-version");
            if (latest >= 0 && latest + 1 < args.Length)
                server.LatestVersionCode = int.Parse(args[latest + 1]);
            server.Start();
            Console.WriteLine("GameServer: lobby on 127.0.0.1:" + LobbyPort + ", matchmaking on " + server.MatchPort + ", gameplay on " + server.GamePort);
            // Lines on stdin: "pings off" / "pings on" (the gameplay link looks lost while off), "week end"
            // (the rank lists' week ends now).
            string line;
            while ((line = Console.In.ReadLine()) != null)
                if (line == "pings off" || line == "pings on")
                    server.AnswerPings = line == "pings on";
                else if (line == "week end")
                    lock (server.Sync)
                        server.EndWeek();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
