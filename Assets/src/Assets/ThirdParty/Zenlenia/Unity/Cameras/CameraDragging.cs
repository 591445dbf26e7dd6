using Assets.ThirdParty.Zenlenia.Unity.InputSystem;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.ThirdParty.Zenlenia.Unity.Cameras
{
    /// <summary>
    /// Moves the orthographic camera it sits on (or the main camera) by dragging the pointer, and
    /// keeps the camera's view inside Bounds. A drag that starts over UI does not move it.
    /// </summary>
    public class CameraDragging : MonoBehaviour
    {
        /// <summary>
        /// The world area the view must stay inside; a rect without size leaves the camera free.
        /// </summary>
        public Rect Bounds;

        private bool dragging;
        private Vector3 grabbedWorldPoint;

        public bool IsDragging
        {
            get { return dragging; }
        }

        private Camera AttachedCamera
        {
            get
            {
                var own = GetComponent<Camera>();
                return own != null ? own : Camera.main;
            }
        }

        private void Update()
        {
            var camera = AttachedCamera;
            if (camera == null || !InputAbstractionLayer.IsPointerButtonDown())
            {
                dragging = false;
                return;
            }

            var pointer = camera.ScreenToWorldPoint(InputAbstractionLayer.GetCurrentInputPosition());
            if (!dragging)
            {
                if (EventSystem.current.IsPointerOverUiObject())
                {
                    return;
                }

                // The grabbed point stays under the pointer while the drag lasts.
                dragging = true;
                grabbedWorldPoint = pointer;
                return;
            }

            var delta = grabbedWorldPoint - pointer;
            camera.transform.position += new Vector3(delta.x, delta.y, 0f);
            CheckCameraBounds();
        }

        /// <summary>
        /// Moves the camera to the x and y of position unless the player is dragging it; returns
        /// whether it moved.
        /// </summary>
        public bool TrySetCameraTo(Vector3 position)
        {
            var camera = AttachedCamera;
            if (dragging || camera == null)
            {
                return false;
            }

            camera.transform.position = new Vector3(position.x, position.y, camera.transform.position.z);
            CheckCameraBounds();
            return true;
        }

        /// <summary>
        /// Shifts the camera back so its view lies inside Bounds; a view larger than Bounds is
        /// centred on them.
        /// </summary>
        public void CheckCameraBounds()
        {
            var camera = AttachedCamera;
            if (camera == null || Bounds.width <= 0f || Bounds.height <= 0f)
            {
                return;
            }

            var halfHeight = camera.orthographicSize;
            var halfWidth = halfHeight * camera.aspect;
            var position = camera.transform.position;
            camera.transform.position = new Vector3(
                Clamp(position.x, Bounds.xMin + halfWidth, Bounds.xMax - halfWidth),
                Clamp(position.y, Bounds.yMin + halfHeight, Bounds.yMax - halfHeight),
                position.z);
        }

        private static float Clamp(float value, float min, float max)
        {
            return min > max ? (min + max) / 2f : Mathf.Clamp(value, min, max);
        }
    }
}
