/*
 * Draws a chain of arrow objects from a fixed start point toward the current pointer. CreateNew
 * clears any earlier chain, makes a fresh root object, records the start and places one arrow
 * there. From then on each Update reads the pointer's screen position, spreads enough cloned
 * arrows evenly between start and pointer in world space, and turns every arrow to face the
 * pointer. DestroyAll removes the root and the arrows, and an empty arrow list makes Update do
 * nothing.
 */
namespace Assets.Scripts.Scenes.Battle
{
    using System.Collections.Generic;
    using ThirdParty.Zenlenia.Unity.InputSystem;
    using UnityEngine;

    public class UiPointerDrawer : MonoBehaviour
    {
        public GameObject referenceObject;
        /// <summary>
        /// Every arrow cloned for the current chain. It only grows while a chain lives, surplus
        /// arrows are hidden rather than removed, and IsEmpty on it gates Update.
        /// </summary>
        readonly List<GameObject> pointerObjects = new List<GameObject>();
        private GameObject root;
        private Vector3 startPosition;
        /// <summary>
        /// Larger values give fewer arrows, because the count is the distance divided by the arrow
        /// height and then by this.
        /// </summary>
        public float ArrowCountDivider = 2f;
        public Color PointerColor;
        public float ScaleFactor = 1.05f;

        public bool IsEmpty()
        {
            return this.pointerObjects.Count == 0;
        }

        public void DestroyAll()
        {
            if (this.root != null)
            {
                Destroy(this.root);
                this.root = null;
            }
            this.Cleanup();
        }

        private void AppendNewPointer(Vector3 startPos)
        {
            // Arrows are parented under root, so destroying root takes them all. Root must already
            // exist, which CreateNew ensures before the first call.
            var startInstance = Instantiate(this.referenceObject, startPos, Quaternion.identity);
            startInstance.transform.SetParent(this.root.transform);
            this.pointerObjects.Add(startInstance);
        }

        private void Cleanup()
        {
            foreach (var pointerObject in this.pointerObjects)
            {
                Destroy(pointerObject);
            }

            this.pointerObjects.Clear();
        }

        public void CreateNew(GameObject startObject)
        {
            this.CreateNew(startObject.transform.position);
        }

        public void CreateNew(Vector3 startPos)
        {
            this.startPosition = startPos;
            this.DestroyAll();
            this.root = new GameObject("ArrowPointer");
            AppendNewPointer(startPos);
        }

        void HideAllArrows()
        {
            foreach (var pointerObject in pointerObjects)
            {
                pointerObject.SetActive(false);
            }
        }

        void FillupToDestination(Vector3 destPosition)
        {
            var distance = Vector2.Distance(this.startPosition, destPosition);
            var arrowHeight = this.referenceObject.transform.localScale.y;
            // Example: start and pointer 6 units apart, arrow height 1 and divider 2 give 3
            // arrows. The count stays fractional, so 3.5 with one existing arrow adds 3 in the
            // loop below, and the next loop places 4 at factors 0, 1/3.5, 2/3.5 and 3/3.5.
            var numArrows = distance / arrowHeight / this.ArrowCountDivider;

            if (numArrows > pointerObjects.Count)
            {
                var arrowsLeft = numArrows - this.pointerObjects.Count;
                for (var i = 0; i < arrowsLeft; i++)
                {
                    this.AppendNewPointer(Vector3.zero);
                }
            }

            // Everything is hidden first, so arrows beyond the current count stay off when the
            // pointer moves back toward the start.
            this.HideAllArrows();
            for (var i = 0; i < numArrows; i++)
            {
                var factor = ((float)i / numArrows);
                var obj = this.pointerObjects[i];
                if (this.ScaleFactor != 1f)
                {
                    // Arrows grow linearly from scale 1 at the start toward ScaleFactor near the
                    // pointer.
                    obj.transform.localScale = Vector2.Lerp(Vector2.one, new Vector2(this.ScaleFactor, this.ScaleFactor), factor);
                }

                obj.transform.position = Vector2.Lerp(this.startPosition, destPosition, factor);
                obj.SetActive(true);

                var sr = obj.GetComponent<SpriteRenderer>();
                if (sr != null)
                {
                    sr.color = this.PointerColor;
                }
            }
            
        }

        public void Update()
        {
            if (this.IsEmpty())
            {
                return;
            }

            var destPosition = InputAbstractionLayer.GetCurrentInputPosition();

            this.Update(destPosition);
        }

        private void Update(Vector3 destPosition)
        {
            FillupToDestination(Camera.main.ScreenToWorldPoint(destPosition));

            foreach (var pointerObject in this.pointerObjects)
            {
                var directionDelta = destPosition;
                var pointerScreenPosition = Camera.main.WorldToScreenPoint(pointerObject.transform.position);
                directionDelta.x = directionDelta.x - pointerScreenPosition.x;
                directionDelta.y = directionDelta.y - pointerScreenPosition.y;

                // The direction is measured in screen space. Subtracting 90 degrees turns each
                // arrow's local up axis, not its right axis, toward the pointer.
                var angle = Mathf.Atan2(directionDelta.y, directionDelta.x) * Mathf.Rad2Deg;
                pointerObject.transform.rotation = Quaternion.Euler(0, 0, angle - 90);
            }
        }
    }
}
