/*
 * Which battle value an event changed: action points, unit health or attack rate.
 */
namespace StormTypes.BasicTypes.Battle.Events
{
    public enum ValueChangeType
    {
        Invalid,
        ActionPointsChanged,
        UnitHealthChanged,
        AttackRateChanged,

    }
}
