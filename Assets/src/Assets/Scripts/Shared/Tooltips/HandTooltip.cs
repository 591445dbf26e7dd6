/*
 * Drives the tutorial hand, which holds one drag step and one click step. While enabled, a
 * coroutine loops forever: it runs the drag step, then the click step, then waits one fixed
 * update. Each Show method first disables everything, then sets the step's data and IsActive, then
 * enables again, so a new tooltip always restarts the loop. Disabling calls TurnOff on both steps,
 * sets Hide on the animator and stops the loop. Hidden reports whether the loop handle has been
 * cleared.
 */
using Assets.ThirdParty.Zenlenia.Unity;
using UnityEngine;

namespace Assets.Scripts.Shared.Tooltips
{
    public class HandTooltip : PivotObject
    {
        /// <summary>
        /// Animator parameter names used by the tooltip steps, which write the same strings
        /// directly.
        /// </summary>
        public class Animations
        {
            public const string Pressed = "Pressed";

            public const string ShowUp = "ShowUp";

            public const string ShowDown = "ShowDown";

            public const string ShowPress = "ShowPress";
        }

        public Animator Animator;

        public DragTooltipData DragToolTip;

        public ClickToolTipData ClickToolTipData;

        public void ShowDragTooltip(TooltipDragData dragFrom, TooltipDragData dragTo)
        {
            SetEnabled(false);
            DragToolTip.DragFrom = dragFrom;
            DragToolTip.DragTo = dragTo;
            DragToolTip.IsActive = true;

            SetEnabled(true);
        }

        public void Hide()
        {
            SetEnabled(false);
        }

        public void ShowClickToolTip(
            GameObject objectForTip,
            TipDirection direction = TipDirection.HandShowDown,
            bool useWorldToScreenConversion = false)
        {
            SetEnabled(false);

            ClickToolTipData.Direction = direction;
            ClickToolTipData.UseWorldToScreenConversion = useWorldToScreenConversion;
            ClickToolTipData.ObjectForTip = objectForTip;
            ClickToolTipData.IsActive = true;

            SetEnabled(true);
        }

        private Coroutine tooltipCoroutine;

        public void SetEnabled(bool tooltipEnabled)
        {
            if (!tooltipEnabled)
            {
                TurnOffTooltips();
                // Stops every coroutine on this component, including a step that is still in
                // progress.
                StopAllCoroutines();
                tooltipCoroutine = null;
            }

            if (tooltipEnabled)
            {
                Animator.SetBool("Hide", false);
                StartTooltipCoroutine();
            }
        }

        private void TurnOffTooltips()
        {
            DragToolTip.TurnOff(Animator);
            ClickToolTipData.TurnOff(Animator);
            Animator.SetBool("Hide", true);
        }

        private System.Collections.IEnumerator UpdateCoroutine()
        {
            while (true)
            {
                // Yielding an IEnumerator makes Unity finish that step before the next line runs.
                yield return DragToolTip.ProcessNvi(gameObject, Animator);
                yield return ClickToolTipData.ProcessNvi(gameObject, Animator);
                yield return new WaitForFixedUpdate();
            }
        }

        // Use this for initialization
        public void Start()
        {
            // The hand starts off, with Hidden true, until a Show method is called.
            this.Hide();
        }

        public bool Hidden
        {
            get { return tooltipCoroutine == null; }
        }

        private void StartTooltipCoroutine()
        {
            Pivot.SetActive(true);
            tooltipCoroutine = StartCoroutine(UpdateCoroutine());
        }
    }
}
