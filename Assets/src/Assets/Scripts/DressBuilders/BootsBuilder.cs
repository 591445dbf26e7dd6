using StormTypes.Entities.Items;
using UnityEngine;

namespace Assets.Scripts.DressBuilders
{
    /// <summary>
    /// Boots: every part takes the place of the bare leg part under its bone.
    /// </summary>
    [RequireComponent(typeof(SpriteRenderer))]
    public class BootsBuilder : BaseBuilder
    {
        public GameObject FrontShin;
        public GameObject BackShin;
        public GameObject FrontFoot;
        public GameObject BackFoot;

        public override bool ReplacePart(string partName)
        {
            return true;
        }

        public override ItemType GetItemType()
        {
            return ItemType.Boots;
        }
    }
}
