/*
 * Client message naming the character to take out and the one to put in; it has no factory, so
 * callers set both fields themselves.
 */
using StormTypes.Messages.FromClient;
using StormTypes.Entities.Characters;

namespace StormTypes.Messages.FromClient.Player.Units.Inventory
{
    public class ReplaceCharacter : StormClientMessage
    {
        public StormCharacter OldCharacter;
        public StormCharacter NewCharacter;

        public override string ToString()
        {
            return $"{nameof(OldCharacter)}: {OldCharacter}, {nameof(NewCharacter)}: {NewCharacter}";
        }
    }
}
