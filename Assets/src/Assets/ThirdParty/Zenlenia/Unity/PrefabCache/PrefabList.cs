using UnityEngine;

namespace Assets.ThirdParty.Zenlenia.Unity.PrefabCache
{
    /// <summary>
    /// The game's prefabs, found by PrefabName or by game id. A game id is the string form of a
    /// character, item, skill or effect id, and it is the prefab's name as well (PrefabName.AssasinNishad
    /// and the game id "AssasinNishad" are one prefab). Prefabs are engine assets, loaded through
    /// Resources from the folder <see cref="ResourcesFolder"/>: "Prefabs/AssasinNishad".
    /// A missing prefab loads as null.
    /// </summary>
    public static class PrefabList
    {
        public const string ResourcesFolder = "Prefabs";

        /// <summary>
        /// True once PrefabListLoader has gone through the list.
        /// </summary>
        public static bool Initialized { get; internal set; }

        /// <summary>
        /// The Resources path of a prefab name or game id.
        /// </summary>
        public static string PathOf(string prefabNameOrGameId)
        {
            return ResourcesFolder + "/" + prefabNameOrGameId;
        }

        public static GameObject GetPrefabByName(this PrefabName name)
        {
            return Resources.Load<GameObject>(PathOf(name.ToString()));
        }

        /// <summary>
        /// The T component of the prefab, or null when the prefab or the component is missing.
        /// </summary>
        public static T GetPrefabByName<T>(this PrefabName name) where T : Component
        {
            return ComponentOf<T>(GetPrefabByName(name));
        }

        public static GameObject LoadUsingPrefabName(this PrefabName name)
        {
            return GetPrefabByName(name);
        }

        public static GameObject LoadUsingGameId(this string gameId)
        {
            return string.IsNullOrEmpty(gameId) ? null : Resources.Load<GameObject>(PathOf(gameId));
        }

        public static T LoadUsingGameId<T>(this string gameId) where T : Component
        {
            return ComponentOf<T>(LoadUsingGameId(gameId));
        }

        /// <summary>
        /// A new instance under parent (at the scene root when parent is null), keeping the
        /// prefab's local position, rotation and scale; null, with an error logged, when the
        /// prefab is missing.
        /// </summary>
        public static GameObject InstantiateUsingPrefabName(this PrefabName name, GameObject parent)
        {
            return InstantiateUnder(GetPrefabByName(name), name.ToString(), parent);
        }

        public static T InstantiateUsingPrefabName<T>(this PrefabName name, GameObject parent) where T : Component
        {
            return ComponentOf<T>(InstantiateUsingPrefabName(name, parent));
        }

        public static GameObject InstantiateUsingGameId(this string gameId, GameObject parent)
        {
            return InstantiateUnder(LoadUsingGameId(gameId), gameId, parent);
        }

        public static T InstantiateUsingGameId<T>(this string gameId, GameObject parent) where T : Component
        {
            return ComponentOf<T>(InstantiateUsingGameId(gameId, parent));
        }

        private static GameObject InstantiateUnder(GameObject prefab, string prefabName, GameObject parent)
        {
            if (prefab == null)
            {
                Debug.LogError("PrefabList: no prefab " + PathOf(prefabName));
                return null;
            }

            return parent != null ? Object.Instantiate(prefab, parent.transform) : Object.Instantiate(prefab);
        }

        private static T ComponentOf<T>(GameObject go) where T : Component
        {
            return go != null ? go.GetComponent<T>() : null;
        }
    }
}
