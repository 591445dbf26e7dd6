using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.ThirdParty.Zenlenia.Unity.Interfaces
{
    public static class InterfaceHelper
    {
        /// <summary>
        /// The scene's components that implement T (an interface), taken at the time of the call:
        /// those on active objects, or on all of the scene's objects when includeInactive.
        /// </summary>
        public static IEnumerable<T> FindObjects<T>(bool includeInactive)
        {
            var behaviours = includeInactive
                ? SceneManager.GetActiveScene().GetRootGameObjects()
                    .SelectMany(go => go.GetComponentsInChildren<MonoBehaviour>(true))
                : Object.FindObjectsOfType<MonoBehaviour>();
            return behaviours.OfType<T>().ToList();
        }
    }
}
