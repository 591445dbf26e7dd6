/*
 * Shows a countdown while the server's hurry-up notice is in effect during the player's own turn.
 * It hides the countdown when a turn starts, when the player ends their turn, or when the battle
 * finishes. Battle events are subscribed in OnEnable and removed in OnDisable. One coroutine
 * handle tracks the running countdown, so a new hurry-up restarts it instead of running a second
 * one. The public Set and Back methods take no arguments and read the shared secondsLeft and
 * originalHurryText fields.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Battle.Interfaces;
using Assets.ThirdParty.Zenlenia.Unity;
using System.Collections;
using StormTypes.Messages.FromServer.Battle;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Battle
{
	/// <summary>
	/// Requires an Image on the same object; Reset takes the animator from this same object.
	/// </summary>
	[RequireComponent(typeof(Image))]
    public class BattleHurryUpNotificator : MonoBehaviour, IBattleFinishedListener
    {
		/// <summary>
		/// Handle of the running countdown, or null when none runs; both HideNotificator and a new
		/// hurry-up stop the countdown through it.
		/// </summary>
		private Coroutine countdownRoutine;
		public Animator HurryUpAnimator;
		public Text TimeLeft;
		/// <summary>
		/// Seconds still to show, shared between the countdown coroutine and the public text
		/// setters.
		/// </summary>
		private int secondsLeft;

		public Text HurryUpText;
		/// <summary>
		/// HurryUpText's text captured at each hurry-up, so BackHurryUpText can restore it after
		/// SetCurrentHurryTime has written the count there.
		/// </summary>
		private string originalHurryText;

	    /// <summary>
	    /// Unity editor callback, run when the component is added or reset, that fills the animator
	    /// reference.
	    /// </summary>
	    public void Reset()
	    {
			HurryUpAnimator = GetComponent<Animator>();
	    }

		public void OnEnable()
		{
			GameWorld.Instance.Battle.OnBattleHurryUp += Instance_OnBattleHurryUp;
			GameWorld.Instance.Battle.OnBattleTurnStarted += InstanceOnOnBattleTurnStarted;
			// Subscribed in OnEnable and removed in OnDisable, so a re-enabled object gets these
			// events again.
			Battle.OnPlayerNotifyEndTurn += Instance_OnPlayerNotifyEndTurn;
		}

		private void InstanceOnOnBattleTurnStarted(object sender, TurnStarted turnStarted)
		{
			HideNotificator();
		}

		public void HideNotificator()
		{
			// Resetting a pending Show trigger first stops a Show set just before from firing
			// after the Hide.
			HurryUpAnimator.ResetTrigger("Show");
			HurryUpAnimator.SetTrigger("Hide");
			if (countdownRoutine != null)
			{
				StopCoroutine(countdownRoutine);
				countdownRoutine = null;
			}
		}

		private void OnDisable()
		{
            GameWorld.Instance.Battle.OnBattleHurryUp -= Instance_OnBattleHurryUp;
			GameWorld.Instance.Battle.OnBattleTurnStarted -= InstanceOnOnBattleTurnStarted;
			Battle.OnPlayerNotifyEndTurn -= Instance_OnPlayerNotifyEndTurn;
		}

		private void Instance_OnPlayerNotifyEndTurn(object sender)
		{
			HideNotificator();
		}

		private void Instance_OnBattleHurryUp(object sender, HurryUp e)
		{
            // Hurry-up messages that arrive during the enemy's turn are ignored.
            if (!Battle.IsMyTurn)
            { return; }

			originalHurryText = HurryUpText.text;
			// Stopping the old routine keeps a single countdown; e.g. a second message with 10
			// seconds restarts the display from 10.
			if (countdownRoutine != null)
			{
				StopCoroutine(countdownRoutine);
			}
			countdownRoutine = StartCoroutine(SlowUpdate(e));
		}

		private IEnumerator SlowUpdate(HurryUp hurryUp)
		{
			HurryUpAnimator.ResetTrigger("Hide");
			HurryUpAnimator.SetTrigger("Show");
			secondsLeft = hurryUp.SecondsLeft;
			// With SecondsLeft 3 it shows 3, 2 and 1 one second apart, then ends at 0; with 0 or
			// less only the Show trigger fires.
			while (secondsLeft > 0)
			{
				TimeLeft.text = secondsLeft.ToString();

				HurryUpAnimator.SetTrigger("Tick");

				if (secondsLeft > 0)
				{
					secondsLeft -= 1;
				}
				yield return new WaitForSeconds(1);
			}

			// Clearing the handle lets HideNotificator skip StopCoroutine once the countdown has
			// ended on its own.
			countdownRoutine = null;
		}

		public void SetCurrentHurryTime()
		{
			HurryUpText.text = secondsLeft.ToString();
		}

		public void SetRealHurryTimeText()
		{
			TimeLeft.text = secondsLeft.ToString();
		}

		public void BackHurryUpText()
		{
			HurryUpText.text = originalHurryText;
		}

		/// <summary>
		/// Battle-finished listener: hides the notificator, then yields once.
		/// </summary>
		public IEnumerator OnBattleFinished(BattleFinishedMessage finished)
		{
			HideNotificator();
			yield return 0;
		}
	}
}
