using System.Collections;
using StormTypes.BasicTypes.Battle;

namespace Assets.Scripts.Scenes.Battle.Interfaces.BattleSnapshot
{
    /// <summary>
    /// Listener после получения снепшота с сервера.
    /// Например, для отрисовки полосок по состоянию дано
    /// </summary>
    public interface IBattleSnapshotPreListener
    {
        /// <summary>
        /// Returns an enumerator. It receives the snapshot right after it arrives from the server.
        /// </summary>
        IEnumerator OnBeforeBattleSnapshot(BattleSnapshotDto info);
    }
}
