using System.Collections;
using StormTypes.BasicTypes.Battle.Events;

namespace Assets.Scripts.Scenes.Battle.Interfaces
{
    /// <summary>
    /// Listener for BattleValueChangeEvenets received from server
    /// </summary>
    public interface IStormValueChangeListener
    {
        /// <summary>
        /// Returns an enumerator so the handling of a value change can be animated over frames.
        /// </summary>
        IEnumerator OnStormValueChanged(BattleValueChangeEvent e);
    }
}
