/*
 * Shows one world point marker and keeps its animator and research timer in step with the point's
 * state. SetModel binds the point DTO. While enabled, the component listens to world-map events
 * and reacts only to those for its own point. Battle won and lost events only change the
 * animation. A point update replaces the model, restarts the timer routine and shows or hides the
 * marker's parent. A click either reports the reward pickup or opens the research confirm window.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shared.Windows.WorldMap;
using Assets.ThirdParty.Zenlenia.Unity.Timers;
using StormTypes.Messages.FromServer.World;
using StormTypes.Messages.FromClient.WorldMap;
using StormTypes.BasicTypes.WorldMap;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Scenes.WorldMap.Points
{
    public class LocalPointLogic : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        Animator animator;

        /// <summary>
        /// Stays null until SetModel is called. UpdateModelState ignores events until then.
        /// </summary>
        WorldPointDto model;

        [SerializeField]
        GameObject ResearchLocationConfirmWindowPrefab;

        [SerializeField]
        TextMesh TimerText, TimerTextOutline;

        StormApi.EventProcessing.WorldMapApiBlock WorldMap
        {
            get { return GameWorld.Instance.WorldMap; }
        }

        void Awake()
        {
        }
        
        /// <summary>
        /// Events are matched to this marker with IsEquals, so every marker receives each event and
        /// drops the ones for other points.
        /// </summary>
        void WorldMapOnOnBattleForPointWon(object sender, WorldPointDto point)
        {
            if (point.IsEquals(model))
            {
                animator.SetBool("ReadyForResearch", true);
            }
        }

        void WorldMapOnOnBattleForPointLost(object sender, WorldPointDto point)
        {
            if (point.IsEquals(model))
            {
                animator.SetTrigger("BattleIsLost");
            }
        }

        void OnEnable()
        {
            WorldMap.OnBattleForPointLost += WorldMapOnOnBattleForPointLost;
            WorldMap.OnBattleForPointWon += WorldMapOnOnBattleForPointWon;
            WorldMap.OnWorldPointEvent += UpdateModelState;
        }

        /// <summary>
        /// The marker's parent stays visible only while research is ready, in progress or waiting
        /// for its reward pickup. Hiding the parent deactivates this component, and OnDisable then
        /// unsubscribes it, so a hidden marker stops receiving events until it is enabled again.
        /// </summary>
        void UpdateModelState(object sender, WorldPointEventDto e)
        {
            if (model != null)
            {
                if (e.Point.IsEquals(model))
                {
                    var visibleState = e.Point.IsReadyForResearch() ||
                                       e.Point.IsResearchInProgress() ||
                                       e.Point.IsReadyToPickReward();
                    gameObject.transform.parent.gameObject.SetActive(visibleState);
                    SetModel(e.Point);
                }
            }
        }

        /// <summary>
        /// Unsubscribes the same three handlers added in OnEnable, so the world-map events keep no
        /// reference to a disabled marker.
        /// </summary>
        void OnDisable()
        {
            WorldMap.OnBattleForPointLost -= WorldMapOnOnBattleForPointLost;
            WorldMap.OnBattleForPointWon -= WorldMapOnOnBattleForPointWon;
            WorldMap.OnWorldPointEvent -= UpdateModelState;
        }

        public void SetModel(WorldPointDto m)
        {
            model = m;
            UpdateModel();
        }

        /// <summary>
        /// StopAllCoroutines ends the timer routine of the previous model first, so two timers
        /// never write to the same text.
        /// </summary>
        private void UpdateModel()
        {
            StopAllCoroutines();
            animator.SetBool("ReadyForResearch", model.IsReadyForResearch());
            animator.SetBool("InBattle", model.IsInBattle());
            animator.SetBool("ResearchInProgress", model.IsResearchInProgress());
            animator.SetBool("ResearchComplete", model.IsReadyToPickReward());

            // The timer text is set once from the model's remaining seconds before the refresh
            // routine starts its own updates.
            UpdateTimerText();

            if (model.IsResearchInProgress())
            {
                // The first callback rewrites the remaining time on each refresh. The second marks
                // the research as complete locally when the timer finishes, with no server event
                // needed.
                StartCoroutine(model.RefreshResearchTimerRoutine(
                    m => { UpdateTimerText(GameTimerHelper.FormatTotalSecondsValue(m.SecondsToFinishResearch)); },
                    m => { ProcessResearchCompleteLogic(); }));
            }
        }

        void ProcessResearchCompleteLogic()
        {
            model.SetAsResearchComplete();
            animator.SetBool("ResearchInProgress", false);
            animator.SetBool("ResearchComplete", true);
        }

        /// <summary>
        /// Writes the text and its outline together so the two never show different values.
        /// </summary>
        void UpdateTimerText(string newText)
        {
            TimerText.text = newText;
            TimerTextOutline.text = newText;
        }

        void UpdateTimerText()
        {
            UpdateTimerText(GameTimerHelper.FormatTotalSecondsValue(model.SecondsToFinishResearch));
        }

        /// <summary>
        /// The two checks are independent. A point waiting for its reward is reported to the world
        /// map, with the last argument true while the tutorial is unfinished. A point ready for
        /// research, or with research in progress, opens the confirm window.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (model.IsReadyToPickReward())
            {
                WorldMap.ReportResearchLocation(ResearchWorldPointRequest.FromPoint(model, false), !GameWorld.Instance.Tutorial.IsCompleted);
            }
            
            if (model.IsReadyForResearch() || model.IsResearchInProgress())
            {
                ApiWindowManager.ShowWindow(ResearchLocationConfirmWindow.Create(model));
            }
        }
    }
}
