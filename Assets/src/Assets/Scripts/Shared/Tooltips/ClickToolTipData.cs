/*
 * A tutorial tooltip step that points the hand at one object. It moves the hand onto the object's
 * position, converting world to screen coordinates when asked, and then raises ShowUp or ShowDown.
 * ResetAnimator clears both flags.
 */
using System;
using System.Collections;
using Assets.Scripts.Scenes.Tutorials;
using UnityEngine;

namespace Assets.Scripts.Shared.Tooltips
{
    [Serializable]
    public class ClickToolTipData : BaseTutorialTooltip
    {
        public TipDirection Direction;

        public GameObject ObjectForTip;

        public bool UseWorldToScreenConversion;

        public override void ResetAnimator(Animator a)
        {
            a.SetBool("ShowUp", false);
            a.SetBool("ShowDown", false);
        }

        public override IEnumerator Process(GameObject gameObject, Animator animator)
        {
            // Without a target, the step ends at once and the hand is not moved.
            if (ObjectForTip != null)
            {
                var point = ObjectForTip.transform.position;

                if (UseWorldToScreenConversion)
                {
                    point = Camera.main.WorldToScreenPoint(point);
                }

                gameObject.transform.position = point;

                // Only HandShowDown gives ShowDown; every other direction, such as
                // HandShowToRight, gives ShowUp.
                animator.SetBool(Direction != TipDirection.HandShowDown ? "ShowUp" : "ShowDown", true);
                yield return null;
            }
        }
    }
}
