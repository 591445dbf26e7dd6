// Stand-in for the Unity engine (UnityEngine.dll): scenes by name. A scene holds no objects here; loading one
// destroys the objects not kept with DontDestroyOnLoad and runs the build action EngineLoop.RegisterScene gave it.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; private set; }
        public int buildIndex { get; private set; }
        public bool isLoaded { get { return name != null; } }
        public bool IsValid() { return name != null; }

        // The objects at the top of the hierarchy, active or not, without prefab assets (the stand-in keeps one scene's objects).
        public GameObject[] GetRootGameObjects()
        {
            return IsValid() ? EngineLoop.Objects.Where(go => go.transform.parent == null && !go.IsAsset).ToArray() : new GameObject[0];
        }
    }

    public static class SceneManager
    {
        private static Scene active = new Scene("", -1);
        private static string pendingName;
        private static AsyncOperation pendingOperation;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        public static int sceneCountInBuildSettings { get { return EngineLoop.Scenes.Count; } }

        public static Scene GetActiveScene()
        {
            return active;
        }

        // Like Unity, the load happens at the end of the current frame.
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            pendingName = sceneName;
            pendingOperation = null;
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            LoadScene(EngineLoop.Scenes[sceneBuildIndex].Key, mode);
        }

        // Progress rises over a few frames to 0.9 and holds there until allowSceneActivation; then the scene loads.
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            pendingName = sceneName;
            return pendingOperation = new AsyncOperation();
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            return LoadSceneAsync(EngineLoop.Scenes[sceneBuildIndex].Key, mode);
        }

        internal static void Tick()
        {
            if (pendingName == null)
                return;
            var operation = pendingOperation;
            if (operation != null)
            {
                operation.progress = Mathf.Min(0.9f, operation.progress + 0.3f);
                if (operation.progress < 0.9f || !operation.allowSceneActivation)
                    return;
            }
            var name = pendingName;
            pendingName = null;
            pendingOperation = null;
            Load(name);
            if (operation != null)
                operation.Complete();
        }

        private static void Load(string name)
        {
            var old = active;
            foreach (var go in EngineLoop.Objects.ToArray())
            {
                if (ReferenceEquals(go.transform.parentTransform, null) && !go.isAsset && !go.dontDestroyOnLoad)
                    EngineLoop.DestroyNow(go);
            }
            if (sceneUnloaded != null && old.name != "")
                sceneUnloaded(old);
            var index = EngineLoop.Scenes.FindIndex(s => s.Key == name);
            active = new Scene(name, index);
            Time.LevelLoaded();
            if (index >= 0 && EngineLoop.Scenes[index].Value != null)
                EngineLoop.Scenes[index].Value();
            if (activeSceneChanged != null)
                activeSceneChanged(old, active);
            if (sceneLoaded != null)
                sceneLoaded(active, LoadSceneMode.Single);
        }

        internal static void Clear()
        {
            active = new Scene("", -1);
            pendingName = null;
            pendingOperation = null;
        }
    }
}
