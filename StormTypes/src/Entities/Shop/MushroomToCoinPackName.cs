/*
 * Pack names for the mushroom-to-coin exchange, with Invalid as the zero value.
 */
namespace StormTypes.Entities.Shop
{
    public enum MushroomToCoinPackName
    {
        Invalid,
        Bucket,
        Box,
        Barrel,
        Chest,
    }
}
