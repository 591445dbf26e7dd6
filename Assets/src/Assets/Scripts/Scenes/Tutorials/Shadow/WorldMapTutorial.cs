/*
 * Drives the world-map tutorial hints. Tutorial state changes, world-point events outside battle,
 * API processing being enabled, and Start each schedule a delayed RefreshTutorialState. That
 * refresh turns the current server tutorial state into one animator trigger and can turn the
 * camera toward a point. OnEnableNvi adds the three subscriptions and OnDisableNvi removes them;
 * the base OnEnable and OnDisable call these two. A refresh stops early in three cases: API events
 * are paused with no research confirm window open, the animator is outside Idle, or the state is
 * Invalid. Once the tutorial is fully completed, the panel is closed and destroyed.
 */
using System.Diagnostics;
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows.WorldMap;
using Assets.Scripts.Scenes.WorldMap;
using StormApi.EventProcessing;
using StormTypes.BasicTypes.WorldMap;
using StormTypes.Messages.FromServer.Tutorial;
using StormTypes.Messages.FromServer.World;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Assets.Scripts.Scenes.Tutorials.Shadow
{
    public sealed class WorldMapTutorial : ShadowTutorialBase
    {
        /// <summary>
        /// Inspector-assigned scene whose LookAtPoint turns the camera to the chosen reward or
        /// research point.
        /// </summary>
        [SerializeField]WorldMapScene pointCamera;


        StormApi.EventProcessing.WorldMapApiBlock WorldMap
        {
            get { return GameWorld.Instance.WorldMap; }
        }

        protected override void OnEnableNvi()
        {
            StormApiWrapper.OnApiProcessingStateChanged += StormApiWrapper_OnApiProcessingStateChanged;
            GameWorld.Instance.Tutorial.OnTutorialStateChanged += Tutorial_OnTutorialStateChanged;
            GameWorld.Instance.WorldMap.OnWorldPointEvent += WorldMap_OnWorldPointEvent;
        }


        void WorldMap_OnWorldPointEvent(object sender, WorldPointEventDto e)
        {
            // Events for a point that is in battle are ignored. Every other point event
            // reschedules the refresh, so the hint follows research and reward changes.
            if (!e.Point.IsInBattle())
            {
                Debug.Log("APPLYING new State? " + e);
                InvokeSmoothTutorialUpdate();
            }
        }
        protected override void OnDisableNvi()
        {
            GameWorld.Instance.Tutorial.OnTutorialStateChanged -= Tutorial_OnTutorialStateChanged;
            GameWorld.Instance.WorldMap.OnWorldPointEvent -= WorldMap_OnWorldPointEvent;
            StormApiWrapper.OnApiProcessingStateChanged -= StormApiWrapper_OnApiProcessingStateChanged;
        }


        private void StormApiWrapper_OnApiProcessingStateChanged(object sender, StormApiWrapper.ApiState e)
        {
            // When processing is disabled and the research confirm window is not open, the hint is
            // cleared by rebinding the animator to Idle. If the window is open, nothing happens.
            // Enabling processing schedules a refresh.
            if (e == StormApiWrapper.ApiState.ProcessingDisabled && IsRefreshProhibited())
            {
                ResetAnimatorToIdleState();
            }
            else
            {
                if (e == StormApiWrapper.ApiState.ProcessingEnabled)
                {
                    InvokeSmoothTutorialUpdate();
                }
            }
        }

        /// <summary>
        /// The new state passed in is ignored; the refresh reads CurrentState again when it runs
        /// 1.1 s later.
        /// </summary>
        private void Tutorial_OnTutorialStateChanged(object sender, TutorialState e)
        {
            InvokeSmoothTutorialUpdate();
        }

        /// <summary>
        /// Schedules the first refresh once the scene starts.
        /// </summary>
        public void Start()
        {
            InvokeSmoothTutorialUpdate();
        }

      


        protected override void RefreshTutorialState()
        {
            if (GameWorld.Instance.Tutorial.CurrentState == StormTypes.Messages.FromServer.Tutorial.TutorialState.Started)
            {
                SendTutorialStart();
            }

            if (GameWorld.Instance.Tutorial.CurrentState == StormTypes.Messages.FromServer.Tutorial.TutorialState.FullyCompleted)
            {
                SendTutorialComplete();
            }

            // Checked before the confirmation test and the step analytics, so a paused API without
            // the confirm window suppresses both the trigger and the analytics event. The start
            // and complete events above still go out.
            if (IsRefreshProhibited())
            {
                return;
            }

            if (IsAnimatorInConfirmationState())
            {
                return;
            }

            var state = GameWorld.Instance.Tutorial.CurrentState;

            // Reads the same state as the FullyCompleted check above, so the complete event is
            // sent before the panel is closed and destroyed.
            if (IsTutorialCompleted())
            {
                CloseTutorialPanel();
                return;
            }

            if (state == StormTypes.Messages.FromServer.Tutorial.TutorialState.Invalid)
            {
                return;
            }

            UnityEngine.Debug.Log("OK state is:"+ state);
            // Sends the raw state name; TriggersOrder has an entry for every TutorialState value.
            SendTutorAnalyticsEvent(state.ToString());
            // A ready reward wins over research here. The camera is pointed at the first active
            // point ready to give its reward before the GetFirstPointReward hint is set.
            if (state == TutorialState.FirstCampArrived)
            {

                if (WorldMap.HasAnyPointReadyToPickReward())
                {
                    UnityEngine.Debug.Log("Has some points to Pick reward");
                    var firstRewardPoint = WorldMap.CurrentActivePoints().FirstOrDefault(t => t.IsReadyToPickReward());
                    pointCamera.LookAtPoint(firstRewardPoint);
                    SetTrigger(TutorialTriggers.GetFirstPointReward);
                    return;
                }
                if (WorldMap.HasAnyPointForResearch())
                {
                    UnityEngine.Debug.Log("Has some points for research");
                    LookAtFirstResearchablePoint();
                    SetTrigger(TutorialTriggers.SecondWorldPointLookup);
                    return;
                }

                // There is no return here, so the enum-name loop below also fires the
                // FirstCampArrived trigger again.
                SetTrigger(TutorialTriggers.FirstCampArrived);
            }

            if (state == StormTypes.Messages.FromServer.Tutorial.TutorialState.FirstCampArrived)
            {
                if (WorldMap.HasAnyPointForResearch())
                {
                    UnityEngine.Debug.Log("Has points for research!");
                    SetTrigger(TutorialTriggers.FirstWorldPointLookup);
                    LookAtFirstResearchablePoint();
                    return;
                }

                UnityEngine.Debug.Log("Didn't have points for research");

            }
            // Falls back to the animator trigger named after the state; states without a matching
            // trigger do nothing.
            foreach ( var enumName in System.Enum.GetNames(typeof(StormTypes.Messages.FromServer.Tutorial.TutorialState)))
            {
                if (state.ToString() == enumName)
                {
                    SetTrigger(enumName);
                }
            }
        }

        /// <summary>
        /// True only while API events are paused and no ResearchLocationConfirmWindow exists in the
        /// scene. With that window open, refreshes go on so the research step can still be shown.
        /// </summary>
        private bool IsRefreshProhibited()
        {
            if (StormApiWrapper.ApiEventsPaused)
            {
                return FindObjectOfType<ResearchLocationConfirmWindow>() == null;
            }
            return false;
        }

        /// <summary>
        /// Takes the first active point that is ready for research, in the order
        /// CurrentActivePoints returns them.
        /// </summary>
        private void LookAtFirstResearchablePoint()
        {
            var researchablePoint = WorldMap.CurrentActivePoints().FirstOrDefault(t => t.IsReadyForResearch());
            // When no point is researchable, null is passed on to LookAtPoint.
            pointCamera.LookAtPoint(researchablePoint);
        }
    }
}
