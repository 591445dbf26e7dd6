/*
 * Shows the time left on the current training and the mushroom price for finishing it now,
 * refreshing both once a second from a coroutine. Enabling the panel starts the refresh and
 * subscribes to the training timer's change event, which restarts the refresh; disabling the panel
 * unsubscribes. The end button finishes the training at once when no time is left. Otherwise it
 * asks for confirmation if the player has enough mushrooms, or shows the not-enough window.
 */
using StormTypes.BasicTypes.Strings;
using StormTypes.BasicTypes.Training;
using StormTypes.SharedFormulas.Mushrooms;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shop;

namespace Assets.Scripts.Scenes.GroupCamp.TrainingPanel
{
	public class TrainingPanelLogic : MonoBehaviour
	{
		#region UI binds
		[SerializeField]
		public Text TimerText;
		[SerializeField]
		public Text EndNowText;
		[SerializeField]
		public Animator animator;
		[SerializeField]
		public ShopScene Shop;
		#endregion

		/// <summary>
		/// The loop runs until StopAllCoroutines. Its first refresh comes one second after start,
		/// which is why RestartTimerTracker also updates once right away.
		/// </summary>
		private IEnumerator UpdateTimerRoutine()
		{
			while (true) {
				yield return new WaitForSeconds(1);
				UpdateTimerValue();
			}
		}

		void OnEnable()
		{
			RestartTimerTracker();
			GameWorld.Instance.Training.OnTimerChanged += Training_OnTimerChanged;
		}

		void RestartTimerTracker()
		{
			// Stopping first keeps at most one refresh loop running, because StopAllCoroutines
			// ends every coroutine on this component.
			StopTimerTracker();
			UpdateTimerValue();
			StartCoroutine(UpdateTimerRoutine());
		}

		void OnDisable()
		{
			GameWorld.Instance.Training.OnTimerChanged -= Training_OnTimerChanged;
		}


		#region UI handlers
		public void DoEndTrainingClick()
		{
			// The highlight is cleared at once; the next refresh sets it again from the time left.
			HighlightCompleteButton(false);
			int secondsRemaining = GetTrainingSecondsRemaining();
			// When zero or fewer seconds are left, the training finishes directly, with no price
			// check or dialog.
			if (secondsRemaining > 0) {

				if (!GameWorld.Instance.Resources.IsEnoughMushroomsToFinish(secondsRemaining)) {
					ApiWindowManager.ShowNotEnoughMushroomsWindow();
				}
				else {
					ApiWindowManager.ShowDialog(Translations.BoostForMushrooms, Shared.Windows.Shared.ConfirmationButtons.YesNo, () => {
						ForceFinishTraining();
					}, null);
				}
			}
			else
				ForceFinishTraining();
		}

		void ForceFinishTraining()
		{
			GameWorld.Instance.Training.FinishCurrent();
			StopTimerTracker();
		}
		#endregion UI handlers
		void StopTimerTracker()
		{
			StopAllCoroutines();
		}


		void HighlightCompleteButton(bool on)
		{
			var key = "TrainingComplete";
			animator.SetBool(key, on);
		}


		public static bool IsCurrentTrainingFinished()
		{
			// True when less than one second remains, negative values included.
			return (GetTrainingSecondsRemaining() < 1);
		}

		void Training_OnTimerChanged(object sender, TrainingTimer e)
		{
			RestartTimerTracker();
		}

		public static int GetTrainingSecondsRemaining()
		{
			return GameWorld.Instance.Training.Timer.SecondsToFinishResearch;
		}

		void UpdateTimerValue()
		{
			int secondsRemaining = GetTrainingSecondsRemaining();
			// Hours count whole days too: 90000 seconds shows as 25:00:00.
			TimeSpan t = TimeSpan.FromSeconds(secondsRemaining);
			EndNowText.text = MushroomsImmediateFormulas.GetPriceForImmediateResearch(secondsRemaining).ToString();
			HighlightCompleteButton(secondsRemaining < 1);
			if (TimerText != null) {
				string answer = string.Format("{0:D2}:{1:D2}:{2:D2}",
														(int)t.TotalHours,
														t.Minutes,
														t.Seconds);
				TimerText.text = answer;
			}
		}
	}
}
