using System;
using System.Collections;
using UnityEngine;

namespace Assets.ThirdParty.Zenlenia.Unity.Extensions
{
    /// <summary>
    /// Coroutines that change something over time; each stops when its owner object is destroyed.
    /// </summary>
    public static class TweenExtensions
    {
        public static IEnumerator LerpInSeconds(this GameObject owner, Action<float> step, float seconds)
        {
            return owner.LerpInSeconds(step, null, seconds);
        }

        /// <summary>
        /// Calls step once a frame with t going from 0 to 1 over the given seconds (last call
        /// with exactly 1), then calls done.
        /// </summary>
        public static IEnumerator LerpInSeconds(this GameObject owner, Action<float> step, Action done, float seconds)
        {
            var elapsed = 0f;
            while (elapsed < seconds)
            {
                if (owner == null)
                {
                    yield break;
                }

                step(elapsed / seconds);
                yield return null;
                elapsed += Time.deltaTime;
            }

            if (owner == null)
            {
                yield break;
            }

            step(1f);
            if (done != null)
            {
                done();
            }
        }

        /// <summary>
        /// Moves go in world space from one position to the other in the given seconds.
        /// </summary>
        public static IEnumerator MoveFromTo(this GameObject go, Vector3 from, Vector3 to, float seconds)
        {
            return go.LerpInSeconds(t => go.transform.position = Vector3.Lerp(from, to, t), seconds);
        }
    }
}
