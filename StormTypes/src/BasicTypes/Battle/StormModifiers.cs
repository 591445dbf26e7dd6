/*
 * Kinds of stat change: damage, damage ignoring armor, and restored health.
 */
namespace StormTypes.BasicTypes.Battle
{
    public enum StormModifiers
    {
        DamageTaken,
        DamageIgnoreArmorTaken,
        HealthRestored,
    }
}
