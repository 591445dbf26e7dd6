using System;
using System.Collections;
using UnityEngine;

namespace Assets.ThirdParty.Zenlenia.Unity.Animation
{
    /// <summary>
    /// Coroutine helpers around an Animator whose states are named like the triggers or bools
    /// that lead to them.
    /// </summary>
    public static class AnimatorExtensions
    {
        /// <summary>
        /// How long WaitAnimationDone waits for the animator to enter the state before it gives up.
        /// </summary>
        public static float MaxSecondsToEnterState = 1f;

        public static bool IsInState(this Animator animator, string stateName)
        {
            return animator != null && animator.GetCurrentAnimatorStateInfo(0).IsName(stateName);
        }

        /// <summary>
        /// Waits until the animator has entered the state and played it to its end, then calls
        /// done with the animator's object. Ends without calling done if the animator is destroyed.
        /// </summary>
        public static IEnumerator WaitAnimationDone(this Animator animator, string stateName, Action<GameObject> done = null)
        {
            var giveUpAt = Time.time + MaxSecondsToEnterState;
            while (animator != null && !animator.IsInState(stateName) && Time.time < giveUpAt)
            {
                yield return null;
            }

            while (animator != null && animator.IsInState(stateName)
                   && animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
            {
                yield return null;
            }

            if (animator != null && done != null)
            {
                done(animator.gameObject);
            }
        }

        /// <summary>
        /// Sets the trigger and destroys target (the animator's object when null) once the
        /// animation it starts has ended.
        /// </summary>
        public static IEnumerator DestroyWhenTriggerEnds(this Animator animator, string trigger, GameObject target = null)
        {
            if (animator == null)
            {
                yield break;
            }

            var toDestroy = target != null ? target : animator.gameObject;
            animator.SetTrigger(trigger);
            yield return animator.WaitAnimationDone(trigger);
            if (toDestroy != null)
            {
                UnityEngine.Object.Destroy(toDestroy);
            }
        }
    }
}
