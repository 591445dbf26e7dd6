/*
 * Exposes a health bonus value for items that grant one.
 */
namespace StormTypes.Entities.Items
{
    public interface IHealthBonus
    {
        int HealthBonus { get; }
    }
}
