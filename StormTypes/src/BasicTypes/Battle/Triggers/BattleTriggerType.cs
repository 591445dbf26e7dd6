/*
 * Conditions on which a battle trigger fires, from turn start and end to player actions.
 */
namespace StormTypes.BasicTypes.Battle.Triggers
{
    public enum BattleTriggerType
    {
        Invalid,
        None,
        Never,
        PlayerTurnStarted,
        PlayerTurnEnding,
        PlayerWantInterract,
        PlayerWantToUseCard,
    }
}
