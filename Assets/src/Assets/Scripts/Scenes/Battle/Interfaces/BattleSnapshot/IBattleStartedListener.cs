/*
 * A callback that returns an IEnumerator and receives the battle's snapshot DTO when a battle
 * starts.
 */
using System.Collections;
using StormTypes.BasicTypes.Battle;

namespace Assets.Scripts.Scenes.Battle.Interfaces.BattleSnapshot
{
    public interface IBattleStartedListener
    {
        IEnumerator OnBattleStarted(BattleSnapshotDto battle);
    }
}
