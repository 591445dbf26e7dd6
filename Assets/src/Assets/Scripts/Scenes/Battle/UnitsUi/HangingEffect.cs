/*
 * Wraps an effect sprite: SetupFrom swaps the image shown, and Highlight fires the animator's
 * "Trigged" trigger.
 */
namespace Assets.Scripts.Scenes.Battle.UnitsUi
{
    using Assets.Scripts.GameEntities;
    using StormTypes.BasicTypes.Battle.Events;
    using StormTypes.Entities.Units;
    using UnityEngine;

    internal class HangingEffect : MonoBehaviour
    {
        [SerializeField]
        private Animator animator;

        [SerializeField]
        private SpriteRenderer spriteRenderer;

        public void Highlight()
        {
            // Highlight does nothing when no animator is assigned, while SetupFrom has no such
            // check.
            if (this.animator != null)
            {
                this.animator.SetTrigger("Trigged");
            }
        }

        public void SetupFrom(Sprite sprite)
        {
            this.spriteRenderer.sprite = sprite;
        }
    }
}
