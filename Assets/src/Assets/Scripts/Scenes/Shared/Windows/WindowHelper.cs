/*
 * Pushes a window prefab onto the overlay through ApiWindowManager, either the one passed in or
 * the serialized WindowToSpawn.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.Shared.Windows
{
    public class WindowHelper : MonoBehaviour
    {
        [SerializeField] private GameObject WindowToSpawn;

        public void Spawn(GameObject w)
        {
            ApiWindowManager.PrefabToOverlayScreen(w);
        }

        public void Spawn()
        {
            Spawn(WindowToSpawn);
        }
    }
}
