using System.Threading;
using Assets.Scripts.GameEntities;
using UnityEngine;
using Xunit;

namespace Assets.Tests
{
    public class GameWorldTests
    {
        [Fact]
        public void ServerMessagesReachTheBlocksOnTheMainThreadOnlyWhenResumed()
        {
            var world = Game.SignIn();
            var mainThread = Thread.CurrentThread.ManagedThreadId;
            var raisedOn = 0;
            world.Player.OnStormPlayerInfo += (s, e) => raisedOn = Thread.CurrentThread.ManagedThreadId;

            StormApiWrapper.PauseApiEvents();
            EngineLoop.RunFrames(5);
            Assert.Equal(0, raisedOn);

            StormApiWrapper.ResumeApiEvents();
            Assert.True(Game.Frames(() => raisedOn != 0));
            Assert.Equal(mainThread, raisedOn);
            Assert.Equal("player-" + SystemInfo.deviceUniqueIdentifier, world.LoggedPlayerId);
        }
    }
}
