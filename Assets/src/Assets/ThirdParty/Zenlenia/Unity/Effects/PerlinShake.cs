using System.Collections;
using UnityEngine;

namespace Assets.ThirdParty.Zenlenia.Unity.Effects
{
    /// <summary>
    /// Shakes the object's local position with Perlin noise; overlapping shakes share the rest
    /// position, to which the object returns when the last one ends.
    /// </summary>
    public class PerlinShake : MonoBehaviour
    {
        private int shakes;
        private Vector3 restPosition;

        /// <summary>
        /// Shakes for duration seconds; speed is how fast the noise changes, magnitude the largest
        /// offset, which fades out towards the end.
        /// </summary>
        public IEnumerator ShakePosition(float duration, float speed, float magnitude)
        {
            if (shakes++ == 0)
            {
                restPosition = transform.localPosition;
            }

            var seed = Random.Range(0f, 100f);
            for (var elapsed = 0f; elapsed < duration; elapsed += Time.deltaTime)
            {
                var strength = magnitude * (1f - elapsed / duration);
                var t = seed + elapsed * speed;
                var offset = new Vector3(Mathf.PerlinNoise(t, 0f) * 2f - 1f, Mathf.PerlinNoise(0f, t) * 2f - 1f, 0f);
                transform.localPosition = restPosition + offset * strength;
                yield return null;
            }

            if (--shakes == 0)
            {
                transform.localPosition = restPosition;
            }
        }
    }
}
