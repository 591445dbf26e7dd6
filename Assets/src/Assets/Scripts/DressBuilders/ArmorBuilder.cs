using StormTypes.Entities.Items;
using UnityEngine;

namespace Assets.Scripts.DressBuilders
{
    /// <summary>
    /// Body armor: every part takes the place of the bare body part under its bone.
    /// </summary>
    [RequireComponent(typeof(SpriteRenderer))]
    public class ArmorBuilder : BaseBuilder
    {
        public GameObject Torso;
        public GameObject Pelvis;
        public GameObject FrontUpperArm;
        public GameObject BackUpperArm;
        public GameObject FrontThigh;
        public GameObject BackThigh;

        public override bool ReplacePart(string partName)
        {
            return true;
        }

        public override ItemType GetItemType()
        {
            return ItemType.BodyArmor;
        }
    }
}
