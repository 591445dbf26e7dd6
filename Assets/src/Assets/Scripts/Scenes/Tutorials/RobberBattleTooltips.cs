/*
 * Runs a tutorial battle that shows no step hints and always reports ending the turn as allowed.
 * At initialization it forbids ending the turn while moves remain, waits, then creates a speech
 * bubble at the back unit's pivot and hides it.
 */
using System.Collections;
using Assets.Scripts.Shared.Tooltips;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.BasicTypes.Battle.Skills;
using UnityEngine;

namespace Assets.Scripts.Scenes.Tutorials
{
    public sealed class RobberBattleTooltips : BaseBattleTooltips
    {
        private TextValueHelper bubble;
        public float CanHitTwoTargetsBubbleTimeout = 3.0f;
        protected override bool AllowEndTurnEvenPlayerCanDoMoves { get; set; }

        protected override void CurrentStateToTooltip()
        {

        }

        protected override bool EndTurnAllowed()
        {
            return true;
        }

        protected override IEnumerator OnBattleInitializedNvi()
        {
            // Set before the first wait, so it applies for the whole intro.
            AllowEndTurnEvenPlayerCanDoMoves = false;
            yield return new WaitForSeconds(2.0f);
            var bubbleInstance = BubbleTextPrefab.InstantiateWithFitTo(BackUnit.BubblePivot);
            bubbleInstance.ResetPosition();
            bubble = bubbleInstance.GetComponent<TextValueHelper>();
            // The bubble is created hidden and kept in the field, so it is ready to show later.
            bubble.Hide();
            yield return new WaitForSeconds(3.0f);
        }

        IEnumerator TextIntro(GameObject bandit)
        {
            yield return new WaitForSeconds(0);
        }
    }
}
