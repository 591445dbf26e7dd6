// Stand-in for the Unity engine (UnityEngine.dll): Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        private static int nextId;
        [NonSerialized] private readonly int instanceId = Interlocked.Increment(ref nextId);
        [NonSerialized] internal bool destroyed;
        [NonSerialized] private string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        // Like Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
                return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            var o = other as Object;
            if (other != null && ReferenceEquals(o, null))
                return false;
            return this == o;
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            EngineLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            EngineLoop.DestroyNow(obj);
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void DestroyObject(Object obj, float t)
        {
            Destroy(obj, t);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, false);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Cloner.Clone(original, parent, worldPositionStays);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent)
            where T : Object
        {
            return (T)Cloner.Clone(original, parent, false, position, rotation);
        }

        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original, null, false);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Cloner.Clone(original, null, false, position, rotation);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        }

        // Active objects and their enabled-or-not components in the scene, like Unity's.
        public static Object[] FindObjectsOfType(Type type)
        {
            return EngineLoop.Objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => new Object[] { go }.Concat(go.components.Cast<Object>()))
                .Where(type.IsInstanceOfType).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool isAsset;
        private bool active = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (var type in components)
                AddComponent(type);
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            Attach(new Transform());
            EngineLoop.Objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws a
        /// UnityException when a tag that is not defined in the project is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed)
                    return false;
                var parent = transform.parentTransform;
                return ReferenceEquals(parent, null) ? !isAsset : parent.gameObject.activeInHierarchy;
            }
        }

        internal bool IsAsset
        {
            get { return transform.root.gameObject.isAsset; }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            var was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
                EngineLoop.ActivationChanged(this, !was);
        }

        internal void Attach(Component c)
        {
            c.gameObjectRef = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
                return type == typeof(RectTransform) ? transform.ToRectTransform() : transform;
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(req.m_Type0) == null)
                    AddComponent(req.m_Type0);
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Cloner.FillSerializedFields(c);
            var b = c as MonoBehaviour;
            if (b != null)
            {
                EngineLoop.Behaviours.Add(b);
                EngineLoop.Awaken(b);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            return components.Where(type.IsInstanceOfType).ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>(false).FirstOrDefault();
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentsInChildren<Component>(false).FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return transform.SelfAndDescendants().Where(go => includeInactive || go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        public T GetComponentInParent<T>()
        {
            return GetComponentsInParent<T>(false).FirstOrDefault();
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            for (var t = transform; !ReferenceEquals(t, null); t = t.parentTransform)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                    found.AddRange(t.gameObject.components.OfType<T>());
            }
            return found.ToArray();
        }

        public void SendMessage(string methodName, object value = null,
            SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            Message(new[] { this }, methodName, value, options);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void BroadcastMessage(string methodName, object parameter = null,
            SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            Message(transform.SelfAndDescendants().Where(go => go.activeInHierarchy), methodName, parameter, options);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            BroadcastMessage(methodName, null, options);
        }

        private static void Message(IEnumerable<GameObject> targets, string method, object value,
            SendMessageOptions options)
        {
            var received = false;
            foreach (var b in targets.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray())
                received |= EngineLoop.Send(b, method, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        /// <summary>
        /// This stub matches the whole name only, so a name containing '/' is not walked as a
        /// hierarchy path, unlike Unity, which treats such a name as a path from a root object.
        /// </summary>
        public static GameObject Find(string name)
        {
            return EngineLoop.Objects.FirstOrDefault(go => go.activeInHierarchy && go.name == name);
        }

        /// <summary>
        /// A tag that is not defined gives null here, or the first object that carries that string,
        /// unlike Unity, which throws a UnityException for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return EngineLoop.Objects.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject gameObjectRef;

        public GameObject gameObject
        {
            get { return gameObjectRef; }
        }

        public Transform transform
        {
            get { return gameObjectRef.transform; }
        }

        public override string name
        {
            get { return ReferenceEquals(gameObjectRef, null) ? base.name : gameObjectRef.name; }
            set
            {
                if (ReferenceEquals(gameObjectRef, null))
                    base.name = value;
                else
                    gameObjectRef.name = value;
            }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentsInParent<T>(includeInactive);
        }

        public void SendMessage(string methodName, object value = null,
            SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.SendMessage(methodName, value, options);
        }

        public void BroadcastMessage(string methodName, object parameter = null,
            SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.BroadcastMessage(methodName, parameter, options);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            gameObject.BroadcastMessage(methodName, null, options);
        }
    }

    public class Behaviour : Component
    {
        [SerializeField] private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                var b = this as MonoBehaviour;
                if (b == null || !gameObject.activeInHierarchy)
                    return;
                if (value)
                    EngineLoop.Awaken(b);
                else
                    EngineLoop.Disable(b);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && !destroyed && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, enableSent, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var method = EngineLoop.FindMessage(GetType(), methodName, 1);
            // This stub throws MissingMethodException when no matching method exists, unlike
            // Unity, which logs an error that the coroutine couldn't be started instead of
            // throwing.
            if (method == null)
                throw new MissingMethodException(GetType().Name, methodName);
            var args = method.GetParameters().Length == 0 ? null : new[] { value };
            var routine = (IEnumerator)method.Invoke(this, args);
            var coroutine = StartCoroutine(routine);
            if (coroutine != null)
                coroutine.MethodName = methodName;
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.Owner == this)
                routine.Finished = true;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in EngineLoop.Coroutines.Where(c => c.Owner == this && c.Routine == routine))
                c.Finished = true;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var c in EngineLoop.Coroutines.Where(c => c.Owner == this && c.MethodName == methodName))
                c.Finished = true;
        }

        public void StopAllCoroutines()
        {
            EngineLoop.StopCoroutinesOf(this);
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.AddInvoke(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            EngineLoop.CancelInvoke(this, methodName);
        }
    }

    // Instantiate: copies a GameObject with its children and components. Fields are copied as Unity
    // serializes them (public or [SerializeField], not [NonSerialized]; engine classes: all but
    // [NonSerialized]); lists and arrays are copied, references to objects inside the copied hierarchy
    // point at their copies (persistent listeners too, as Unity's do), other values are shared.
    internal static class Cloner
    {
        public static Object Clone(Object original, Transform parent, bool worldPositionStays,
            Vector3? position = null, Quaternion? rotation = null)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var component = original as Component;
            var source = original as GameObject ?? (component != null ? component.gameObject : null);
            if (source == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<object, object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>();
            var root = CopyTree(source, map);
            foreach (var pair in map.ToArray())
            {
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, map);
            }
            root.name = source.name + "(Clone)";
            root.transform.SetParent(parent, worldPositionStays, false);
            if (position.HasValue)
                root.transform.position = position.Value;
            if (rotation.HasValue)
                root.transform.rotation = rotation.Value;
            root.isAsset = false;
            if (root.activeInHierarchy)
                EngineLoop.ActivationChanged(root, true);
            return component != null ? (Object)map[component] : root;
        }

        private static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, true) { tag = source.tag, layer = source.layer };
            map[source] = copy;
            if (!source.activeSelf)
                copy.SetActive(false);
            if (source.transform is RectTransform)
                copy.AddComponent(typeof(RectTransform));
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                var b = cc as MonoBehaviour;
                if (b != null)
                    EngineLoop.Behaviours.Add(b);
                map[c] = cc;
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false, false);
                childCopy.isAsset = false;
            }
            return copy;
        }

        private static void CopyFields(object from, object to, Dictionary<object, object> map, int depth = 0)
        {
            for (var t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                var engine = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                    BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly && !engine)
                        continue;
                    if (!engine && !((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) &&
                        IsSerializable(f.FieldType)))
                        continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
                }
            }
        }

        // As Unity's serializer does, a new script's serialized fields of a class type (a list, an
        // array, a UnityEvent, a serializable class) hold an empty instance rather than null.
        internal static void FillSerializedFields(object component)
        {
            for (var t = component.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                    BindingFlags.DeclaredOnly))
                {
                    var type = f.FieldType;
                    if (f.IsNotSerialized || f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) ||
                        !IsSerializable(type) || !type.IsClass || type.IsAbstract || type == typeof(string) ||
                        typeof(Object).IsAssignableFrom(type) || f.GetValue(component) != null)
                        continue;
                    f.SetValue(component, type.IsArray ? Array.CreateInstance(type.GetElementType(), 0)
                        : type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                            null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(type, true)
                        : System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type));
                }
            }
        }

        private static bool IsSerializable(Type t)
        {
            if (t.IsArray)
                return IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) ||
                typeof(Events.UnityEventBase).IsAssignableFrom(t) ||
                t.Assembly == typeof(Object).Assembly ||
                (t.IsSerializable && !t.IsGenericType && t.Namespace != "System" && !typeof(Delegate).IsAssignableFrom(t));
        }

        private static object CopyValue(object value, Dictionary<object, object> map, int depth)
        {
            object mapped;
            if (value == null)
                return null;
            if (value is Object)
                return map.TryGetValue(value, out mapped) ? mapped : value;
            var call = value as Delegate;
            if (call != null)
                return call.Target != null && map.TryGetValue(call.Target, out mapped)
                    ? Delegate.CreateDelegate(call.GetType(), mapped, call.Method) : value;
            var array = value as Array;
            if (array != null)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (var i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map, depth), i);
                return copy;
            }
            var type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value)
                    copy.Add(CopyValue(item, map, depth));
                return copy;
            }
            if (type.IsClass && type != typeof(string) && depth < 10 && IsSerializable(type))
            {
                var copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
                CopyFields(value, copy, map, depth + 1);
                return copy;
            }
            return value;
        }
    }
}
