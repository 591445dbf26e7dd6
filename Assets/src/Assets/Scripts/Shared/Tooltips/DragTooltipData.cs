/*
 * A tutorial tooltip step that acts out a drag with the hand. It places the hand at the start,
 * presses, moves to the end and releases, with a PauseAfterClick wait around each action. With the
 * defaults, the waits alone take 4 × 0.6 = 2.4 seconds per run, plus the time of the move.
 */
using System;
using System.Collections;
using Assets.Scripts.Scenes.Tutorials;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using UnityEngine;

namespace Assets.Scripts.Shared.Tooltips
{
    [Serializable]
    public class DragTooltipData : BaseTutorialTooltip
    {
        public TooltipDragData DragFrom;

        public TooltipDragData DragTo;

        public float Speed = 0.5f;

        public float PauseAfterClick = 0.6f;
        
        public override void ResetAnimator(Animator a)
        {
            a.SetBool("Pressed", false);
            a.SetBool("ShowPress", false);
        }

        public override IEnumerator Process(GameObject gameObject, Animator animator)
        {
            // Both positions are read once, so a target that moves during the run is not followed.
            var fromPos = DragFrom.Position;
            var toPos = DragTo.Position;

            gameObject.transform.position = fromPos;

            yield return new WaitForSeconds(PauseAfterClick);
            animator.SetBool("Pressed", true);

            yield return new WaitForSeconds(PauseAfterClick);
            yield return gameObject.MoveFromTo(fromPos, toPos, Speed);

            yield return new WaitForSeconds(PauseAfterClick);
            animator.SetBool("Pressed", false);

            yield return new WaitForSeconds(PauseAfterClick);
        }
    }
}
