using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;

using ImmGate.Base.Events;

using StormApi;
using StormApi.EventProcessing;

using StormServer;

using StormTypes.Messages;
using StormTypes.Messages.FromClient;
using StormTypes.Messages.FromServer.Player;

using Xunit;

namespace StormApi.Tests
{
    /// <summary>
    /// A stand-in server on a free loopback port and a StormWorld that sends its token on connect.
    /// </summary>
    internal sealed class Loopback : IDisposable
    {
        public readonly GameServer Server;
        public readonly StormWorld World = new StormWorld();
        public readonly ConcurrentQueue<ProtocolMessageBase> Received = new ConcurrentQueue<ProtocolMessageBase>();
        public readonly TokenData Token;

        private readonly bool ownsServer;

        /// <summary>
        /// Without a server of its own it starts one, and stops it on Dispose.
        /// </summary>
        public Loopback(string deviceId = "device-1", string apiVersion = TokenData.LatestKnownApiVersion, GameServer server = null)
        {
            ownsServer = server == null;
            Server = server ?? new GameServer(GameServer.DefaultHost, 0).Start();
            Token = new TokenData { UniqueDeviceId = deviceId, ApiVersion = apiVersion };
            World.MessageReceived += (s, m) => Received.Enqueue(m);
            World.OnConnected += s => World.NotifyTokenData(Token);
        }

        public void Connect()
        {
            World.ConnectAsync(GameServer.DefaultHost, Server.Port);
        }

        public int Count<T>()
        {
            return Received.OfType<T>().Count();
        }

        public static bool Until(Func<bool> condition, int milliseconds = 10000)
        {
            var end = Environment.TickCount + milliseconds;
            while (!condition())
            {
                if (Environment.TickCount > end)
                {
                    return false;
                }
                Thread.Sleep(20);
            }
            return true;
        }

        public void Dispose()
        {
            World.Disconnect();
            if (ownsServer)
            {
                Server.Stop();
            }
        }
    }

    /// <summary>
    /// The blocks the tests call, built on a loopback world as GameWorld builds them, signed in as a new player:
    /// the name request, the last of the initial state, has reached the blocks. Like the game's
    /// StormApiWrapper, it hands the world's messages to the blocks one at a time and never while
    /// a call to a block made through Await runs.
    /// </summary>
    internal sealed class Game : IDisposable, IPmbMessageEmitter
    {
        private readonly object gate = new object();
        public readonly Loopback Loop;
        public readonly PlayerApiBlock Player;
        public readonly QuestsApiBlock Quests;
        public readonly DebugApiBlock Debug;
        public readonly BattleApiBlock Battle;

        public Game(string deviceId = "device-1", GameServer server = null)
        {
            Loop = new Loopback(deviceId, TokenData.LatestKnownApiVersion, server);
            var world = Loop.World;
            world.MessageReceived += (s, m) =>
                                     {
                                         lock (gate)
                                         {
                                             MessageReceived?.Invoke(s, m);
                                         }
                                     };
            Player = new PlayerApiBlock(this, world.Client);
            Quests = new QuestsApiBlock(this, world.Client);
            Debug = new DebugApiBlock(this, world.Client);
            Battle = new BattleApiBlock(this, world.Client);
            Await<PlayerNameRequiredMessage>(h => Player.OnChangeNameRequired += h, Loop.Connect);
        }

        public event ImmGateEventHandler<ProtocolMessageBase> MessageReceived;

        /// <summary>
        /// The server's session of this game's player.
        /// </summary>
        public ServerSession Session
        {
            get { return Loop.Server.Sessions.Single(s => s.Player != null && s.Player.Id == Loop.World.LoggedPlayerId); }
        }

        /// <summary>
        /// Hooks a handler with subscribe, runs act, and returns the first event argument, waiting
        /// for it at most ten seconds.
        /// </summary>
        public T Await<T>(Action<ImmGateEventHandler<T>> subscribe, Action act)
        {
            var got = new ConcurrentQueue<T>();
            subscribe((s, e) => got.Enqueue(e));
            lock (gate)
            {
                act();
            }
            var result = default(T);
            Assert.True(Loopback.Until(() => got.TryPeek(out result)), "no " + typeof(T).Name);
            return result;
        }

        public void Dispose()
        {
            Loop.Dispose();
        }
    }
}
