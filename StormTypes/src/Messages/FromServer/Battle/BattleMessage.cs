/*
 * Abstract base for battle server messages; it adds nothing to StormServerMessage.
 */
namespace StormTypes.Messages.FromServer.Battle
{
    public abstract class BattleMessage : StormServerMessage { }
}
