using Assets.Scripts.Scenes.Shared.Windows;
using UnityEngine;

namespace Assets.Scripts.Scenes.Shared.Extensions
{
    public static class WindowExtensions
    {
        /// <summary>
        /// The prefab's copy shown as a full-screen overlay, through ApiWindowManager.
        /// </summary>
        public static T InstantiateAsOverlayFullScreen<T>(this GameObject prefab)
        {
            return ApiWindowManager.InstantiateAsOverlayFullScreen<T>(prefab);
        }
    }
}
