using System.Collections;
using StormTypes.Messages.FromServer.Battle;

namespace Assets.Scripts.Scenes.Battle.Interfaces
{
    /// <summary>
    /// Listener for battle chain received from server   
    /// </summary>
    public interface IBattleChainListener
    {
        /// <summary>
        /// Returns an enumerator so an implementation can spread its work over frames when run as a
        /// coroutine.
        /// </summary>
        IEnumerator OnBattleChain(BattleEventChain chain);
    }
}
