/*
 * Lets pointer events on a UI overlay reach the object beneath it. Each handled event raycasts
 * through the current EventSystem and skips hits on this object or anything under its parent. It
 * re-sends the event to the first remaining hit, walking up that hit's hierarchy. Clicks also
 * raise OnClickPassedThrough or OnClickCantPassThrough, depending on whether such an object was
 * found.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Scenes.Battle;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using ImmGate.Base.Events;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Tutorials
{
    public class RaycastThroughUi : UnityEngine.MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        public UnityEngine.Events.UnityEvent OnClickPassedThrough = new UnityEngine.Events.UnityEvent();
        public UnityEngine.Events.UnityEvent OnClickCantPassThrough = new UnityEngine.Events.UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            PassThrough(eventData, ExecuteEvents.pointerClickHandler, go =>
            {
                OnClickPassedThrough.Invoke();
            },() =>
            {
                OnClickCantPassThrough.Invoke();
            });
        }

        /// <summary>
        /// Uses the parent as the group boundary, so this object must have a parent transform.
        /// </summary>
        private bool IsElementOfSameHierarchyLevel(GameObject go)
        {
            return (go == gameObject || go.IsChildOf(gameObject.transform.parent.gameObject));
        }
        /// <summary>
        /// RaycastAll returns hits sorted nearest first, so this yields the topmost hit outside
        /// this group. It returns null when only this group was hit or nothing was hit.
        /// </summary>
        public GameObject GetUnderlayingObject(PointerEventData eventData)
        {
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(eventData, results);
            foreach (var result in results)
            {
                if (IsElementOfSameHierarchyLevel(result.gameObject))
                {
                    //Found myself, skip
                    continue;
                }

                return result.gameObject;
            }

            return null;
        }
        
        private void PassThrough<T>(PointerEventData eventData, ExecuteEvents.EventFunction<T> eventFunction
        ,Action<GameObject> callbackAction = null, Action notFoundAction = null) where T : IEventSystemHandler
        {
            var go = GetUnderlayingObject(eventData);
            
            if (go != null)
            {
                // ExecuteHierarchy climbs from the hit object to the first ancestor that handles
                // this event type.
                ExecuteEvents.ExecuteHierarchy(go, eventData, eventFunction);
                callbackAction?.Invoke(go);
            }
            else
            {
                notFoundAction?.Invoke();
            }
        }
        
        /// <summary>
        /// Down, up, enter and exit are forwarded the same way as clicks but with no callbacks.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            PassThrough(eventData, ExecuteEvents.pointerDownHandler);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            PassThrough(eventData, ExecuteEvents.pointerUpHandler);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            PassThrough(eventData, ExecuteEvents.pointerEnterHandler);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            PassThrough(eventData, ExecuteEvents.pointerExitHandler);
        }
    }
}
