/*
 * Drives the end-turn button's animator. A click during the player's own turn flips the animation
 * to ToEnemy and sends the end-turn request. Turn-start and battle-start events set ToYour or
 * ToEnemy from Battle.IsMyTurn. After each snapshot, the button glows only when it is the player's
 * turn and the snapshot reports no turn available for the active player. Every turn start and the
 * battle end clear the glow.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Battle;
using Assets.Scripts.Scenes.Battle.Interfaces.BattleSnapshot;
using Assets.Scripts.Scenes.Battle.Interfaces.Turns;
using Assets.ThirdParty.Zenlenia.Unity;
using System.Collections;
using Assets.Scripts.Scenes.Battle.Interfaces;
using StormTypes.BasicTypes.Battle;
using StormTypes.Messages.FromServer.Battle;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Battle.SceneEffects
{
    [RequireComponent(typeof(Button))]
    public class EndTurnButton : MonoBehaviour, IEnemyTurnStartedListener, IOwnTurnStartedListener,
        IBattleStartedListener, IBattleSnapshotPostListener, IBattleFinishedListener
    {
        public Animator EndTurnAnimator;

        public void Click()
        {
            ProcessEndTurn();
        }

        public void ProcessEndTurn()
        {
            // Clicks do nothing while offline or outside a battle.
            if (!GameWorld.Instance.IsOnline || !Battle.IsInBattle)
            { return; }

            // A click during the enemy's turn does nothing.
            if (Battle.IsMyTurn) {
                EndTurnAnimator.ResetTrigger("ToYour");
                EndTurnAnimator.SetTrigger("ToEnemy");
                Battle.EndMyTurn();
            }
        }

	    public void Reset()
	    {
		    EndTurnAnimator = GetComponent<Animator>();
	    }

		/// <summary>
		/// Resets the opposite trigger so only the trigger matching the current turn stays set;
		/// e.g. on the player's own turn it resets ToEnemy and sets ToYour. It returns 0 so the
		/// turn listeners can yield it as a one-frame wait.
		/// </summary>
		private object ReactToTurnChange()
		{
			EndTurnAnimator.ResetTrigger(!Battle.IsMyTurn ? "ToYour" : "ToEnemy");
			EndTurnAnimator.SetTrigger(Battle.IsMyTurn ? "ToYour" : "ToEnemy");
			return 0;
		}

	    public IEnumerator OnOwnTurnStarted(TurnStarted ts)
	    {
		    TurnHighLight(false);
		    yield return ReactToTurnChange();
	    }

	    public IEnumerator OnEnemyTurnStarted(TurnStarted ts)
	    {
		    TurnHighLight(false);
		    yield return ReactToTurnChange();
	    }

        public IEnumerator OnBattleStarted(BattleSnapshotDto battle)
        {
            // Called directly here, so its return value is discarded.
            this.ReactToTurnChange();

            yield break;
        }

        private void TurnHighLight(bool on)
        {
            EndTurnAnimator.SetBool("Glow", on);
        }

	    public IEnumerator OnAfterBattleSnapshot(StormTypes.BasicTypes.Battle.BattleSnapshotDto info)
	    {
            // when we are out of turns we want to highlight the button so that the user can quickly end their turn and get more actions in the next turn
		    if (Battle.IsMyTurn && !info.AnyTurnAvailableForActivePlayer())
		    {
			    TurnHighLight(true);
			    yield break;
		    }
		    TurnHighLight(false);
	    }

		public IEnumerator OnBattleFinished(BattleFinishedMessage finished)
		{
			TurnHighLight(false);
			yield break;
		}
	}
}
