/*
 * Declares helmet and mask part slots and reports the type Helmet; with no ReplacePart override,
 * BaseBuilder decides whether its parts hide placeholders.
 */
using Assets.ThirdParty.Zenlenia.Unity.Sprites;
using StormTypes.Entities.Items;
using UnityEngine;

namespace Assets.Scripts.DressBuilders
{
    [RequireComponent(typeof( SpriteRenderer))]
    public class HelmetBuilder : BaseBuilder
    {
        public GameObject Helmet;
        public GameObject Mask;

        public override ItemType GetItemType()
        {
            return ItemType.Helmet;
        }
    }
}
