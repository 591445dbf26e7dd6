/*
 * Exposes an attack rate value for items that provide one.
 */
namespace StormTypes.Entities.Items
{
    public interface IAttackRate
    {
        int AttackRate { get; }
    }
}
