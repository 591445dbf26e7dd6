// Stand-in for the Unity engine (UnityEngine.dll): scenes by name. A scene holds no objects here; loading one
// destroys the scene's objects and runs the build action EngineLoop.RegisterScene gave it.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; private set; }
        public bool IsValid() { return name != null; }

        // The objects at the top of the hierarchy, active or not, without prefab assets (the stand-in keeps one scene's objects).
        public GameObject[] GetRootGameObjects()
        {
            return IsValid() ? EngineLoop.Objects.Where(go => go.transform.parent == null && !go.IsAsset).ToArray() : new GameObject[0];
        }
    }

    public static class SceneManager
    {
        private static Scene active = new Scene("");
        private static string pendingName;
        private static AsyncOperation pendingOperation;

        public static Scene GetActiveScene()
        {
            return active;
        }

        // Like Unity, the load happens at the end of the current frame.
        public static void LoadScene(string sceneName)
        {
            pendingName = sceneName;
            pendingOperation = null;
        }

        // Progress rises over a few frames to 0.9 and holds there until allowSceneActivation; then the scene loads.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            pendingName = sceneName;
            return pendingOperation = new AsyncOperation();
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
            foreach (var go in EngineLoop.Objects.ToArray())
            {
                if (ReferenceEquals(go.transform.parentTransform, null) && !go.isAsset)
                    EngineLoop.DestroyNow(go);
            }
            var index = EngineLoop.Scenes.FindIndex(s => s.Key == name);
            active = new Scene(name);
            if (index >= 0 && EngineLoop.Scenes[index].Value != null)
                EngineLoop.Scenes[index].Value();
        }

        internal static void Clear()
        {
            active = new Scene("");
            pendingName = null;
            pendingOperation = null;
        }
    }
}
