/*
 * Pairs resources, item fragments and characters with sprites in lists edited in the inspector,
 * and finds the sprite for a resource or a fragment by scanning those lists.
 */
using System.Collections.Generic;
using System.Linq;
using StormTypes.BasicTypes.Resources;
using StormTypes.Entities.Characters;
using UnityEngine;

namespace Assets.Scripts.Scenes.Shared.Windows.WorldMap
{
    /// <summary>
    /// Serializable so the inspector can show and edit these entries inside a list.
    /// </summary>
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
        /// <summary>
        /// Both lists are filled in the inspector; each lookup scans one from the start, so if two
        /// entries share a key, the earlier one wins.
        /// </summary>
        [SerializeField] private List<ResourceIconMap> MaterialIcons;
        [SerializeField] private List<ItemFragmentIconMap> FragmentIcons;


        /// <summary>
        /// A resource that has no map entry has no sprite.
        /// </summary>
        public Sprite GetMaterialIcon(StormResource r)
        {
            var resourceIconPair = MaterialIcons.FirstOrDefault(t => t.Resource == r);
            return resourceIconPair != null ? resourceIconPair.Icon : null;
        }

        /// <summary>
        /// Nor does a fragment that has no matching entry.
        /// </summary>
        public Sprite GetFragmentIcon(ItemFragment fragment)
        {
            var fragmentIconPair = FragmentIcons.FirstOrDefault(t => t.Fragment == fragment);
            return fragmentIconPair != null ? fragmentIconPair.Icon : null;
        }
    }
}
