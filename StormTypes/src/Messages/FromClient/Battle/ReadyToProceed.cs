/*
 * Client battle message with no data; Default returns one shared instance instead of allocating.
 */
namespace StormTypes.Messages.FromClient.Battle
{
    public class ReadyToProceed : BattleMessageFromClient
    {
        private static readonly ReadyToProceed DefaultMessage = new ReadyToProceed();

        public static ReadyToProceed Default() { return DefaultMessage; }
    }
}
