using Assets.ThirdParty.Zenlenia.Unity.InputSystem;
using UnityEngine;

namespace Assets.ThirdParty.Zenlenia.Unity.Physics
{
    public static class ColliderHelper
    {
        public static GameObject Get2DGameObjectByInputPos()
        {
            RaycastHit2D hit;
            return Get2DGameObjectByInputPos(out hit);
        }

        /// <summary>
        /// The object whose 2D collider lies under the pointer, as the main camera sees it, or
        /// null; hit.point is the pointer's world position.
        /// </summary>
        public static GameObject Get2DGameObjectByInputPos(out RaycastHit2D hit)
        {
            hit = new RaycastHit2D();
            var camera = Camera.main;
            if (camera == null)
            {
                return null;
            }

            Vector2 worldPoint = camera.ScreenToWorldPoint(InputAbstractionLayer.GetCurrentInputPosition());
            hit = Physics2D.Raycast(worldPoint, Vector2.zero);
            return hit.collider != null ? hit.collider.gameObject : null;
        }
    }
}
