/*
 * Declares the part slots of a secondary weapon item and reports its type as SecondaryWeapon,
 * which DressHelper maps back to this class when undressing.
 */
using Assets.ThirdParty.Zenlenia.Unity.Sprites;
using StormTypes.Entities.Items;
using UnityEngine;

namespace Assets.Scripts.DressBuilders
{
    [RequireComponent(typeof( SpriteRenderer))]
    public class SecondaryWeaponBuilder : BaseBuilder
    {
        public GameObject Bullet;
        public GameObject AmmoPack;
        public GameObject AmmoPackEmpty;

        public override ItemType GetItemType()
        {
            return ItemType.SecondaryWeapon;
        }
    }
}
