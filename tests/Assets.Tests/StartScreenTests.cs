/*
 * Checks the start screen's connection state line: after signing in it reaches the loading text,
 * and when the saved server port has nothing listening it reads offline. StartScreen builds the
 * prefab loader and the connection block and returns the Text the tests poll.
 */
using System.Net;
using System.Net.Sockets;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Shared.InfoLayer;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormTypes.BasicTypes.Strings;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Assets.Tests
{
    public class StartScreenTests
    {
        /// <summary>
        /// The start screen's objects: the prefab loader and the connection state line.
        /// </summary>
        private static Text StartScreen()
        {
            new GameObject("Loader").AddComponent<PrefabListLoader>();
            var info = new GameObject("ConnectionInfo").AddComponent<ConnectionInfoBlock>();
            // The assignment both wires State and yields the Text that is returned.
            return info.State = new GameObject("State").AddComponent<Text>();
        }

        [Fact]
        public void SignInReachesOnline()
        {
            Game.SignIn();
            var state = StartScreen();

            Assert.True(Game.Frames(() => state.text == Translations.LoadingInProgress));
            Assert.False(GameWorld.Instance.Player.IsEmpty());
        }

        [Fact]
        public void ServerDownShowsOffline()
        {
            Game.SignIn();
            // Port 0 lets the system pick a free port; stopping the listener leaves nothing behind
            // that port, and the saved setting points the client at it.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            PlayerPrefs.SetInt(GameWorld.ServerPortSetting, ((IPEndPoint)closed.LocalEndpoint).Port);
            closed.Stop();
            // Reconnecting with the saved port fails, so the state line must turn to the offline
            // text.
            GameWorld.Instance.Reconnect();
            var state = StartScreen();

            Assert.True(Game.Frames(() => state.text == Translations.GameIsOffline));
        }
    }
}
