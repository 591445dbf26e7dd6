using System.Collections;
using StormTypes.Messages.FromServer.Battle;

namespace Assets.Scripts.Scenes.Battle.Interfaces.Turns
{
    /// <summary>
    /// Listener for turn start from server
    /// </summary>
    public interface IOwnTurnStartedListener
    {
        /// <summary>
        /// Returns an enumerator so the start of the player's own turn can be animated.
        /// </summary>
        IEnumerator OnOwnTurnStarted(TurnStarted ts);
    }
}
