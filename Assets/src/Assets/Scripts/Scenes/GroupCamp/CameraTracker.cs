/*
 * Moves and zooms an orthographic camera toward the pivot of the unit passed to the static
 * TrackObject(GameObject), and back to its starting position and size when no usable target is
 * set. Start records the starting position and orthographic size, then launches the TrackObject
 * coroutine, which loops once per frame. OnDisable stops the coroutine, and OnEnable restarts it
 * once Start has run. The tracked object and the last focused object are static, so every instance
 * shares them until Reset clears them. Each move fires ZoomInStarted, tweens over 0.25 seconds,
 * then fires OnObjectGotAFocus.
 */
using Assets.Scripts.GameEntities;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Scenes.GroupCamp
{
    public class CameraTracker : MonoBehaviour
    {
        public UnityEvent ZoomInStarted;
        public MyIntEvent OnObjectGotAFocus;

        [SerializeField]
        public GameObject Local_ObjectInFocus;
        [SerializeField]
        GameObject Local_objectToTrack = null;
        [SerializeField]
        public static GameObject ObjectInFocus;
        [SerializeField]
        static GameObject objectToTrack = null;
        Vector3 startedPosition;
        Camera attachedCamera;
        float startedOrthographicSize;

        public float ZoomOrthographicSize = 5;
        public Vector3 ZoomOffset = Vector3.zero;

        private void OnDisable()
        {
            StopAllCoroutines();
        }

        /// <summary>
        /// Restarts the tracking OnDisable stopped; the first start is left to Start.
        /// </summary>
        private void OnEnable()
        {
            if (attachedCamera != null)
                StartCoroutine(TrackObject());
        }
        /// <summary>
        /// Clears both static targets, so every tracker heads back to its start position on its
        /// next pass.
        /// </summary>
        public static void Reset()
        {
            ObjectInFocus = null;
            objectToTrack = null;
        }

        void Start()
        {
            attachedCamera = GetComponent<Camera>();
            startedPosition = transform.position;
            startedOrthographicSize = attachedCamera.orthographicSize;
            StartCoroutine(TrackObject());
        }

        public static void TrackObject(GameObject obj)
        {
            objectToTrack = obj;
            Debug.Log("public static void TrackObject(GameObject obj)");
            Debug.Log(objectToTrack);
        }

        /// <summary>
        /// Runs while the component is enabled: stopped by OnDisable and started again by OnEnable.
        /// </summary>
        public IEnumerator TrackObject()
        {
            while (true)
            {
                Vector3 destination = startedPosition;
                float destinationSize = startedOrthographicSize;

                // No target, no GameUnit or no Pivot leaves the destination at the start position
                // and size, so the camera zooms back out.
                if (objectToTrack != null)
                {
                    GameUnit objUnit = objectToTrack.GetComponent<GameUnit>();
                    if (objUnit != null)
                    {
                        GameObject unitPivot = objUnit.Pivot;
                        if (unitPivot != null)
                        {
                            // The Vector2 cast drops z: a pivot at (3, 4, -10) with a zero offset
                            // gives (3, 4, 0) as the destination.
                            destination = (Vector2)(unitPivot.transform.position + ZoomOffset);
                            destinationSize = ZoomOrthographicSize;
                        }
                    }
                }

                // Distance is measured in x and y only. Within 0.2 units the camera counts as
                // arrived and polls every 0.1 seconds, so a size difference alone does not start a
                // tween.
                if (Vector2.Distance(transform.position, destination) < 0.2f)
                {
                    yield return new WaitForSeconds(0.1f);
                }
                else
                {
                    var origSize = attachedCamera.orthographicSize;
                    var origPos = this.gameObject.transform.position;
                    (ZoomInStarted).Invoke();
                    // The tween starts from the camera's current position and size, and the loop
                    // waits on it before firing the focus event.
                    yield return gameObject.LerpInSeconds(delegate (float t)
                    {
                        var orth = Mathf.LerpAngle(origSize, destinationSize, t);
                        attachedCamera.orthographicSize = orth;
                        this.gameObject.transform.position = Vector3.Lerp(origPos, destination, t);
                    }, 0.25f);

                    (OnObjectGotAFocus).Invoke(objectToTrack);
                    // This also runs when the target was null, so the focus becomes null after
                    // zooming back out.
                    ObjectInFocus = objectToTrack;

                    Local_ObjectInFocus = ObjectInFocus;
                }
                yield return 0;
            }
        }
    }
}
