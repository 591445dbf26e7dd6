using System.Collections;
using StormTypes.BasicTypes.Battle.Events;

namespace Assets.Scripts.Scenes.Battle.Interfaces
{
    /// <summary>
    /// Listener for BattleCardEvents thrown from server
    /// </summary>
    public interface IStormCardEventListener
    {
        /// <summary>
        /// Returns an enumerator so card-event handling can span frames.
        /// </summary>
        IEnumerator OnCardEvent(BattleCardEvent ce);
    }
}
