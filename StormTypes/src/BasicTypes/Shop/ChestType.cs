/*
 * Kinds of shop chest, with Incorrect as the zero value.
 */
namespace StormTypes.BasicTypes.Shop
{
    public enum ChestType
    {
        Incorrect,
        MasterChest,
        ArmsmansChest,
        WarriorsChest,
        FightersChest
    }
}
