/*
 * A battle message naming the player whose turn begins. The parameterless constructor leaves
 * ActivePlayerId null, which ToString prints as blank.
 */
using StormTypes.BasicTypes;
using StormTypes.BasicTypes.Battle;
using StormTypes.Entities.Units;

namespace StormTypes.Messages.FromServer.Battle
{
    public class TurnStarted : BattleMessage
    {
        public TurnStarted() { }
        public TurnStarted(string activePlayerId)
        {
            ActivePlayerId = activePlayerId;
        }

        public string ActivePlayerId;

        public override string ToString()
        {
            return string.Format("{0}: {1}", "ActivePlayerId", ActivePlayerId);
        }
    }
}
