/*
 * Shows the number of mushrooms rewarded. A tap while the animator is in Idle closes the window;
 * any other tap sets the Tap trigger, so an animation that is still playing is advanced before the
 * window can close.
 */
using Assets.ThirdParty.Zenlenia.Unity.Animation;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows.WorldMap
{
    public class RewardMushroomsWindow : BasicWindow, IViewFor<int>
    {
        [SerializeField] Text MushroomsAmount;
        [SerializeField] Animator animator;
        

        public static RewardMushroomsWindow Create(int mushroomsAmount)
        {
            var window = CreateWindow<RewardMushroomsWindow>(PrefabName.RewardMushroomsWindow);
            window.SetupFrom(mushroomsAmount);
            return window;
        }

        public void SetupFrom(int mushrooms)
        {
            this.MushroomsAmount.text = mushrooms.ToString();
        }

        /// <summary>
        /// The two branches are exclusive: a tap in Idle closes without setting Tap, and a tap in
        /// any other state only sets Tap.
        /// </summary>
        public override void OnPointerClick(PointerEventData eventData)
        {
            if (this.animator.IsInState("Idle"))
            {
                CloseWindow();
            }
            else
            {
                animator.SetTrigger("Tap");
            }
        }
    }
}
