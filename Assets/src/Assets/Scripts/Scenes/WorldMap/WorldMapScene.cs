/*
 * Builds and drives the world map scene. On Awake it clears and recreates the current-city marker
 * and one marker for each non-closed point in the snapshot, then centres the camera on the
 * configured city. Points and cities are found by case-insensitive substring match on child names
 * under LocationRoot. While enabled, it reacts to city promotions by walking or creating the city
 * marker. It reacts to a battle starting on a point by pausing API events, zooming in, resuming
 * them and waiting for battle info to load the battle scene.
 */
using System.Collections;
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.GroupCamp;
using Assets.Scripts.Scenes.LoadingScreen;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.WorldMap.Points;
using Assets.Scripts.Shared;
using Assets.ThirdParty.Zenlenia.Unity.Cameras;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.Messages.FromServer.Tutorial;
using StormTypes.Messages.FromClient.World;
using StormTypes.Messages.FromServer.World;
using StormTypes.BasicTypes.Battle;
using StormTypes.BasicTypes.Map;
using StormTypes.BasicTypes.WorldMap;
using UnityEngine;
using static UnityEngine.Purchasing.IAPButton;

namespace Assets.Scripts.Scenes.WorldMap
{
    public class WorldMapScene : MonoBehaviour, IPointCamera
    {
        [SerializeField]
        GameObject CurrentCityPrefab;

        [SerializeField]
        GameObject LocationPointPrefab;

        [SerializeField]
        GameObject LocationRoot;

        /// <summary>
        /// Static, so it keeps its value across scene loads. The max-points window is shown once,
        /// and later presses go straight to the opponent search.
        /// </summary>
        static bool isShowMaxPointsReachedConfirmWindow = false;
        [SerializeField] GameObject MaxPointsReachedConfirmWindow;
        [SerializeField] GameObject MaxCoinsReceivedForToday;
        [SerializeField] private CameraDragging cameraDragging;

        StormApi.EventProcessing.WorldMapApiBlock WorldMap
        {
            get { return GameWorld.Instance.WorldMap; }
        }

        void ClearLocationPoints()
        {
            ClearAllSlotsUsingType<LocalPointLogic>();
        }

        /// <summary>
        /// Destroys each T component's whole GameObject that LocationRoot's
        /// EnumerateAllChildComponents yields. Unity's Destroy takes effect at the end of the
        /// frame.
        /// </summary>
        void ClearAllSlotsUsingType<T>()
            where T : MonoBehaviour
        {
            foreach (var child in LocationRoot.EnumerateAllChildComponents<T>())
            {
                Destroy(child.gameObject);
            }
        }

        void ClearCityPoints()
        {
            ClearAllSlotsUsingType<CityPointLogic>();
        }

        /// <summary>
        /// OnBattleInfo is subscribed only when a battle starts, and it is removed here along with
        /// the two handlers from OnEnable.
        /// </summary>
        public void OnDisable()
        {
            WorldMap.OnCityPromoted -= OnCityPromoted;
            WorldMap.OnBattleStarted -= BattleForPointStarted;
            GameWorld.Instance.Battle.OnBattleInfo -= OpenBattleScene;
        }

        public void SearchAndFight()
        {
            // Any tutorial state other than Started starts the next tutorial battle instead of the
            // normal fight flow.
            if (GameWorld.Instance.Tutorial.CurrentState != TutorialState.Started)
            {
                GameWorld.Instance.Tutorial.StartNextTutorialBattle();
            }
            else
            {
                if (WorldMap.RewardInfo.MustConfirmThatNoMoreCoinsTodayCanBeReceived())
                {
                    Debug.Log("NO MORE COINS TODAY!!");
                }
                if (!WorldMap.IsMaxPointsReached)
                {
                    FightButtonLogic.StartSearchOpponent();
                }
                else if (!isShowMaxPointsReachedConfirmWindow)
                {
                    isShowMaxPointsReachedConfirmWindow = true;
                    ApiWindowManager.PrefabToOverlayScreen(MaxPointsReachedConfirmWindow);

                }
                else
                {
                    FightButtonLogic.StartSearchOpponent();
                }
            }
        }

        public void LookAtPoint(WorldPointId wpid)
        {
            var locatedPoint = LocatePointPivot(wpid);
            if (locatedPoint != null)
            {
                Debug.Log("LookAtPoint");
                Camera.main.gameObject.SetXYPosition(locatedPoint.gameObject.transform.position);
                
                cameraDragging.CheckCameraBounds();
            }
        }

        /// <summary>
        /// Each frame shrinks the orthographic size by 0.05 and moves t by 0.05. Starting at size
        /// 5, the zoom takes about 71 frames. Since Vector2.Lerp clamps t, the camera reaches the
        /// point after 20 frames and holds there. If the size is already under 1.5, events resume
        /// at once.
        /// </summary>
        IEnumerator PlayBattleStartedAnimation(GameObject go)
        {
            var cameraFrom = Camera.main.transform.position;
            
            Debug.Log("PlayBattleStartedAnimation");
            
            var f = 0f;
            var smallValue = 0.05f;
            while (Camera.main.orthographicSize >= 1.5f)
            {
                Camera.main.orthographicSize -= smallValue;
                Camera.main.gameObject.SetXYPosition(Vector2.Lerp(cameraFrom, go.transform.position, f));
                f += smallValue;
                yield return new WaitForEndOfFrame();
            }
            
            Assets.Scripts.GameEntities.StormApiWrapper.ResumeApiEvents();
        }

        public void OnEnable()
        {
            // IAPButtonStoreManager.Instance is read here and the value is not used afterwards.
            var manager = IAPButtonStoreManager.Instance;
            WorldMap.OnBattleStarted += BattleForPointStarted;
            WorldMap.OnCityPromoted += OnCityPromoted;

            GameWorld.Instance.Player.NotifySceneChanged(SceneChangedMessage.From("WorldMap"));
        }

        /// <summary>
        /// With no city marker in the scene, one is created at the snapshot's current city.
        /// Otherwise the existing marker walks to the promoted city's pivot.
        /// </summary>
        void OnCityPromoted(object sender, WorldPromotionEvent wpe)
        {
            var point = FindObjectOfType<CityPointLogic>();
            if (point == null)
            {
                LoadCurrentCityPointer();
            }
            else
            {
                var go = LocateCityPivot(wpe.NewCity);
                point.PromoteTo(go.transform.position);
            }
        }

        void BattleForPointStarted(object sender, WorldPointBattleStartedEvent e)
        {
            WorldPointDto locatedPoint;
            // A point not found in the world map data is ignored, with no animation and no scene
            // change.
            if (!WorldMap.LocatePoint(e.Point, out locatedPoint))
            {
                return;
            }
            GameObject locatedPointGo = GetOrCreatePoint(locatedPoint);

            if (locatedPoint.IsInBattle() && locatedPointGo != null)
            {
                StormApiWrapper.PauseApiEvents();
                StartCoroutine(PlayBattleStartedAnimation(locatedPointGo));
                // The battle's info comes once the zoom resumes events, and opens the scene the server names.
                GameWorld.Instance.Battle.OnBattleInfo += OpenBattleScene;
            }
        }

        void OpenBattleScene(object sender, BattleInfoDto e)
        {
            Battle.Battle.BattleStartedInfo = e;
            AsyncLevelLoader.LoadSceneUsingLoadingScreen(e.Scene);
        }

        /// <summary>
        /// A pivot with no children has no marker yet, as with points that were closed at load, so
        /// a marker is created for it. Otherwise the pivot itself is returned, not its marker
        /// child.
        /// </summary>
        GameObject GetOrCreatePoint(WorldPointDto dto)
        {
            GameObject locatedPointGo = LocatePointPivot(dto);
            if (locatedPointGo == null)
            {
                return null;
            }
            if (locatedPointGo.transform.childCount < 1)
            {
                return CreateLocationPoint(dto);
            }
            return locatedPointGo;
        }

        GameObject LocatePointPivot(WorldPointId pointId)
        {
            var cityPivot = LocateCityPivot(pointId.City);
            if (cityPivot == null)
            {
                return null;
            }
            // The match is a substring match: if one point name is contained in another, the order
            // of the children decides which pivot is found.
            return cityPivot.EnumerateTopChild().FirstOrDefault(t => t.name.ContainsNoCase(pointId.Name));
        }

        void Awake()
        {
            // Rebuilding before centring makes sure the markers exist, and centring is skipped
            // when the configured city has no pivot.
            ReloadWorldPointsFromSnapshot();

            var centrateOn = GameSettings.CentrateOnCity;
            GameObject city = LocateCityPivot(centrateOn);
            if (city != null)
            {
                Camera.main.gameObject.SetXYPosition(city.transform.position);
            }
        }

        /// <summary>
        /// Clearing first keeps repeated rebuilds from stacking duplicate markers.
        /// </summary>
        void ReloadWorldPointsFromSnapshot()
        {
            ClearAllPoints();
            LoadCurrentCityPointer();
            LoadLocationPoints();
        }

        void LoadLocationPoints()
        {
            foreach (var g in WorldMap.Snapshot.WorldPoints.GroupBy(t => t.City))
            {
                var cityPivot = LocateCityPivot(g.Key);
                // A city the scene has no pivot for gets no markers.
                if (cityPivot == null)
                {
                    continue;
                }
                // Closed points get no marker, so GetOrCreatePoint later creates theirs on demand.
                foreach (var point in g.Where(t => !t.IsClosed()))
                {
                    CreateLocationPoint(cityPivot, point);
                }
            }
        }

        GameObject CreateLocationPoint(WorldPointDto point)
        {
            var cityPivot = LocateCityPivot(point.City);
            if (cityPivot == null)
            {
                return null;
            }
            return CreateLocationPoint(cityPivot, point);
        }

        /// <summary>
        /// The slot is the first top-level child of the city pivot whose name contains the point's
        /// name. The new marker gets the DTO through SetModel, which sets its animator state at
        /// once.
        /// </summary>
        GameObject CreateLocationPoint(GameObject currentCityObj, WorldPointDto point)
        {
            var slot = currentCityObj.gameObject.EnumerateTopChild().FirstOrDefault(t => t.name.ContainsNoCase(point.Name));
            var marker = LocationPointPrefab.InstantiateWithFitTo<LocalPointLogic>(slot);
            marker.SetModel(point);
            return marker.gameObject;
        }

        /// <summary>
        /// WorldCity.Invalid never matches; otherwise the first top-level child whose name contains
        /// the enum name, case-insensitive, is returned.
        /// </summary>
        GameObject LocateCityPivot(WorldCity city)
        {
            if (city == WorldCity.Invalid)
            {
                return null;
            }
            foreach (var t in LocationRoot.EnumerateTopChild())
            {
                if (t.name.ContainsNoCase(city.ToString()))
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        GameObject LocateCurrentCityPivot()
        {
            var city = WorldMap.Snapshot.CurrentCity;
            return LocateCityPivot(city);
        }

        /// <summary>
        /// Returns null with no marker created when the current city has no pivot, for example
        /// WorldCity.Invalid.
        /// </summary>
        CityPointLogic LoadCurrentCityPointer()
        {
            var currentCityObj = LocateCurrentCityPivot();
            if (currentCityObj == null)
            {
                return null;
            }
            return CurrentCityPrefab.InstantiateWithFitTo<CityPointLogic>(currentCityObj);
        }

        void ClearAllPoints()
        {
            ClearCityPoints();
            ClearLocationPoints();
        }
    }
}
