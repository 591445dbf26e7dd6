using System.Collections;
using StormTypes.Messages.FromServer.Battle;

namespace Assets.Scripts.Scenes.Battle.Interfaces
{
    /// <summary>
    /// Listener for battle finished msg from server
    /// </summary>
    public interface IBattleFinishedListener
    {
        /// <summary>
        /// Returns an enumerator so the end-of-battle handling can span frames.
        /// </summary>
        IEnumerator OnBattleFinished(BattleFinishedMessage finished);
    }
}
