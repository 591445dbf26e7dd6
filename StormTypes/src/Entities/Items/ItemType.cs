/*
 * Item categories, from generic things to weapon and armor slots; None is zero.
 */
namespace StormTypes.Entities.Items
{
    public enum ItemType
    {
        None, Thing, PrimaryWeapon, SecondaryWeapon, Helmet, Gloves, BodyArmor, Boots
    }
}
