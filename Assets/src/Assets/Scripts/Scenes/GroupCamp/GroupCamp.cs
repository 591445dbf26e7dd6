/*
 * Builds the group camp for the current city: it places the city's background, sets the flag
 * animator, shows chests for active world points and spawns the player's picked units. Awake
 * builds the background and flag and hides all chests. OnEnable subscribes to world point and city
 * promotion events and shows chests for the currently active points, and OnDisable removes those
 * subscriptions. Start spawns units once the player info is non-empty and otherwise waits on
 * OnStormPlayerInfo. A city promotion updates the flag and opens the town info window when the
 * player owns that city's character.
 */
using System;
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.WorldMap;
using Assets.Scripts.Scenes.WorldMap.Points;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using ImmGate.Base.Events;
using StormTypes.BasicTypes.Map;
using StormTypes.Entities.Characters;
using StormTypes.Messages.FromServer.Player;
using StormTypes.Messages.FromServer.World;
using UnityEngine;

namespace Assets.Scripts.Scenes.GroupCamp
{
    public class GroupCamp : MonoBehaviour
    {
        public GroupCampPointInformation[] GroupCampInformation;
        public FlagInformation[] FlagsInformation;
        [SerializeField]
        public GameObject Overlay;
        [SerializeField]
        public LocalPointLogic[] chests;
        public Animator FlagAnimator;

        private GameWorld gameWorld { get { return GameWorld.Instance; } }

        public void OnDisable()
        {
            // Undoes the overlay root assignment made in OnEnable.
            ApiWindowManager.OverlayRoot = null;

            // Removing a handler that is not attached is harmless, which matters because
            // LoadFromPlayerInfo may already have removed this one.
            gameWorld.Player.OnStormPlayerInfo -= EventsOnOnStormPlayerInfo;

            GameWorld.Instance.WorldMap.OnWorldPointEvent -= UpdateModelState;
            GameWorld.Instance.WorldMap.OnCityPromoted -= OnCityPromoted;
        }

        private void EventsOnOnStormPlayerInfo(object sender, StormPlayerDto stormPlayerDto)
        {
            LoadFromPlayerInfo();
        }

        void Awake()
        {
            // lastShowCity is static, so only the first Awake seeds it from the current city.
            // Later ones keep the last promoted city.
            if (lastShowCity == WorldCity.Invalid)
            {
                lastShowCity = GameWorld.Instance.WorldMap.Snapshot.CurrentCity;
            }

            // Clears children from any earlier build before the background is added.
            gameObject.DestroyAllChildrens();

            // A city with no matching entry leaves the camp without a background.
            var pointInfo = GroupCampInformation.FirstOrDefault(t => t.City == GameWorld.Instance.WorldMap.Snapshot.CurrentCity);
            if (pointInfo != null)
            {
                var gObj = pointInfo.Background.InstantiateWithFitTo(gameObject);
                gObj.ResetPSR();
            }


            UpdateFlag(GameWorld.Instance.WorldMap.Snapshot.CurrentCity);

            //Hide chests forever
            foreach(var p in chests)
            {
                p.gameObject.transform.parent.gameObject.SetActive(false);
            }
        }

        private void UpdateFlag(WorldCity city)
        {
            // A city with no entry leaves the animator untouched. Rebind resets the animator
            // before the new town number is set.
            var flag = FlagsInformation.ToList().FirstOrDefault(t => t.City == city);
            if (flag != null)
            {
                FlagAnimator.Rebind();
                FlagAnimator.SetInteger("TownNumberIs", flag.AnimatorParam);
            }
        }

        private void UpdateModelState(object sender, WorldPointEventDto e)
        {
            // A negative chest index marks a point with no chest. Otherwise the chest is shown
            // only while the point is ready for research, in research or ready to pick its reward,
            // and its parent is hidden in every other state.
            if (e.Point.ChestIndex < 0) return;
            var showChest = e.Point.IsReadyForResearch() || e.Point.IsResearchInProgress() || e.Point.IsReadyToPickReward();
            chests[e.Point.ChestIndex].gameObject.transform.parent.gameObject.SetActive(showChest);
            if (showChest) chests[e.Point.ChestIndex].SetModel(e.Point);
        }

        void OnEnable()
        {
            gameWorld.WorldMap.OnWorldPointEvent += UpdateModelState;

            ApiWindowManager.OverlayRoot = Overlay;

            GameWorld.Instance.WorldMap.OnCityPromoted += OnCityPromoted;

            // Chests stay hidden from Awake until this point. Each active point with a chest index
            // shows its chest, and that index must fall within the chests array.
            var points = GameWorld.Instance.WorldMap.CurrentActivePoints().ToList();
            var counter = 0;
            foreach (var point in points)
            {
                if (counter >= points.Count) break;
                if (point.ChestIndex < 0) { counter++; continue; }
                chests[point.ChestIndex].gameObject.transform.parent.gameObject.SetActive(true);
                chests[point.ChestIndex].SetModel(point);
                counter++;
            }
        }

        /// <summary>
        /// Static, so the previous city survives a reload of the scene. It supplies the from-city
        /// for the town info window.
        /// </summary>
        static WorldCity lastShowCity = WorldCity.Invalid;
        private void OnCityPromoted(object sender, WorldPromotionEvent wpe)
        {
            Debug.Log("================== private void OnCityPromoted( " + lastShowCity + " >> " + wpe.NewCity);
            UpdateFlag(wpe.NewCity);

            StormCharacter cityCharacter;
            // TryGetValue leaves cityCharacter at its default for a city with no entry. The window
            // then shows only if the player owns a unit with that default character.
            CityCharacter.eachCityContainThisCharacter.TryGetValue(wpe.NewCity, out cityCharacter);
            //get unit for city
            var units = gameWorld.Player.PlayerInfo.AvailableUnits;
            var ownedUnit = units.FirstOrDefault(u => cityCharacter == u.Character);
            if (ownedUnit != null)
            {
                ApiWindowManager.ShowTawnInfoWindow(lastShowCity, wpe.NewCity);
            }

            // Updated whether or not the window was shown.
            lastShowCity = wpe.NewCity;
        }

        void Start()
        {
            gameWorld.Player.OnStormPlayerInfo += EventsOnOnStormPlayerInfo;
            LoadFromPlayerInfo();
        }

        private void LoadFromPlayerInfo()
        {
            // Existing storm objects are destroyed first so that reloading does not duplicate
            // units.
            StormObjectLocator.DestroyStormObjects();

            if (!gameWorld.Player.IsEmpty())
            {
                // Once units load, the handler is removed so later player info does not respawn
                // them. With empty info it stays subscribed and retries on the next update.
                gameWorld.Player.OnStormPlayerInfo -= EventsOnOnStormPlayerInfo;
                GameField.ReloadNonBattleUnits("Player1Respawn", gameWorld.Player.PlayerInfo.PickedUnits);
            }
        }
    }
}
