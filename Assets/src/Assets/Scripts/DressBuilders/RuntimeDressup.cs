/*
 * Holds references to five equipment builders, one per main kind, and runs in edit mode too; it
 * has no logic of its own.
 */
using UnityEngine;

namespace Assets.Scripts.DressBuilders
{
    [ExecuteInEditMode]
    public class RuntimeDressup : MonoBehaviour
    {
        public HelmetBuilder HelmetSet;
        public WeaponBuilder WeaponSet;
        public GloveBuilder GloveSet;
        public ArmorBuilder ArmorSet;
        public BootsBuilder BootsSet;
    }
}
