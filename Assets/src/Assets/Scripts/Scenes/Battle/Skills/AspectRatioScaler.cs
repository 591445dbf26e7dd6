/*
 * Shrinks this object uniformly when the screen is narrower than SourceAspectRatio. It rescales
 * once at Start, and every frame while EnableConsistentRescale is set.
 */
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using UnityEngine;

namespace Assets.Scripts.Scenes.Battle.Skills
{
    internal class AspectRatioScaler : MonoBehaviour
    {
        public bool EnableConsistentRescale;
        public float SourceAspectRatio = 1.77f;

        void Update()
        {
            if (EnableConsistentRescale)
            {
                this.Rescale();
            }
        }

        void Start()
        {
            this.Rescale();
        }

        private void Rescale()
        {
            float targetAspect = (float)Screen.width / (float)Screen.height;
            // E.g. a 4:3 screen gives 1.333 / 1.77 ≈ 0.753 for x and y; a 2:1 screen gives a ratio
            // above 1, so the object is never enlarged and its current scale is left as is.
            float actualSizeToRealTargetRatio = targetAspect / SourceAspectRatio;
            if (actualSizeToRealTargetRatio < 1f)
            {
                transform.localScale = new Vector3(actualSizeToRealTargetRatio, actualSizeToRealTargetRatio, 1f);
            }
        }
    }
}
