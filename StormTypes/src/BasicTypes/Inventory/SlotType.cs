/*
 * Row a slot belongs to, back or front; Incorrect is the zero value.
 */
namespace StormTypes.BasicTypes.Inventory
{
    public enum SlotType
    {
        Incorrect,
        BackRow,
        FrontRow
    }
}
