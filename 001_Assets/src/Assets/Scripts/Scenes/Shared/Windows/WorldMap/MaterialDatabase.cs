using System.Collections.Generic;
using System.Linq;
using StormTypes.BasicTypes.Resources;
using StormTypes.Entities.Characters;
using UnityEngine;

namespace Assets.Scripts.Scenes.Shared.Windows.WorldMap
{
    [System.Serializable]
    public class ItemFragmentIconMap
    {
        public ItemFragment Fragment;
        public Sprite Icon;
    }

    [System.Serializable]
    public class ResourceIconMap
    {
        public StormResource Resource;
        public Sprite Icon;
    }

    [System.Serializable]
    public class CharacterIconMap
    {
        public StormCharacter Character;
        public Sprite Icon;
    }

    public class MaterialDatabase : MonoBehaviour
    {
        [SerializeField] private List<ResourceIconMap> MaterialIcons;
        [SerializeField] private List<ItemFragmentIconMap> FragmentIcons;


        /// <summary>
        /// FirstOrDefault returns null when no entry matches, so reading Icon throws for a resource
        /// that has no map entry.
        /// </summary>
        public Sprite GetMaterialIcon(StormResource r)
        {
            var resourceIconPair = MaterialIcons.FirstOrDefault(t => t.Resource == r);
            return resourceIconPair.Icon;
        }

        /// <summary>
        /// Throws for the same reason when a fragment has no matching entry.
        /// </summary>
        public Sprite GetFragmentIcon(ItemFragment r)
        {
            var resourceIconPair = FragmentIcons.FirstOrDefault(t => t.Fragment == r);
            return resourceIconPair.Icon;
        }
    }
}
