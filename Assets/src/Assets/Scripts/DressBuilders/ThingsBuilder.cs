/*
 * Declares part slots for a Thing item and reports its item type as Thing.
 */
using Assets.ThirdParty.Zenlenia.Unity.Sprites;
using StormTypes.Entities.Items;
using UnityEngine;

namespace Assets.Scripts.DressBuilders
{
    [RequireComponent(typeof( SpriteRenderer))]
    public class ThingsBuilder : BaseBuilder
    {
        public GameObject Tits;
        public GameObject FrontLoinCloth;
        /// <summary>
        /// Every part name returns true, so each part hides the "!" placeholders on its bone and
        /// restores them when removed.
        /// </summary>
        public override bool ReplacePart(string partName)
        {
            return true;
        }

        public override ItemType GetItemType()
        {
            return ItemType.Thing;
        }
    }
}
