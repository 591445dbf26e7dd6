// Stands in for the game server: accepts clients, keeps players in memory, routes requests.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using StormTypes.Messages;

namespace StormServer
{
    /// <summary>
    /// Listens on host:port (port 0 takes a free one; Port tells which after Start). Each accepted
    /// connection is a ServerSession; every message it receives is recorded in Received, then
    /// handed to the handler registered for its exact type (On), if any.
    /// </summary>
    public sealed class GameServer
    {
        public const string DefaultHost = "127.0.0.1";
        public const int DefaultPort = 31809;

        private readonly Dictionary<Type, Action<ServerSession, ProtocolMessageBase>> handlers = new Dictionary<Type, Action<ServerSession, ProtocolMessageBase>>();
        private readonly ConcurrentQueue<ProtocolMessageBase> received = new ConcurrentQueue<ProtocolMessageBase>();
        private readonly List<ServerSession> sessions = new List<ServerSession>();
        private readonly TcpListener listener;
        private volatile bool running;
        private int connectionsAccepted;

        /// <summary>
        /// Players by device id.
        /// </summary>
        public readonly ConcurrentDictionary<string, PlayerState> Players = new ConcurrentDictionary<string, PlayerState>();

        public GameServer(string host = DefaultHost, int port = DefaultPort)
        {
            IPAddress address;
            if (!IPAddress.TryParse(host, out address))
            {
                address = Dns.GetHostAddresses(host)[0];
            }
            listener = new TcpListener(address, port);
            LoginHandlers.Register(this);
            PlayerHandlers.Register(this);
            WorldMapHandlers.Register(this);
            ShopHandlers.Register(this);
            ProgressHandlers.Register(this);
            BattleHandlers.Register(this);
        }

        /// <summary>
        /// While set, every sign-in is answered that the server is on maintenance.
        /// </summary>
        public bool OnMaintenance { get; set; }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public int ConnectionsAccepted
        {
            get { return connectionsAccepted; }
        }

        /// <summary>
        /// Every message received so far, oldest first.
        /// </summary>
        public ProtocolMessageBase[] Received
        {
            get { return received.ToArray(); }
        }

        public ServerSession[] Sessions
        {
            get
            {
                lock (sessions)
                {
                    return sessions.ToArray();
                }
            }
        }

        /// <summary>
        /// Sets the handler for messages of exactly type T, replacing any earlier one.
        /// </summary>
        public void On<T>(Action<ServerSession, T> handler) where T : ProtocolMessageBase
        {
            lock (handlers)
            {
                handlers[typeof(T)] = (session, message) => handler(session, (T)message);
            }
        }

        public GameServer Start()
        {
            listener.Start();
            running = true;
            new Thread(AcceptLoop) { IsBackground = true, Name = "StormServer accept" }.Start();
            return this;
        }

        public void Stop()
        {
            running = false;
            listener.Stop();
            DropConnections();
        }

        /// <summary>
        /// Closes every open connection from the server's side; the server keeps listening.
        /// </summary>
        public void DropConnections()
        {
            foreach (var session in Sessions)
            {
                session.Close();
            }
        }

        internal void Dispatch(ServerSession session, ProtocolMessageBase message)
        {
            received.Enqueue(message);
            Action<ServerSession, ProtocolMessageBase> handler;
            lock (handlers)
            {
                handlers.TryGetValue(message.GetType(), out handler);
            }
            if (handler == null)
            {
                return;
            }
            try
            {
                handler(session, message);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("StormServer: {0} failed: {1}", message.JTypeName, ex);
            }
        }

        internal void Remove(ServerSession session)
        {
            lock (sessions)
            {
                sessions.Remove(session);
            }
        }

        private void AcceptLoop()
        {
            while (running)
            {
                Socket socket;
                try
                {
                    socket = listener.AcceptSocket();
                }
                catch (Exception)
                {
                    // Stop closed the listener.
                    return;
                }
                var session = new ServerSession(socket, this);
                lock (sessions)
                {
                    sessions.Add(session);
                }
                Interlocked.Increment(ref connectionsAccepted);
                session.Start();
            }
        }
    }
}
