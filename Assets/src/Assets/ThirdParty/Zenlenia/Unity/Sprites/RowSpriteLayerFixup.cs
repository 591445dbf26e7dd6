using UnityEngine;

namespace Assets.ThirdParty.Zenlenia.Unity.Sprites
{
    /// <summary>
    /// Keeps all the sprites of a rig (a unit with its dressed parts) in one sorting layer. The
    /// sprites are cached; ResetCache re-reads them after parts are added or removed and gives
    /// the new ones the layer too.
    /// </summary>
    public class RowSpriteLayerFixup : MonoBehaviour
    {
        /// <summary>
        /// Empty leaves each sprite in the layer it has.
        /// </summary>
        [SerializeField]
        private string sortingLayer;

        private SpriteRenderer[] sprites;

        private SpriteRenderer[] Sprites
        {
            get
            {
                if (sprites == null)
                {
                    sprites = GetComponentsInChildren<SpriteRenderer>(true);
                }

                return sprites;
            }
        }

        public void SetSortingLayer(string layerName)
        {
            sortingLayer = layerName;
            ApplySortingLayer();
        }

        public void ResetCache()
        {
            sprites = null;
            ApplySortingLayer();
        }

        private void ApplySortingLayer()
        {
            if (string.IsNullOrEmpty(sortingLayer))
            {
                return;
            }

            foreach (var sprite in Sprites)
            {
                if (sprite != null)
                {
                    sprite.sortingLayerName = sortingLayer;
                }
            }
        }
    }
}
