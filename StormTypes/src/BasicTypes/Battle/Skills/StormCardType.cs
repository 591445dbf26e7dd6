/*
 * Card categories; Invalid is zero, though battle cards default to Defensive.
 */
namespace StormTypes.BasicTypes.Battle.Skills
{
    public enum StormCardType
    {
        Invalid,
        Defensive,
        Agressive,
    }
}
