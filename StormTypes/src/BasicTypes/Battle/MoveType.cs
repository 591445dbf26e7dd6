/*
 * Kinds of move in battle: ability, melee or shot; Invalid is zero.
 */
namespace StormTypes.BasicTypes.Battle
{
    public enum MoveType
    {
        Invalid,
        None,
        Ability,
        Melee,
        Shoot
    }
}
