/*
 * Runs the client's start-up from a console process. It stores the server host and port as player
 * settings, registers a builder for each scene name, loads the start scene, then steps frames
 * until the time limit passes or the world map becomes the active scene. After each frame it
 * prints the active scene name and the joined texts of active Text components whenever either has
 * changed. Once that text equals the expected status it invokes a Button's click. Each builder
 * first makes a fresh holder object tagged GameWorld that carries the API wrapper, then adds that
 * scene's own components.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes;
using Assets.Scripts.Scenes.LoadingScreen;
using Assets.Scripts.Shared.InfoLayer;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Client
{
    /// <summary>
    /// Does the engine's part of a start, as Unity would: builds the first scenes' objects with the
    /// game's own components, runs the frames, and prints the log and the texts the screen shows.
    /// Arguments: [host] [port] [seconds to run]; the server's address is the game's setting.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            PlayerPrefs.SetString(GameWorld.ServerHostSetting, args.Length > 0 ? args[0] : "127.0.0.1");
            PlayerPrefs.SetInt(GameWorld.ServerPortSetting, args.Length > 1 ? int.Parse(args[1]) : 31809);
            // Parsing with the invariant culture means "2.5" reads as two and a half seconds on
            // any machine locale; the default is 15.
            var seconds = args.Length > 2 ? double.Parse(args[2], CultureInfo.InvariantCulture) : 15;

            EngineLoop.FrameSleepMilliseconds = 30;
            EngineLoop.RegisterScene("Start", BuildStartScreen);
            EngineLoop.RegisterScene(AsyncLevelLoader.LoadingScreenSceneName, BuildLoadingScreen);
            EngineLoop.RegisterScene("WorldMap", () => NewGameWorldHolder());
            SceneManager.LoadScene("Start");

            var clock = Stopwatch.StartNew();
            var shown = string.Empty;
            var scene = string.Empty;
            while (clock.Elapsed.TotalSeconds < seconds && scene != "WorldMap")
            {
                EngineLoop.RunFrame();
                if (scene != SceneManager.GetActiveScene().name)
                {
                    scene = SceneManager.GetActiveScene().name;
                    Console.WriteLine("[scene] " + scene);
                }
                // All visible non-empty texts are joined with " | ". With none, the result is the
                // empty string, which matches the initial value of shown and so prints nothing.
                var texts = string.Join(" | ", Object.FindObjectsOfType<Text>()
                    .Where(t => t.isActiveAndEnabled && !string.IsNullOrEmpty(t.text)).Select(t => t.text));
                if (texts != shown)
                {
                    shown = texts;
                    Console.WriteLine("[screen] " + shown);
                }
                // The player taps Play once the start screen says the game is ready.
                var play = Object.FindObjectOfType<Button>();
                // The text must match exactly. If a second text is also visible, the joined string
                // contains " | " and no click happens.
                if (play != null && shown == "loading.in.progress")
                {
                    play.onClick.Invoke();
                }
            }
            // This runs whether the loop stopped on time or on reaching the world map.
            GameWorld.Instance.Disconnect();
            return 0;
        }

        private static GameObject NewGameWorldHolder()
        {
            var holder = new GameObject("GameWorld") { tag = "GameWorld" };
            holder.AddComponent<StormApiWrapper>();
            return holder;
        }

        private static void BuildStartScreen()
        {
            NewGameWorldHolder().AddComponent<PrefabListLoader>();
            var info = new GameObject("ConnectionInfo").AddComponent<ConnectionInfoBlock>();
            info.State = new GameObject("State").AddComponent<Text>();
            var play = new GameObject("Play").AddComponent<Button>();
            // A click loads the world map through the SceneProxyManager that is added to the
            // button's own object.
            play.onClick.AddPersistentListener(play.gameObject.AddComponent<SceneProxyManager>().LoadWorldMapScene);
        }

        private static void BuildLoadingScreen()
        {
            NewGameWorldHolder();
            var loader = new GameObject("Loader").AddComponent<AsyncLevelLoader>();
            loader.Progress = new GameObject("Progress").AddComponent<Slider>();
        }
    }
}
