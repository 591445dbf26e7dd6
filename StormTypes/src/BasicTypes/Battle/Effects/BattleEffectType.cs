/*
 * Every kind of battle effect; Invalid is the zero value, so an unset BattleEffectType field reads
 * as Invalid.
 */
namespace StormTypes.BasicTypes.Battle.Effects
{
    public enum BattleEffectType
    {
        Invalid,
        None,
        BaseAttack,
        AttackBuffed,
        AttackDebuffed,
        StayAlive,
        ClosedFromArrows,
        Crippled,
        HealthBuffed,
        Masked,
        Parry,
        Poison,
        Provocate,
        Riposte,
        ShieldFromArrows,
        SpeedBuffed,
        SpeedDebuffed,
        Stunned,
        SuddenDeath,
        Wound,
        Delay,
        Shock,
        ShockAnimation,
    }
}
