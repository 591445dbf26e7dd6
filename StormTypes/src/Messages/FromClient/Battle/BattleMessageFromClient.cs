/*
 * Abstract base with no members for client messages about a battle.
 */
using StormTypes.Messages.FromClient;

namespace StormTypes.Messages.FromClient.Battle
{
    public abstract class BattleMessageFromClient : StormClientMessage
    {
    }
}
