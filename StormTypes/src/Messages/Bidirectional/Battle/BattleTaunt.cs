/*
 * Taunts that can be sent during a battle, with Invalid as the zero value.
 */
namespace StormTypes.Messages.Bidirectional.Battle
{
    public enum BattleTaunt
    {
        Invalid,
        Dots,
        Greetings,
        WellPlayed,
        ThankYou,
        Incredible,
        Threat,
        Whoops
    }
}
