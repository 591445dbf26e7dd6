/*
 * A client message with no payload, sent as a battle message from the client.
 */
using StormTypes.Messages.FromClient.Battle;

namespace StormTypes.Messages.FromClient.Ladder
{
    public class LadderCancelSearch : BattleMessageFromClient { }
}
