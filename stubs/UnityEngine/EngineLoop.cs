// Stand-in for the Unity engine (UnityEngine.dll): the player loop Unity runs, here driven by hand.
//
// EngineLoop is the stand-in's own API (Unity has no such class); examples and tests drive the engine with it:
//   RunFrame()                   runs one frame: time advances, WaitForFixedUpdate resumes, Start, Update,
//                                Invoke and coroutines (null, WaitForSeconds, ...), LateUpdate,
//                                scene loads, WaitForEndOfFrame resumes, then deferred Destroy calls happen.
//   RunFrames(n)                 runs n frames.
//   RunUntil(done, maxFrames)    runs frames until done() is true (checked before each frame); returns done().
//   RunSeconds(seconds)          runs frames until Time.time has advanced by seconds.
//   FrameSeconds                 game time one frame takes (default 1/30 s; Time.deltaTime = it).
//   FrameSleepMilliseconds       real time each frame sleeps (default 0), so other threads get to run.
//   Reset()                      destroys every object (OnDisable/OnDestroy run) and clears Resources' assets,
//                                PlayerPrefs, scenes, the log, time, input, pending work, settings and the
//                                platform sign-in (Social's local user is signed out again).
//   NewPrefab(name)              a GameObject kept out of the scene like a prefab asset: its components get no
//                                messages; Instantiate makes live copies. Objects parented under it join it.
//   RegisterScene(name, build)   adds a scene to the build list; build runs when the scene loads and creates
//                                the scene's objects (a scene holds nothing otherwise).
//   LogEntries, ClearLog()       every Debug message so far; EchoLog (default true) also prints them to Console.
//   ThrowExceptions              when true, an exception in a message or coroutine leaves RunFrame; when false
//                                (default, as in Unity) it is logged with Debug.LogException and the frame goes on.
// Settings Unity reads from the device are settable where they live: Application.platform, .systemLanguage,
// .identifier, .isEditor; Screen.width/height; SystemInfo; Input.mousePosition and Input.SetMouseButton.
// Assets for Resources.Load are registered with Resources.Register(path, asset).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct LogEntry
    {
        public LogType Type;
        public string Message;

        public override string ToString()
        {
            return Type + ": " + Message;
        }
    }

    public static class EngineLoop
    {
        internal enum Phase { Fixed, Update, EndOfFrame }

        private static readonly List<LogEntry> log = new List<LogEntry>();
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly List<Invocation> invocations = new List<Invocation>();
        private static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messageCache =
            new Dictionary<Type, Dictionary<string, MethodInfo>>();
        internal static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();

        public static float FrameSeconds = 1f / 30f;
        public static int FrameSleepMilliseconds;
        public static bool EchoLog = true;
        public static bool ThrowExceptions;

        public static IList<LogEntry> LogEntries
        {
            get { lock (log) return log.ToArray(); }
        }

        public static void ClearLog()
        {
            lock (log) log.Clear();
        }

        public static void RunFrame()
        {
            Time.BeginFrame(FrameSeconds);
            RunCoroutines(Phase.Fixed);
            foreach (var b in Behaviours.ToArray())
            {
                if (!b.started && b.awoken && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            SendToActive("Update", true);
            RunInvocations();
            RunCoroutines(Phase.Update);
            SendToActive("LateUpdate", true);
            SceneManager.Tick();
            RunCoroutines(Phase.EndOfFrame);
            ProcessDestroyQueue();
            if (FrameSleepMilliseconds > 0)
                System.Threading.Thread.Sleep(FrameSleepMilliseconds);
        }

        public static void RunFrames(int frames)
        {
            for (var i = 0; i < frames; i++)
                RunFrame();
        }

        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (var i = 0; i < maxFrames && !done(); i++)
                RunFrame();
            return done();
        }

        public static void RunSeconds(float seconds)
        {
            var end = Time.time + seconds;
            while (Time.time < end)
                RunFrame();
        }

        public static void Reset()
        {
            foreach (var go in Objects.ToArray())
            {
                if (!ReferenceEquals(go.transform.parentTransform, null))
                    continue;
                try
                {
                    DestroyNow(go);
                }
                catch (Exception)
                {
                    // Reset goes on whatever the scripts' OnDisable/OnDestroy throw.
                }
            }
            Objects.Clear();
            Behaviours.Clear();
            Coroutines.Clear();
            invocations.Clear();
            destroyQueue.Clear();
            Scenes.Clear();
            Resources.Clear();
            PlayerPrefs.DeleteAll();
            SceneManager.Clear();
            Time.Clear();
            Input.Clear();
            Application.Clear();
            Social.Active = new SocialPlatforms.Platform();
            Screen.width = 1920;
            Screen.height = 1080;
            FrameSeconds = 1f / 30f;
            FrameSleepMilliseconds = 0;
            ThrowExceptions = false;
            ClearLog();
        }

        public static GameObject NewPrefab(string name)
        {
            return new GameObject(name, true);
        }

        public static void RegisterScene(string name, Action build)
        {
            Scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        internal static void AddLog(LogType type, string message)
        {
            lock (log) log.Add(new LogEntry { Type = type, Message = message });
            if (EchoLog)
                Console.WriteLine(type == LogType.Log ? message : "[" + type + "] " + message);
        }

        internal static void HandleException(Exception e)
        {
            var tie = e as TargetInvocationException;
            if (tie != null && tie.InnerException != null)
                e = tie.InnerException;
            if (ThrowExceptions)
                throw new InvalidOperationException("Script exception: " + e.Message, e);
            Debug.LogException(e);
        }

        private static void SendToActive(string message, bool startedOnly, params object[] args)
        {
            foreach (var b in Behaviours.ToArray())
            {
                if ((!startedOnly || b.started) && b.isActiveAndEnabled && !b.destroyed)
                    Send(b, message, args);
            }
        }

        // Calls a message method (private ones too) if the behaviour's class declares it; it may take the
        // argument if one is given.
        internal static bool Send(MonoBehaviour target, string message, params object[] args)
        {
            var method = FindMessage(target.GetType(), message, args.Length);
            if (method == null)
                return false;
            var callArgs = method.GetParameters().Length == 0 ? null : args;
            try
            {
                var result = method.Invoke(target, callArgs);
                var routine = result as IEnumerator;
                if (routine != null)
                    target.StartCoroutine(routine);
            }
            catch (Exception e)
            {
                HandleException(e);
            }
            return true;
        }

        internal static MethodInfo FindMessage(Type type, string message, int maxParameters)
        {
            var key = message + "/" + maxParameters;
            Dictionary<string, MethodInfo> methods;
            lock (messageCache)
            {
                if (!messageCache.TryGetValue(type, out methods))
                    messageCache[type] = methods = new Dictionary<string, MethodInfo>();
                MethodInfo found;
                if (methods.TryGetValue(key, out found))
                    return found;
                for (var t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                            BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == message && m.GetParameters().Length <= maxParameters && !m.IsGenericMethod)
                        .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
                }
                methods[key] = found;
                return found;
            }
        }

        // Awake/OnEnable or OnDisable for every object under root whose activeInHierarchy became 'active'.
        internal static void ActivationChanged(GameObject root, bool active)
        {
            foreach (var go in root.transform.SelfAndDescendants().ToArray())
            {
                if (go.activeInHierarchy != active)
                    continue;
                foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (active)
                        Awaken(b);
                    else
                        Disable(b);
                }
                if (!active)
                    StopCoroutinesOf(go);
            }
        }

        internal static void Awaken(MonoBehaviour b)
        {
            if (b.destroyed || !b.gameObject.activeInHierarchy)
                return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.enableSent && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.enableSent = true;
                Send(b, "OnEnable");
            }
        }

        internal static void Disable(MonoBehaviour b)
        {
            if (!b.enableSent)
                return;
            b.enableSent = false;
            Send(b, "OnDisable");
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (ReferenceEquals(obj, null))
                return;
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        private static void ProcessDestroyQueue()
        {
            while (true)
            {
                var due = destroyQueue.Where(p => p.Value <= Time.time + 1e-5f).ToArray();
                if (due.Length == 0)
                    return;
                destroyQueue.RemoveAll(p => p.Value <= Time.time + 1e-5f);
                foreach (var pair in due)
                    DestroyNow(pair.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed)
                return;
            var go = obj as GameObject;
            var component = obj as Component;
            if (go != null)
            {
                var all = go.transform.SelfAndDescendants().ToArray();
                foreach (var each in all)
                {
                    foreach (var b in each.components.OfType<MonoBehaviour>().ToArray())
                        Disable(b);
                }
                foreach (var each in all)
                {
                    foreach (var b in each.components.OfType<MonoBehaviour>().ToArray())
                        DestroyBehaviour(b);
                }
                go.transform.Detach();
                Objects.RemoveAll(o => all.Any(each => ReferenceEquals(each, o)));
                foreach (var each in all)
                {
                    each.destroyed = true;
                    foreach (var c in each.components)
                        c.destroyed = true;
                }
            }
            else if (component is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
            }
            else if (component != null)
            {
                var b = component as MonoBehaviour;
                if (b != null)
                {
                    Disable(b);
                    DestroyBehaviour(b);
                }
                component.gameObject.components.RemoveAll(c => ReferenceEquals(c, component));
                component.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void DestroyBehaviour(MonoBehaviour b)
        {
            if (b.destroyed)
                return;
            StopCoroutinesOf(b);
            invocations.RemoveAll(i => i.Target == b);
            if (b.awoken)
                Send(b, "OnDestroy");
            Behaviours.RemoveAll(x => ReferenceEquals(x, b));
            b.destroyed = true;
        }

        // Coroutines.

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
                throw new NullReferenceException("routine is null");
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name +
                    "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(owner, routine);
            Coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        private static void RunCoroutines(Phase phase)
        {
            foreach (var c in Coroutines.ToArray())
            {
                if (!c.Finished && c.IsReady(phase))
                    c.Step();
            }
            Coroutines.RemoveAll(c => c.Finished);
        }

        internal static void StopCoroutinesOf(object ownerOrObject)
        {
            foreach (var c in Coroutines)
            {
                if (ReferenceEquals(c.Owner, ownerOrObject) || ReferenceEquals(c.Owner.gameObject, ownerOrObject))
                    c.Finished = true;
            }
        }

        // Invoke.

        private class Invocation
        {
            public MonoBehaviour Target;
            public string Method;
            public float At;
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay)
        {
            invocations.Add(new Invocation { Target = target, Method = method, At = Time.time + delay });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invocations.RemoveAll(i => i.Target == target && i.Method == method);
        }

        private static void RunInvocations()
        {
            foreach (var i in invocations.OrderBy(i => i.At).ToArray())
            {
                if (i.At > Time.time + 1e-5f || !invocations.Contains(i))
                    continue;
                invocations.Remove(i);
                if (i.Target.destroyed)
                    continue;
                if (FindMessage(i.Target.GetType(), i.Method, 0) == null)
                    Debug.LogError("Trying to Invoke method: " + i.Target.GetType().Name + "." + i.Method +
                        " couldn't be called.");
                else
                    Send(i.Target, i.Method);
            }
        }
    }
}
