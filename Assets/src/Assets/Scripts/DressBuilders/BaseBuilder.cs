using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StormTypes.Entities.Items;
using UnityEngine;

namespace Assets.Scripts.DressBuilders
{
    /// <summary>
    /// The component of a dressable item's prefab. Its public GameObject fields are the item's
    /// parts: each part is attached to the unit's bone named like the field, "[Name]" or "&lt;Name&gt;".
    /// </summary>
    public abstract class BaseBuilder : MonoBehaviour
    {
        public Sprite Icon;

        /// <summary>
        /// The item this prefab or dressed part stands for. Serialized, so instances keep it.
        /// </summary>
        [HideInInspector]
        public StormItem DomainModel;

        public abstract ItemType GetItemType();

        /// <summary>
        /// Whether the part hides the bare body parts under its bone. By default a part is drawn
        /// over them and they stay.
        /// </summary>
        public virtual bool ReplacePart(string partName)
        {
            return false;
        }

        /// <summary>
        /// Each part's name with its object; unset parts come with null.
        /// </summary>
        public IEnumerable<KeyValuePair<string, GameObject>> GetParts()
        {
            return PartFields(GetType())
                .Select(f => new KeyValuePair<string, GameObject>(f.Name, (GameObject)f.GetValue(this)))
                .ToList();
        }

        /// <summary>
        /// The part names of a builder type; none for null.
        /// </summary>
        public static IEnumerable<string> EnumPartNames(Type builderType)
        {
            return builderType == null ? Enumerable.Empty<string>() : PartFields(builderType).Select(f => f.Name).ToList();
        }

        private static IEnumerable<FieldInfo> PartFields(Type builderType)
        {
            return builderType.GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => f.FieldType == typeof(GameObject));
        }
    }
}
