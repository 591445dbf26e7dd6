using System.Collections;
using StormTypes.BasicTypes.Battle;

namespace Assets.Scripts.Scenes.Battle.Interfaces.BattleSnapshot
{
    /// <summary>
    /// Listener для отрисовки состояния юнитов до удаления снепшота
    /// </summary>
    public interface IBattleSnapshotPostListener
    {
        /// <summary>
        /// Gets the same snapshot DTO as the pre-listener, but for drawing that must happen before
        /// the snapshot is removed.
        /// </summary>
        IEnumerator OnAfterBattleSnapshot(BattleSnapshotDto info);
    }
}
