using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;

using StormApi;

using StormServer;

using StormTypes.Messages;
using StormTypes.Messages.FromClient;

namespace StormApi.Tests
{
    /// <summary>
    /// A stand-in server on a free loopback port and a StormWorld that sends its token on connect.
    /// </summary>
    internal sealed class Loopback : IDisposable
    {
        public readonly GameServer Server = new GameServer(GameServer.DefaultHost, 0).Start();
        public readonly StormWorld World = new StormWorld();
        public readonly ConcurrentQueue<ProtocolMessageBase> Received = new ConcurrentQueue<ProtocolMessageBase>();
        public readonly TokenData Token;

        public Loopback(string deviceId = "device-1", string apiVersion = TokenData.LatestKnownApiVersion)
        {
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
            Server.Stop();
        }
    }
}
