using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.ThirdParty.Zenlenia.Unity.Extensions
{
    /// <summary>
    /// Hierarchy and transform helpers for GameObjects. Child enumerations include inactive
    /// children unless their name says Active.
    /// </summary>
    public static class GameObjectExtensions
    {
        /// <summary>
        /// The direct children.
        /// </summary>
        public static IEnumerable<GameObject> EnumerateTopChild(this GameObject go)
        {
            return Enumerable.Range(0, go.transform.childCount)
                .Select(i => go.transform.GetChild(i).gameObject).ToList();
        }

        /// <summary>
        /// The direct children that are active themselves.
        /// </summary>
        public static IEnumerable<GameObject> EnumerateTopActiveChild(this GameObject go)
        {
            return go.EnumerateTopChild().Where(t => t.activeSelf).ToList();
        }

        public static int ActiveChildCount(this GameObject go)
        {
            return go.EnumerateTopActiveChild().Count();
        }

        /// <summary>
        /// Every object below go, depth first, without go itself.
        /// </summary>
        public static IEnumerable<GameObject> EnumerateAllChild(this GameObject go)
        {
            var result = new List<GameObject>();
            foreach (var child in go.EnumerateTopChild())
            {
                result.Add(child);
                result.AddRange(child.EnumerateAllChild());
            }

            return result;
        }

        /// <summary>
        /// The T components of go and of everything below it; T may be an interface.
        /// </summary>
        public static IEnumerable<T> EnumerateAllChildComponents<T>(this GameObject go)
        {
            return go.GetComponentsInChildren<Component>(true).OfType<T>().ToList();
        }

        /// <summary>
        /// Takes the children out of go at once (so go is empty for the rest of the frame) and
        /// destroys them.
        /// </summary>
        public static void DestroyAllChildrens(this GameObject go)
        {
            foreach (var child in go.EnumerateTopChild())
            {
                child.transform.SetParent(null, false);
                Object.Destroy(child);
            }
        }

        /// <summary>
        /// Whether go is parent or lies below it.
        /// </summary>
        public static bool IsChildOf(this GameObject go, GameObject parent)
        {
            return parent != null && go.transform.IsChildOf(parent.transform);
        }

        public static T GetOrAddComponent<T>(this GameObject go) where T : Component
        {
            var component = go.GetComponent<T>();
            return component != null ? component : go.AddComponent<T>();
        }

        /// <summary>
        /// Puts go under parent and resets its local position, rotation and scale; returns go.
        /// </summary>
        public static GameObject FitTo(this GameObject go, GameObject parent)
        {
            go.transform.SetParent(parent != null ? parent.transform : null, false);
            go.ResetPSR();
            return go;
        }

        /// <summary>
        /// A new instance of prefab, created under parent and fitted to it.
        /// </summary>
        public static GameObject InstantiateWithFitTo(this GameObject prefab, GameObject parent)
        {
            var instance = parent != null ? Object.Instantiate(prefab, parent.transform) : Object.Instantiate(prefab);
            instance.ResetPSR();
            return instance;
        }

        /// <summary>
        /// The T component of a new instance of prefab fitted to parent.
        /// </summary>
        public static T InstantiateWithFitTo<T>(this GameObject prefab, GameObject parent) where T : Component
        {
            return prefab.InstantiateWithFitTo(parent).GetComponent<T>();
        }

        /// <summary>
        /// Resets local position, rotation and scale.
        /// </summary>
        public static void ResetPSR(this GameObject go)
        {
            go.ResetPosition();
            go.transform.localRotation = Quaternion.identity;
            go.ResetScale();
        }

        public static void ResetPosition(this GameObject go)
        {
            go.transform.localPosition = Vector3.zero;
        }

        public static void ResetScale(this GameObject go)
        {
            go.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Moves go to the world x and y of position, keeping its own z.
        /// </summary>
        public static void SetXYPosition(this GameObject go, Vector3 position)
        {
            go.transform.position = new Vector3(position.x, position.y, go.transform.position.z);
        }

        /// <summary>
        /// Mirrors go by negating its local x scale.
        /// </summary>
        public static void HorizontalFlip(this GameObject go)
        {
            var scale = go.transform.localScale;
            go.transform.localScale = new Vector3(-scale.x, scale.y, scale.z);
        }

        /// <summary>
        /// Hides or shows go: through its CanvasGroup when it has one (go stays active, invisible
        /// and ignoring the pointer), else by deactivating it.
        /// </summary>
        public static void Hide(this GameObject go, bool hide)
        {
            var group = go.GetComponent<CanvasGroup>();
            if (group == null)
            {
                go.SetActive(!hide);
                return;
            }

            group.alpha = hide ? 0f : 1f;
            group.interactable = !hide;
            group.blocksRaycasts = !hide;
        }

        public static bool IsHidden(this GameObject go)
        {
            var group = go.GetComponent<CanvasGroup>();
            return group == null ? !go.activeSelf : group.alpha <= 0f;
        }

        /// <summary>
        /// Deactivates and activates go again, which restarts its OnEnable work and animations.
        /// </summary>
        public static void DisableThenEnable(this GameObject go)
        {
            go.SetActive(false);
            go.SetActive(true);
        }
    }
}
