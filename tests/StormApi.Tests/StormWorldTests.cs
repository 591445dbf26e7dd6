/*
 * Tests of StormWorld's connection life cycle against a loopback server. They cover sign-in with
 * the initial state reaching blocks subscribed before connecting, refused sign-ins, a manual
 * disconnect, reconnection after the server drops the link, pings, and the offline dummy client.
 * Most tests poll the Loopback's received queue or the server's counters with Loopback.Until. Some
 * then sleep to check that no further connection was made.
 */
using System;
using System.Linq;
using System.Threading;

using StormApi.EventProcessing;

using StormTypes.BasicTypes.Training;
using StormTypes.Messages.FromClient;
using StormTypes.Messages.FromServer.Basic;
using StormTypes.Messages.FromServer.Tutorial;

using Xunit;

namespace StormApi.Tests
{
    public class StormWorldTests
    {
        [Fact]
        public void ConnectSignsInAndTheBlocksTakeTheInitialState()
        {
            using (var loop = new Loopback())
            {
                // The blocks subscribe before Connect, so none of the sign-in or initial state
                // messages pass them by.
                var player = new PlayerApiBlock(loop.World, loop.World.Client);
                var tutorial = new TutorialApiBlock(loop.World, loop.World.Client);
                var resources = new ResourcesApiBlock(loop.World, loop.World.Client);
                // The time taken until the training timer arrives bounds the measured round-trip
                // time below.
                var started = Environment.TickCount;
                loop.Connect();

                Assert.True(Loopback.Until(() => loop.Count<TrainingTimer>() == 1));
                var elapsed = Environment.TickCount - started;
                Assert.True(loop.World.IsOnline);
                Assert.Equal("player-device-1", loop.World.LoggedPlayerId);
                Assert.InRange(loop.World.RoundTripTime, 0, elapsed);
                // Ping is half the round-trip time, rounded to even at midpoints: 7 ms gives 3.5
                // and so 4, while 5 ms gives 2.5 and so 2.
                Assert.Equal((int)Math.Round(loop.World.RoundTripTime / 2f), loop.World.Ping);
                Assert.Empty(player.PlayerInfo.PlayerName);
                Assert.All(player.PlayerInfo.PickedUnits, u => Assert.NotEmpty(u.AvailableSkills));
                Assert.Equal(2, player.PlayerInfo.PickedUnits.Count);
                Assert.Equal(TutorialState.BearBattleReady, tutorial.CurrentState);
                Assert.Equal(1000, resources.Info.Coins);
            }
        }

        /// <summary>
        /// An empty device id is refused as AuthFailed, and an old API version as UpdateRequired.
        /// </summary>
        [Theory]
        [InlineData("", TokenData.LatestKnownApiVersion, BasicMessageType.AuthFailed)]
        [InlineData("device-1", "0.0.1", BasicMessageType.UpdateRequired)]
        public void RefusedSignInEndsTheSession(string deviceId, string apiVersion, BasicMessageType refusal)
        {
            using (var loop = new Loopback(deviceId, apiVersion))
            {
                loop.Connect();

                Assert.True(Loopback.Until(() => loop.Received.OfType<BasicMessage>().Any(m => m.MessageType == refusal)));
                Assert.True(Loopback.Until(() => !loop.World.IsOnline));
                // The sleep gives the client time to retry; a single accepted connection
                // afterwards shows that a refused sign-in is not retried.
                Thread.Sleep(1500);
                Assert.Equal(1, loop.Server.ConnectionsAccepted);
                Assert.Equal(0, loop.Count<AuthSuccessMessage>());
            }
        }

        [Fact]
        public void DisconnectGoesOfflineForGood()
        {
            using (var loop = new Loopback())
            {
                loop.Connect();
                Assert.True(Loopback.Until(() => loop.Count<AuthSuccessMessage>() == 1));

                // Going offline happens at once inside Disconnect; the sleep and count below show
                // the world does not connect again.
                loop.World.Disconnect();

                Assert.False(loop.World.IsOnline);
                Assert.Null(loop.World.LoggedPlayerId);
                Thread.Sleep(1500);
                Assert.Equal(1, loop.Server.ConnectionsAccepted);
            }
        }

        [Fact]
        public void ClientReconnectsWhenTheServerDropsIt()
        {
            using (var loop = new Loopback())
            {
                loop.Connect();
                Assert.True(Loopback.Until(() => loop.Count<AuthSuccessMessage>() == 1));

                // Unlike Disconnect, a drop from the server makes the client sign in again, seen
                // as a second AuthSuccess and a second accepted connection.
                loop.Server.DropConnections();

                Assert.True(Loopback.Until(() => loop.Count<AuthSuccessMessage>() == 2));
                Assert.Equal(2, loop.Server.ConnectionsAccepted);
                Assert.True(loop.World.IsOnline);
            }
        }

        [Fact]
        public void PingReachesTheServer()
        {
            using (var loop = new Loopback())
            {
                loop.Connect();
                Assert.True(Loopback.Until(() => loop.Count<AuthSuccessMessage>() == 1));
                var ping = PingRequest.Default();

                loop.World.NotifyPing(ping);

                // Matched by Id, so only this particular ping counts.
                Assert.True(Loopback.Until(() => loop.Server.Received.OfType<PingRequest>().Any(p => p.Id == ping.Id)));
            }
        }

        [Fact]
        public void OfflineClientFeedsTheWorld()
        {
            var world = new StormWorld();
            var received = new System.Collections.Concurrent.ConcurrentQueue<BasicMessage>();
            world.MessageReceived += (s, m) =>
                                     {
                                         var basic = m as BasicMessage;
                                         if (basic != null)
                                         {
                                             received.Enqueue(basic);
                                         }
                                     };

            // No server is involved here: the dummy client handed to SetupNewClient alone produces
            // the AuthSuccess and the online state.
            world.SetupNewClient(new StormDummyClient());

            Assert.True(Loopback.Until(() => received.Any(m => m.MessageType == BasicMessageType.AuthSuccess), 5000));
            Assert.True(world.IsOnline);
            world.Disconnect();
        }
    }
}
