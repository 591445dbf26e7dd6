/*
 * Declares front and back weapon part slots plus a linked secondary weapon builder, and reports
 * the item type PrimaryWeapon.
 */
using StormTypes.Entities.Items;
using UnityEngine;

namespace Assets.Scripts.DressBuilders
{
    public class WeaponBuilder : BaseBuilder
    {
        public SecondaryWeaponBuilder SecondaryWeaponSet;
        public GameObject FrontWeapon;
        public GameObject BackWeapon;
        public GameObject BackWeapon2;

        public override ItemType GetItemType()
        {
            return ItemType.PrimaryWeapon;
        }
    }
}
