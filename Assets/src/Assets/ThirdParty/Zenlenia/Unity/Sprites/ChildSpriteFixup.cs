using UnityEngine;

namespace Assets.ThirdParty.Zenlenia.Unity.Sprites
{
    /// <summary>
    /// Draws this sprite relative to the nearest sprite among its parents: same sorting layer,
    /// that sprite's order plus OrderOffset. FixSpriteOrders is broadcast after a rig changes.
    /// </summary>
    [RequireComponent(typeof(SpriteRenderer))]
    public class ChildSpriteFixup : MonoBehaviour
    {
        public int OrderOffset = 1;

        private void Start()
        {
            FixSpriteOrders();
        }

        public void FixSpriteOrders()
        {
            var own = GetComponent<SpriteRenderer>();
            SpriteRenderer parentSprite = null;
            for (var p = transform.parent; p != null && parentSprite == null; p = p.parent)
            {
                parentSprite = p.GetComponent<SpriteRenderer>();
            }

            if (own == null || parentSprite == null)
            {
                return;
            }

            own.sortingLayerName = parentSprite.sortingLayerName;
            own.sortingOrder = parentSprite.sortingOrder + OrderOffset;
        }
    }
}
