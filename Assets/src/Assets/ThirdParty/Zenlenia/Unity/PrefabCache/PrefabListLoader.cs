using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace Assets.ThirdParty.Zenlenia.Unity.PrefabCache
{
    /// <summary>
    /// Scene component that loads every PrefabName's prefab a batch per frame, so the loading
    /// screen can show progress; when done, PrefabList is Initialized. The state is static and
    /// outlives scene loads, so a loader in a later scene does not load again.
    /// </summary>
    public class PrefabListLoader : MonoBehaviour
    {
        public int PrefabsPerFrame = 50;

        /// <summary>
        /// From 0 to 1.
        /// </summary>
        public static float LoadingProgress { get; private set; }

        public static bool IsLoadingDone { get; private set; }

        // The loader at work; a destroyed one reads as null, so the next loader starts over.
        private static PrefabListLoader current;

        private void Start()
        {
            if (!IsLoadingDone && current == null)
            {
                current = this;
                StartCoroutine(LoadAll());
            }
        }

        private IEnumerator LoadAll()
        {
            var names = Enum.GetValues(typeof(PrefabName)).Cast<PrefabName>().ToList();
            for (var i = 0; i < names.Count; i++)
            {
                // Missing prefabs are skipped here; asking for one later logs the error.
                names[i].GetPrefabByName();
                LoadingProgress = (float)(i + 1) / names.Count;
                if ((i + 1) % Mathf.Max(1, PrefabsPerFrame) == 0)
                {
                    yield return null;
                }
            }

            LoadingProgress = 1f;
            IsLoadingDone = true;
            PrefabList.Initialized = true;
            current = null;
        }
    }
}
