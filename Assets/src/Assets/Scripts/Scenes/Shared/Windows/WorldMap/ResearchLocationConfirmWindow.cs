/*
 * Modal window that confirms researching a world-map point. Create calls SetupFrom, which fills
 * the location name, the coin range and the scroll XP, then sets three animator flags for whether
 * research is blocked by another point, already running here, or ready to start. It then writes
 * the timer and immediate price. While research is in progress, a coroutine refreshes timer and
 * price on each update and destroys the window when it ends. ResearchPoint checks mushrooms for an
 * immediate finish, sends the request through GameWorld's world map and closes the window.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.WorldMap;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.Timers;
using StormTypes.BasicTypes.WorldMap;
using StormTypes.Messages.FromClient.WorldMap;
using StormTypes.Messages.FromServer;
using StormTypes.SharedFormulas.WorldMap;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows.WorldMap
{
    class ResearchLocationConfirmWindow : BasicWindow
    {
        [SerializeField] Text CoinRewardAmount;
        [SerializeField] Text ScrollsExperienceAmount;
        [SerializeField] Animator animator;
        [SerializeField] Text timerText;
        [SerializeField] Text priceText;
        [SerializeField] Text LocationName;

        /// <summary>
        /// The point this window describes; ResearchPoint does nothing while it is null.
        /// </summary>
        WorldPointDto model;
        public override float ClickZoneNormalizedAlphaColor
        {
            get { return 0.6f; }
        }

        public override bool ClickOutsideMustCloseWindow { get { return false; } }


        public static ResearchLocationConfirmWindow Create(WorldPointDto point)
        {
            var newWindow = CreateWindow<ResearchLocationConfirmWindow>(PrefabName.ResearchLocationConfirmWindow);
            newWindow.SetupFrom(point);
            return newWindow;
        }

        private void SetupFrom(WorldPointDto point)
        {
            // Stops any refresh routine from an earlier setup on this instance, so it stops
            // updating text from the old point.
            this.StopAllCoroutines();
            this.model = point;
            LocationName.text = point.GetLocalizedName();

            var coins = WorldPointSharedFormulas.GetCoinBonusForResearchPoint(point.City);
            // For example a bonus with Min 10 and Max 25 shows as "10 - 25".
            CoinRewardAmount.text = $"{coins.Min} - {coins.Max}";
            ScrollsExperienceAmount.text = $"{StormTypes.SharedFormulas.Skills.SkillsSharedFormulas.GetScrollExperienceFromCity(point.City)} XP";
            
            // True only when some point is in research and it is not this one: if this point is
            // the one in progress, the flag stays false even though IsAnyPointInResearch is true.
            var anotherPointsAlreadyInResearch = GameWorld.Instance.WorldMap.IsAnyPointInResearch() && !model.IsResearchInProgress();
            // Ready requires both that no other point blocks research and that the point itself
            // reports ready.
            var readyForResearch = !anotherPointsAlreadyInResearch && model.IsReadyForResearch();
            
            animator.SetBool("OtherPointAlreadyInResearch", anotherPointsAlreadyInResearch);
            animator.SetBool("ResearchInProgress", this.model.IsResearchInProgress());
            animator.SetBool("ReadyForResearch", readyForResearch);
            UpdateTimerWithPrice();

            if (this.model.IsResearchInProgress())
            {
                // The first callback refreshes timer and price on each update the routine reports;
                // the second destroys this window when research finishes. Both ignore their
                // argument.
                this.StartCoroutine(point.RefreshResearchTimerRoutine(m =>
                {
                    UpdateTimerWithPrice();
                }, m =>
                {
                    Destroy(this.gameObject);
                }
                    ));

            }
        }

        private void UpdateTimerWithPrice()
        {
            // Both values are read from the model on each call, so the text follows whatever the
            // refresh routine has updated.
            this.timerText.text = GameTimerHelper.FormatTotalSecondsValue(this.model.SecondsToFinishResearch);
            this.priceText.text = this.model.ImmediateResearchPrice.ToString();
        }

        /// <summary>
        /// With immediatellyResearch true the research is finished at once for mushrooms; false
        /// starts it normally.
        /// </summary>
        public void ResearchPoint(bool immediatellyResearch)
        {
            if (this.model == null)
            {
                return;
            }

            // The mushroom check uses the seconds left; if there are too few, the not-enough
            // window opens and this window stays open.
            if (immediatellyResearch && !GameWorld.Instance.Resources.IsEnoughMushroomsToFinish(this.model.SecondsToFinishResearch))
            {
                ApiWindowManager.ShowNotEnoughMushroomsWindow();
                return;
            }

            // The second argument is true while the tutorial is not completed.
            GameWorld.Instance.WorldMap.ReportResearchLocation(ResearchWorldPointRequest.FromPoint(this.model, immediatellyResearch), !GameWorld.Instance.Tutorial.IsCompleted);
            this.CloseWindow();
        }

        /// <summary>
        /// Creates the window and shows it in one call.
        /// </summary>
        public static void ShowModal(WorldPointDto point)
        {
            var window = Create(point);
            window.Show();
        }
    }
}
