/*
 * Tests the world map scene with hand-built objects, driving it by taps, messages from the server
 * session and engine frames. FilledPrefab fills a component's serialized fields by reflection so
 * each window or marker prefab can be registered without an asset, and Map builds the camera, city
 * pivots with point slots and WorldMapScene on top of a signed-in world. Markers are found by the
 * name of the slot they sit in, and animators by field name, so the asserts read state the scene
 * code sets. Tests cover the markers, immediate research, reward windows, the promotion walk, town
 * information, ladder search and a battle started from the map.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.GroupCamp;
using Assets.Scripts.Scenes.LoadingScreen;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shared.Windows.WorldMap;
using Assets.Scripts.Scenes.WorldMap;
using Assets.Scripts.Scenes.WorldMap.Points;
using Assets.Scripts.Shared;
using Assets.Scripts.Shared.InfoLayer;
using Assets.ThirdParty.Zenlenia.Unity.Sprites;
using StormServer;
using StormTypes.BasicTypes.Map;
using StormTypes.BasicTypes.WorldMap;
using StormTypes.Entities.Characters;
using StormTypes.Messages.FromClient.Battle;
using StormTypes.Messages.FromClient.Ladder;
using StormTypes.Messages.FromClient.World;
using StormTypes.Messages.FromClient.WorldMap;
using StormTypes.Messages.FromServer.Player;
using StormTypes.Messages.FromServer.World;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Assets.Tests.Game;
using Object = UnityEngine.Object;

namespace Assets.Tests
{
    public class WorldMapTests
    {
        /// <summary>
        /// Instance fields of any visibility; DeclaredOnly is added below so each class in the
        /// hierarchy is visited once.
        /// </summary>
        private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// The prefab as its asset would hold it, registered under its name: the component, and for
        /// each of its serialized object fields a child holding what the field names (lists empty).
        /// </summary>
        private static Component FilledPrefab(Type componentType, string name)
        {
            var prefab = Prefab(name);
            var component = prefab.AddComponent(componentType);
            // Walks from the component's type up its base types and stops at the first one from
            // the assembly that defines MonoBehaviour, so only game classes' fields are filled.
            for (var type = componentType; type.Assembly != typeof(MonoBehaviour).Assembly; type = type.BaseType)
            {
                // Public fields and those marked SerializeField are the ones Unity serializes, so
                // these are what a prefab asset would fill.
                foreach (var f in type.GetFields(Fields | BindingFlags.DeclaredOnly).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
                {
                    if (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType))
                    {
                        var child = Child(prefab, f.Name);
                        // A GameObject field gets the child itself; a component field gets a new
                        // component of the field's type on a child named after the field, which
                        // lets Get find it later by that name.
                        f.SetValue(component, f.FieldType == typeof(GameObject) ? (object)child : child.AddComponent(f.FieldType));
                    }
                    else if (typeof(IList).IsAssignableFrom(f.FieldType) && !f.FieldType.IsArray)
                    {
                        // Lists other than arrays get an empty instance so code can add to them;
                        // arrays and other field types keep their defaults.
                        f.SetValue(component, Activator.CreateInstance(f.FieldType));
                    }
                }
            }
            return component;
        }

        private static T FilledPrefab<T>(string name) where T : Component
        {
            return (T)FilledPrefab(typeof(T), name);
        }

        private static void Canvases()
        {
            // Both canvases are found by tag and carry a Canvas so windows can be placed under
            // them.
            new GameObject("MainCanvas") { tag = "MainCanvas" }.AddComponent<Canvas>();
            new GameObject("OverlayCanvas") { tag = "OverlayCanvas" }.AddComponent<Canvas>();
        }

        /// <summary>
        /// The world map scene: the camera, the two first cities' pivots each with four point slots
        /// (ForestCamp at another z), and WorldMapScene with its marker prefabs; the player's map
        /// has the given points too.
        /// </summary>
        internal static WorldMapScene Map(params WorldPointDto[] points)
        {
            SignedIn();
            var snapshot = Session().Player.Map;
            // Extra points are added to the session's map and sent only when given; the wait
            // ensures the client's world map holds them before the scene starts.
            if (points.Any())
            {
                snapshot.WorldPoints.AddRange(points);
                Session().Send(snapshot);
                Assert.True(Game.Frames(() => GameWorld.Instance.WorldMap.Snapshot.WorldPoints.Count == snapshot.WorldPoints.Count));
            }
            Canvases();
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            var root = new GameObject("Locations");
            foreach (var city in new[] { WorldCity.IntroCamp, WorldCity.ForestCamp })
            {
                var pivot = new GameObject(city.ToString());
                pivot.transform.SetParent(root.transform, false);
                // IntroCamp and ForestCamp get different x, y and z; the tests compare positions
                // as Vector2, so the z difference never enters a check.
                pivot.transform.position = city == WorldCity.IntroCamp ? new Vector3(1, 2, 0) : new Vector3(4, 6, 5);
                for (var i = 1; i <= 4; i++)
                {
                    // Slots are named Point1 to Point4; Marker finds a point's marker by its
                    // slot's name.
                    new GameObject("Point" + i).transform.SetParent(pivot.transform, false);
                }
            }
            var go = new GameObject("WorldMap");
            // The object stays inactive while its fields are set, so WorldMapScene starts up only
            // once activated with the fields in place.
            go.SetActive(false);
            var map = go.AddComponent<WorldMapScene>();
            Set(map, "CurrentCityPrefab", FilledPrefab<CityPointLogic>("CurrentCity").gameObject);
            Set(map, "LocationPointPrefab", FilledPrefab<LocalPointLogic>("LocationPoint").gameObject);
            Set(map, "LocationRoot", root);
            go.SetActive(true);
            return map;
        }

        private static LocalPointLogic Marker(int index)
        {
            // Gives null when no marker sits in that slot, and throws if more than one does.
            return Object.FindObjectsOfType<LocalPointLogic>().SingleOrDefault(p => p.transform.parent.name == "Point" + index);
        }

        private static Animator AnimatorOf(object component)
        {
            // LadderSearchWindow keeps its animator in gameFoundAnimator; every other component
            // checked here keeps it in animator.
            return Get<Animator>(component, component is LadderSearchWindow ? "gameFoundAnimator" : "animator");
        }

        [Fact]
        public void MapShowsThePlayersPointsCentresTheCameraAndReportsTheScene()
        {
            var sent = Game.Server.Received.Length;
            GameSettings.CentrateOnCity = WorldCity.ForestCamp;
            // An open point of a city this scene has no pivot for gets no marker.
            Map(new WorldPointDto { City = WorldCity.WoodCuttersVillage, Index = 1, State = WorldPointState.ReadyForResearch });

            // Only one marker exists, in slot Point1, so it comes from the player's own points and
            // the added WoodCuttersVillage point is left out.
            Assert.Single(Object.FindObjectsOfType<LocalPointLogic>());
            Assert.True(AnimatorOf(Marker(1)).GetBool("ReadyForResearch"));
            Assert.Equal("IntroCamp", Object.FindObjectOfType<CityPointLogic>().transform.parent.name);
            // The camera is centred on ForestCamp's pivot at x 4, y 6, as CentrateOnCity asks.
            Assert.Equal(new Vector2(4, 6), (Vector2)Camera.main.transform.position);
            Assert.True(Game.Until(() => Sent<SceneChangedMessage>(sent).Any(m => m.Scene == "WorldMap")));
        }

        [Fact]
        public void TappedPointIsResearchedAtOnceForMushrooms()
        {
            Map();
            FilledPrefab<WorldPointDatabase>(PrefabName.WorldPointDatabase.ToString());
            // The confirmation window type is looked up by its full name in the assembly that
            // defines BasicWindow and used only through reflection.
            var confirmType = typeof(BasicWindow).Assembly.GetType("Assets.Scripts.Scenes.Shared.Windows.WorldMap.ResearchLocationConfirmWindow");
            FilledPrefab(confirmType, "ResearchLocationConfirmWindow");
            var sent = Game.Server.Received.Length;

            Marker(1).OnPointerClick(null);
            var window = (BasicWindow)Object.FindObjectOfType(confirmType);
            Assert.True(AnimatorOf(window).GetBool("ReadyForResearch"));
            // Passing true to ResearchPoint asks for immediate research, which the sent request's
            // TryImmediateResearch must then show.
            confirmType.GetMethod("ResearchPoint").Invoke(window, new object[] { true });

            Assert.True(Game.Frames(() => AnimatorOf(Marker(1)).GetBool("ResearchComplete")));
            Assert.True(Sent<ResearchWorldPointRequest>(sent).Single().TryImmediateResearch);
            Assert.Null(Object.FindObjectOfType(confirmType));
            Assert.Equal(99, GameWorld.Instance.Resources.Info.Mushrooms);
        }

        [Fact]
        public void ReadyPointGivesItsRewardWindowByWindow()
        {
            Map();
            new GameObject("Windows").AddComponent<ApiWindowManager>();
            var point = Session().Player.Map.WorldPoints[0];
            // Marking the first point complete and sending it as an event turns its marker to
            // ResearchComplete before the tap.
            point.SetAsResearchComplete();
            Session().Send(new WorldPointEventDto { Point = point });
            Assert.True(Game.Frames(() => AnimatorOf(Marker(1)).GetBool("ResearchComplete")));
            FilledPrefab<RewardWindow>("RewardBackground");
            var unit = FilledPrefab<GameUnit>(StormCharacter.AzgarBerserker.ToString());
            unit.gameObject.AddComponent<RowSpriteLayerFixup>();
            // Each step names a reward window, the Text field that shows its amount, and the text
            // expected; the windows must show in this order.
            var steps = new (BasicWindow Window, string Text, string Shows)[]
            {
                (FilledPrefab<RewardGoldWindow>("RewardGoldWindow"), "CoinAmount", "120"),
                (FilledPrefab<RewardMushroomsWindow>("RewardMushroomsWindow"), "MushroomsAmount", "1"),
                (FilledPrefab<RewardResourcesWindow>("RewardResourcesWindow"), "ResourceAmount", "1"),
                (FilledPrefab<RewardFragmentsWindow>("RewardFragmentWindow"), "FragmentQuantity", "1"),
                (FilledPrefab<SkillRewardWindow>("DropSkill"), "ExpDelta", "+20"),
            };

            Marker(1).OnPointerClick(null);

            Assert.True(Game.Frames(() => Object.FindObjectOfType<RewardWindow>() != null));
            foreach (var step in steps)
            {
                var window = (BasicWindow)Object.FindObjectOfType(step.Window.GetType());
                Assert.Equal(step.Shows, Get<Text>(window, step.Text).text);
                // The window's animator is put in Idle before the click, then a frame runs so the
                // next window can take its place.
                AnimatorOf(window).Play("Idle");
                window.OnPointerClick(null);
                EngineLoop.RunFrame();
            }
            Assert.Null(Object.FindObjectOfType<RewardWindow>());
            // Once the last reward window closes, the server events paused for them flow again.
            Assert.False(StormApiWrapper.ApiEventsPaused);
        }

        [Fact]
        public void PromotionWalksTheTownMarkerAndATapEntersTheCamp()
        {
            Map();
            var marker = Object.FindObjectOfType<CityPointLogic>();
            Session().Send(WorldPromotionEvent.FromCity(WorldCity.ForestCamp));
            // A promotion pauses server events while the town marker walks to the new city.
            Assert.True(Game.Frames(() => StormApiWrapper.ApiEventsPaused));

            // The walk must end within a bound of 400, and the marker then rests on ForestCamp's
            // pivot at x 4, y 6.
            Assert.True(EngineLoop.RunUntil(() => !StormApiWrapper.ApiEventsPaused, 400));
            Assert.Equal(new Vector2(4, 6), (Vector2)marker.transform.position);

            // A tap during the next walk leaves the map: the events the walk paused resume.
            Session().Send(WorldPromotionEvent.FromCity(WorldCity.IntroCamp));
            Assert.True(Game.Frames(() => StormApiWrapper.ApiEventsPaused));
            // Cleared so the assertion below sees the scene this tap asks for and not an earlier
            // one.
            AsyncLevelLoader.SceneToLoad = null;
            marker.OnPointerClick(null);
            EngineLoop.RunFrame();
            Assert.Equal("GroupCamp", AsyncLevelLoader.SceneToLoad);
            Assert.Equal(AsyncLevelLoader.LoadingScreenSceneName, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.False(StormApiWrapper.ApiEventsPaused);
        }

        [Fact]
        public void FlagOpensItsTownInformation()
        {
            // This test needs no signed-in world, only a reset engine with canvases.
            EngineLoop.Reset();
            Canvases();
            var prefab = FilledPrefab<WorldMapTownInoWindow>("WorldMapTownInoWindow");
            prefab.towns = new[] { WorldCity.IntroCamp, WorldCity.ForestCamp }.Select(c => new TownInfoSlots { City = c, TownSlot = new GameObject(c.ToString()) }).ToArray();
            // Each town slot is a hidden child of the window, so the flag's tap must make its own
            // city's slot the only one shown.
            Array.ForEach(prefab.towns, t => { t.TownSlot.transform.SetParent(prefab.transform, false); t.TownSlot.SetActive(false); });
            var flag = new GameObject("Flag").AddComponent<MapFlag>();
            flag.city = WorldCity.ForestCamp;

            flag.OnPointerClick(null);

            var window = Object.FindObjectOfType<WorldMapTownInoWindow>();
            // Slots follow the order IntroCamp, ForestCamp, so only the second, ForestCamp, is
            // active.
            Assert.Equal(new[] { false, true }, window.towns.Select(t => t.TownSlot.activeInHierarchy));
            window.onBackClosePanelClick();
            EngineLoop.RunFrame();
            Assert.Null(Object.FindObjectOfType<WorldMapTownInoWindow>());
        }

        private static void LadderScene()
        {
            Canvases();
            FilledPrefab<LadderSearchWindow>("LadderSearchWindow");
        }

        [Fact]
        public void LadderSearchIsCancelledOrFindsTheBattle()
        {
            SignedIn();
            LadderScene();
            AsyncLevelLoader.SceneToLoad = null;
            var fight = new GameObject("Fight").AddComponent<FightButtonLogic>();
            var sent = Game.Server.Received.Length;

            // The first search is cancelled and its window closes after a frame; the second search
            // is then matched by a battle the server starts directly.
            fight.OnFightClick();
            Object.FindObjectOfType<LadderSearchWindow>().CancelClick();
            EngineLoop.RunFrame();
            Assert.Null(Object.FindObjectOfType<LadderSearchWindow>());
            fight.OnFightClick();
            // BattleHandlers.Start puts the session's player into a battle, which the open search
            // window must report through its GameFound trigger.
            BattleHandlers.Start(Session(), null, StormCharacter.BlackBear, null);
            var window = Object.FindObjectOfType<LadderSearchWindow>();
            Assert.True(Game.Frames(() => AnimatorOf(window).IsTriggerSet("GameFound")));
            window.StartBattleScene();

            Assert.Equal("Battle", AsyncLevelLoader.SceneToLoad);
            // Two searches and one cancel must have reached the server.
            Assert.True(Game.Until(() => Sent<LadderStartSearch>(sent).Length == 2 && Sent<LadderCancelSearch>(sent).Length == 1));
        }

        [Fact]
        public void FightWhileOfflineDoesNothing()
        {
            SignedIn();
            LadderScene();
            // With the connection dropped, the fight button must not open the search window.
            GameWorld.Instance.Disconnect();

            new GameObject("Fight").AddComponent<FightButtonLogic>().OnFightClick();

            Assert.Null(Object.FindObjectOfType<LadderSearchWindow>());
        }

        [Fact]
        public void BattleForPointStartedFromTheMapOpensItsSceneAndIsWon()
        {
            var map = Map();
            var world = GameWorld.Instance;
            AsyncLevelLoader.SceneToLoad = null;

            map.SearchAndFight();
            // SearchAndFight puts a marker in slot Point2 once the paused events resume.
            Assert.True(Game.Frames(() => Marker(2) != null && !StormApiWrapper.ApiEventsPaused));
            Assert.True(AnimatorOf(Marker(2)).GetBool("InBattle"));
            // The camera moves onto that marker's x and y.
            Assert.Equal((Vector2)Marker(2).transform.position, (Vector2)Camera.main.transform.position);
            // The zoom over, the battle opens the scene the server names: the tutorial's first battle's.
            Assert.True(Game.Frames(() => AsyncLevelLoader.SceneToLoad == "TutorialBear"));
            Assert.Equal(AsyncLevelLoader.LoadingScreenSceneName, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            WorldPointDto point;
            Assert.True(world.WorldMap.LocatePoint(world.WorldMap.ActiveBattlePoint, out point));
            var field = world.Battle.ActiveBattle.FieldState;
            // The move plays the player's first card in hand on the opponent's first picked unit.
            world.Battle.NotifyMove(BattleMove.From(field.Player.CardsInHands[0].BattleId, field.Player2.PickedUnits[0].BattleId));

            // The loading screen's scene holds nothing here to hand the server's messages on.
            Assert.True(Game.Until(() => world.PumpEvent() && point.IsReadyForResearch()));
        }
    }
}
