/*
 * Handles a taunt picked from the panel. Each parameterless Taunt method passes one fixed
 * BattleTaunt to ReportTaunt. ReportTaunt closes the panel through its animator, shows the taunt
 * on the player's own display and sends it to the battle.
 */
using Assets.Data.Prefabs.Battle.Taunts;
using Assets.Scripts.GameEntities;
using StormTypes.Messages.Bidirectional.Battle;
using UnityEngine;

namespace Data.Prefabs.Battle.Taunts
{
	public class TauntSelectionPanel : MonoBehaviour
	{
        [SerializeField] private Animator animator;

        [SerializeField] private DisplayBattleTaunts playerTaunts;

        public void ReportTaunt(BattleTaunt taunt)
		{
            animator.SetTrigger("TauntSelected");
            animator.SetBool("Open", false);
			// The player's own display is updated directly, because a DisplayBattleTaunts without
			// IsEnemyTaunt never subscribes to battle activity.
			playerTaunts.ShowTaunt(taunt);
			GameWorld.Instance.Battle.NotifyTaunt(taunt);
		}

		public void ReportTaunt(BattleTauntLocalized taunt)
		{
		}

		public void TauntDots()
		{
			ReportTaunt(BattleTaunt.Dots);
		}

		public void TauntThankYou()
		{
			ReportTaunt(BattleTaunt.ThankYou);
		}

		public void TauntHello()
		{
			ReportTaunt(BattleTaunt.Greetings);
		}

		public void TauntWellPlayed()
		{
			ReportTaunt(BattleTaunt.WellPlayed);
		}

		public void TauntIncredible()
		{
			ReportTaunt(BattleTaunt.Incredible);
		}

		public void TauntOops()
		{
			ReportTaunt(BattleTaunt.Whoops);
		}

		public void TauntThreat()
		{
			ReportTaunt(BattleTaunt.Threat);
		}
	}
}
