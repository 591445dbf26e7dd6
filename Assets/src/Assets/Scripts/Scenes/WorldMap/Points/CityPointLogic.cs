/*
 * Drives the marker for the player's current city on the world map. On start it centres the camera
 * on the marker, and a click loads the group camp scene. PromoteTo walks the marker to a new
 * city's position. During the walk, API events are paused and the camera follows the marker.
 * OnDisable resumes the events if the walk was cut short, so a pause is never left in place.
 */
using System.Collections;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.LoadingScreen;
using Assets.ThirdParty.Zenlenia.Unity.Cameras;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.Messages.FromServer.World;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Scenes.WorldMap.Points
{
    public class CityPointLogic : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        Animator animator;
        
        [SerializeField]
        float WalkSpeedBoost = 1.5f;

        [SerializeField] 
        float CameraOrthographicPositionForWalk = 2.56f;

        /// <summary>
        /// Set only while the promotion routine holds API events paused. OnDisable reads it to
        /// decide whether the events still need resuming.
        /// </summary>
        private bool walking;
        
        public void Start()
        {
            Camera.main.gameObject.SetXYPosition(gameObject.transform.position);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            AsyncLevelLoader.LoadSceneUsingLoadingScreen(GameScene.GroupCamp);
        }

        public void PromoteTo(Vector3 newCityPosition)
        {
            StartCoroutine(PromoteAnimationRoutine(newCityPosition));
        }

        /// <summary>
        /// API events stay paused for the whole walk and resume at the very end, or in OnDisable
        /// if the routine is stopped early.
        /// </summary>
        public IEnumerator PromoteAnimationRoutine(Vector3 newCityPosition)
        {
            walking = true;
            StormApiWrapper.PauseApiEvents();
            
            // Can be null. The camera then stays where it is while the marker walks.
            var cameraDragging = FindObjectOfType<CameraDragging>();
            
            const string walkAnim = "Walk";
            animator.SetBool(walkAnim, true);

            yield return new WaitForSeconds(1);

            // The marker keeps its own z: it walks in x and y only.
            newCityPosition.z = transform.position.z;
            // MoveTowards never overshoots, so the position lands on the target exactly. Unity's
            // approximate Vector3 comparison then ends the loop.
            while (transform.position != newCityPosition)
            {
                float step = WalkSpeedBoost*Time.deltaTime; 
                Vector3 newPosition = Vector3.MoveTowards(transform.position, newCityPosition, step);
                gameObject.SetXYPosition(newPosition);
                Camera.main.orthographicSize = CameraOrthographicPositionForWalk;
                if (cameraDragging != null)
                {
                    cameraDragging.TrySetCameraTo(newPosition);
                }
                
                yield return new WaitForEndOfFrame();
            }

            animator.SetBool(walkAnim, false);
            yield return new WaitForSeconds(1);
            
            // The flag is cleared before resuming, so a later OnDisable does not resume the events
            // a second time.
            walking = false;
            StormApiWrapper.ResumeApiEvents();
        }

        private void OnDisable()
        {
            if (walking)
            {
                walking = false;
                StormApiWrapper.ResumeApiEvents();
            }
        }
    }
}
