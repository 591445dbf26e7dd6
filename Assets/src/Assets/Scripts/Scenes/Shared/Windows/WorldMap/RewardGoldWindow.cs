/*
 * Displays a coin reward amount that Create fills in right after building the window from its
 * prefab; taps are handled by animator state, and the window closes only when the animator is in
 * Idle.
 */
using Assets.ThirdParty.Zenlenia.Unity.Animation;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows.WorldMap
{
    /// <summary>
    /// Shows earned coins; a tap in Idle closes it, and other taps send the animator the Tap
    /// trigger.
    /// </summary>
    public class RewardGoldWindow : BasicWindow, IViewFor<int>
    {
        [SerializeField]
        private Text CoinAmount;

        [SerializeField]
        Animator animator;


        public static RewardGoldWindow Create(int coins)
        {
            var window = CreateWindow<RewardGoldWindow>(PrefabName.RewardGoldWindow);
            window.SetupFrom(coins);
            return window;
        }

        public void SetupFrom(int coins)
        {
            // Concatenating with an empty string turns the number into text, so 250 shows as
            // "250".
            this.CoinAmount.text = "" + coins;
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            if (this.animator.IsInState("Idle"))
            {
                CloseWindow();
            }
            else
            {
                // Unlike the resource and fragment windows, the closing tap does not send the Tap
                // trigger.
                animator.SetTrigger("Tap");
            }
        }
    }
}
