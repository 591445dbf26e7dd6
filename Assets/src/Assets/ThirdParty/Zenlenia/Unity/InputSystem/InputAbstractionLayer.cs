using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.ThirdParty.Zenlenia.Unity.InputSystem
{
    /// <summary>
    /// One pointer for mouse and touch: the first touch when there is one, else the mouse.
    /// </summary>
    public static class InputAbstractionLayer
    {
        /// <summary>
        /// True in every frame the pointer is held, not only the first.
        /// </summary>
        public static bool IsPointerButtonDown()
        {
            return Input.touchCount > 0 || Input.GetMouseButton(0);
        }

        /// <summary>
        /// The pointer's position in screen pixels.
        /// </summary>
        public static Vector2 GetCurrentInputPosition()
        {
            return Input.touchCount > 0 ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
        }

        /// <summary>
        /// Whether a UI element lies under the pointer; false when there is no event system.
        /// </summary>
        public static bool IsPointerOverUiObject(this EventSystem eventSystem)
        {
            if (eventSystem == null)
            {
                return false;
            }

            var results = new List<RaycastResult>();
            eventSystem.RaycastAll(new PointerEventData(eventSystem) { position = GetCurrentInputPosition() }, results);
            return results.Count > 0;
        }
    }
}
