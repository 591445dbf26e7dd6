/*
 * A search window for a ladder battle, created under the overlay canvas from a cached prefab.
 * While enabled, it listens to two GameWorld events: battle info is stored and starts the found
 * animation, and a world point entering OficcialLadderPending removes the window. StartBattleScene
 * loads the battle scene only once info has arrived. Cancelling notifies the player object and
 * then destroys the window.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.LoadingScreen;
using Assets.ThirdParty.Zenlenia.Unity;
using PrefabCache = Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using ImmGate.Base.Events;
using StormTypes.BasicTypes.Battle;
using StormTypes.Messages.FromServer.World;
using UnityEngine;

namespace Assets.Scripts.Shared.InfoLayer
{
    public class LadderSearchWindow : MonoBehaviour
    {
        
        private BattleInfoDto info;

        public Animator gameFoundAnimator;

        /// <summary>
        /// Subscribed while enabled: the found battle's info, then the GameFound animation.
        /// </summary>
        private void EventsOnOnBattleInfo(object sender, BattleInfoDto battleInfo)
        {
            info = battleInfo;
            gameFoundAnimator.SetTrigger("GameFound");
        }

        public static void ShowWindow()
        {
            // Needs an object tagged OverlayCanvas in the scene to hold the window.
            var canvas = GameObject.FindGameObjectWithTag("OverlayCanvas");
            PrefabCache.PrefabList.InstantiateUsingPrefabName(PrefabName.LadderSearchWindow, canvas);
        }

        public void OnDisable()
        {
            // Destroy also disables the component, so these removals run on every exit path and a
            // destroyed window stops receiving events.
            GameWorld.Instance.WorldMap.OnWorldPointEvent -= WorldMap_OnWorldPointEvent;
            GameWorld.Instance.Battle.OnBattleInfo -= EventsOnOnBattleInfo;
        }

        public void OnEnable()
        {
            GameWorld.Instance.WorldMap.OnWorldPointEvent += WorldMap_OnWorldPointEvent;
            GameWorld.Instance.Battle.OnBattleInfo += EventsOnOnBattleInfo;
        }

        private void WorldMap_OnWorldPointEvent(object sender, WorldPointEventDto e)
        {
            if (e.Point.State == StormTypes.BasicTypes.WorldMap.WorldPointState.OficcialLadderPending)
            {
                Destroy(gameObject);
            }
        }

        public void StartBattleScene()
        {
            // Before battle info arrives, this does nothing.
            if (info != null)
            {
                AsyncLevelLoader.LoadSceneUsingLoadingScreen("Battle");
            }
        }

        public void CancelClick()
        {
            GameWorld.Instance.Player.NotifyLadderCancelSearch();
            Destroy(gameObject);
        }
        
    }
}
