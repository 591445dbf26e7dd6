/*
 * Receives the TurnStarted message from the server when the enemy's turn begins, and returns an
 * IEnumerator.
 */
using System.Collections;
using StormTypes.Messages.FromServer.Battle;

namespace Assets.Scripts.Scenes.Battle.Interfaces.Turns
{
    public interface IEnemyTurnStartedListener
    {
        IEnumerator OnEnemyTurnStarted(TurnStarted ts);
    }
}
