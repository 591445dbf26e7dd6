// Stand-in for the Unity engine (UnityEngine.dll): Transform and RectTransform hierarchy with real arithmetic.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        private Vector3 m_LocalPosition;
        private Quaternion m_LocalRotation = Quaternion.identity;
        private Vector3 m_LocalScale = Vector3.one;

        protected internal Transform()
        {
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set
            {
                localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
            }
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            var p = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parentTransform == null ? p : parentTransform.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            var p = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            return Divide(Quaternion.Inverse(localRotation) * (p - localPosition), localScale);
        }

        private static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            SetParent(p, worldPositionStays, true);
        }

        // Reparents; Awake/OnEnable or OnDisable follow if activeInHierarchy changes (notify).
        internal void SetParent(Transform p, bool worldPositionStays, bool notify)
        {
            if (ReferenceEquals(p, parentTransform))
                return;
            if (!ReferenceEquals(p, null) && p.IsChildOf(this))
                throw new InvalidOperationException("A transform cannot be parented under its own child.");
            var was = gameObject.activeInHierarchy;
            Vector3 pos = position, scale = lossyScale;
            var rot = rotation;
            Detach();
            parentTransform = p;
            if (!ReferenceEquals(p, null))
                p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                localScale = ReferenceEquals(p, null) ? scale : Divide(scale, p.lossyScale);
            }
            if (notify && was != gameObject.activeInHierarchy)
                EngineLoop.ActivationChanged(gameObject, !was);
        }

        internal void Detach()
        {
            if (!ReferenceEquals(parentTransform, null))
                parentTransform.children.Remove(this);
            parentTransform = null;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // A child by name, or a path of names separated by '/'; inactive children are found too.
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null)
                    return null;
            }
            return t;
        }

        public bool IsChildOf(Transform p)
        {
            for (var t = this; !ReferenceEquals(t, null); t = t.parentTransform)
            {
                if (ReferenceEquals(t, p))
                    return true;
            }
            return false;
        }

        public int GetSiblingIndex()
        {
            // A root transform always reports 0 in this stub, while Unity returns its index among
            // the scene's root objects.
            return parentTransform == null ? 0 : parentTransform.children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            // A root transform is never reordered in this stub; Unity moves it among the scene's
            // root objects.
            if (ReferenceEquals(parentTransform, null))
                return;
            var list = parentTransform.children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return gameObject;
            foreach (var c in children.ToArray())
            {
                foreach (var go in c.SelfAndDescendants())
                    yield return go;
            }
        }

        // A GameObject that gets a RectTransform has it in place of its Transform, as in Unity.
        internal RectTransform ToRectTransform()
        {
            var rt = this as RectTransform;
            if (rt != null)
                return rt;
            rt = new RectTransform
            {
                parentTransform = parentTransform,
                m_LocalPosition = m_LocalPosition,
                m_LocalRotation = m_LocalRotation,
                m_LocalScale = m_LocalScale
            };
            rt.children.AddRange(children);
            foreach (var c in children)
                c.parentTransform = rt;
            if (!ReferenceEquals(parentTransform, null))
                parentTransform.children[parentTransform.children.IndexOf(this)] = rt;
            rt.gameObjectRef = gameObject;
            gameObject.components[0] = rt;
            destroyed = true;
            return rt;
        }
    }

    public sealed class RectTransform : Transform
    {
        private Vector2 m_SizeDelta = new Vector2(100, 100);
        private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
        public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }

        /// <summary>
        /// Built from sizeDelta and pivot alone, since this stub has no anchors; Unity also adds
        /// the parent's anchor span, so the two agree only where anchorMin equals anchorMax.
        /// </summary>
        public Rect rect
        {
            get
            {
                return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
            }
        }

        public void GetLocalCorners(Vector3[] corners)
        {
            var r = rect;
            corners[0] = new Vector3(r.xMin, r.yMin);
            corners[1] = new Vector3(r.xMin, r.yMax);
            corners[2] = new Vector3(r.xMax, r.yMax);
            corners[3] = new Vector3(r.xMax, r.yMin);
        }

        public void GetWorldCorners(Vector3[] corners)
        {
            GetLocalCorners(corners);
            for (var i = 0; i < 4; i++)
                corners[i] = TransformPoint(corners[i]);
        }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
        }

        /// <summary>
        /// This stub always returns true and with a camera uses ScreenToWorldPoint, whereas Unity
        /// casts a ray onto the rectangle's plane and returns false when the ray misses it.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam,
            out Vector2 localPoint)
        {
            var world = cam == null
                ? new Vector3(screenPoint.x, screenPoint.y, rect.position.z)
                : cam.ScreenToWorldPoint(screenPoint);
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            return RectangleContainsScreenPoint(rect, screenPoint, null);
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local) && rect.rect.Contains(local);
        }

        public static Bounds CalculateRelativeRectTransformBounds(Transform trans)
        {
            return CalculateRelativeRectTransformBounds(trans, trans);
        }

        // The box, in root's space, around the corners of every active RectTransform under child.
        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            var rects = child.GetComponentsInChildren<RectTransform>(false);
            if (rects.Length == 0)
                return new Bounds(Vector3.zero, Vector3.zero);
            var corners = new Vector3[4];
            var bounds = new Bounds(root.InverseTransformPoint(rects[0].position), Vector3.zero);
            foreach (var r in rects)
            {
                r.GetWorldCorners(corners);
                foreach (var c in corners)
                    bounds.Encapsulate(root.InverseTransformPoint(c));
            }
            return bounds;
        }
    }
}
