// Stand-in for the Unity engine (UnityEngine.dll): UnityEngine.EventSystems, the pointer event plumbing of Unity's UI.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    public class BaseEventData
    {
        /// <summary>
        /// The eventSystem argument is dropped here, while Unity's BaseEventData keeps it and reads
        /// currentInputModule and selectedObject through it.
        /// </summary>
        public BaseEventData(EventSystem eventSystem)
        {
        }

        public bool used { get; private set; }
        public void Use() { used = true; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public float distance;
        public int depth;
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public bool dragging { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public Camera enterEventCamera { get; set; }
        public Camera pressEventCamera { get; set; }
    }

    // RaycastAll hit-tests the rects of active UI graphics that are raycast targets, topmost first, treating
    // screen points as canvas points (screen-space overlay canvases).
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        protected virtual void OnEnable()
        {
            if (current == null)
                current = this;
        }

        protected virtual void OnDisable()
        {
            // Once current is cleared it stays null even if another EventSystem is still enabled,
            // whereas Unity keeps a list of the enabled ones and current falls to the next in that
            // list.
            if (current == this)
                current = null;
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var order = EngineLoop.Objects.Where(go => go.activeInHierarchy).ToList();
            var hits = Object.FindObjectsOfType<UI.Graphic>()
                .Where(g => g.raycastTarget && g.isActiveAndEnabled &&
                    RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, eventData.position, null))
                .Select(g => g.gameObject).Distinct()
                .OrderByDescending(go => Depth(go)).ThenByDescending(go => order.IndexOf(go));
            foreach (var go in hits)
                raycastResults.Add(new RaycastResult { gameObject = go });
        }

        // Later siblings draw over earlier ones: a path of sibling indices orders the hierarchy.
        private static string Depth(GameObject go)
        {
            var path = "";
            for (var t = go.transform; t != null; t = t.parent)
                path = t.GetSiblingIndex().ToString("D6") + "/" + path;
            return path;
        }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<IPointerClickHandler> pointerClickHandler
        {
            get { return (h, d) => h.OnPointerClick((PointerEventData)d); }
        }

        public static EventFunction<IPointerDownHandler> pointerDownHandler
        {
            get { return (h, d) => h.OnPointerDown((PointerEventData)d); }
        }

        public static EventFunction<IPointerUpHandler> pointerUpHandler
        {
            get { return (h, d) => h.OnPointerUp((PointerEventData)d); }
        }

        public static EventFunction<IPointerEnterHandler> pointerEnterHandler
        {
            get { return (h, d) => h.OnPointerEnter((PointerEventData)d); }
        }

        public static EventFunction<IPointerExitHandler> pointerExitHandler
        {
            get { return (h, d) => h.OnPointerExit((PointerEventData)d); }
        }

        private static IEnumerable<T> Handlers<T>(GameObject target)
        {
            return target == null || !target.activeInHierarchy
                ? Enumerable.Empty<T>()
                : target.GetComponents<Component>()
                    .Where(c => c is T && (!(c is Behaviour) || ((Behaviour)c).isActiveAndEnabled)).Cast<T>();
        }

        // Calls every enabled handler of T on target; true if there was one.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor)
            where T : IEventSystemHandler
        {
            var handlers = Handlers<T>(target).ToArray();
            foreach (var h in handlers)
            {
                try
                {
                    functor(h, eventData);
                }
                catch (Exception e)
                {
                    EngineLoop.HandleException(e);
                }
            }
            return handlers.Length > 0;
        }

        // Executes on root or the nearest parent that handles T; returns that object.
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction)
            where T : IEventSystemHandler
        {
            for (var t = root == null ? null : root.transform; t != null; t = t.parent)
            {
                if (Execute(t.gameObject, eventData, callbackFunction))
                    return t.gameObject;
            }
            return null;
        }
    }
}
