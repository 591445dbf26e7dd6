/*
 * Plays a world-point reward as a sequence of child windows over a shared background. SetupFrom
 * stores the reward, sets the shadow, plays the chest-opening animation for a valid chest type and
 * starts the sequence. ProcessNextReward moves currentState one step, creates the child window for
 * that part if the reward contains it, subscribes to its close event, shows it and fits it to
 * WindowPivot. Parts that are absent are skipped by calling itself again. When a child closes, the
 * handler unsubscribes, clears childWindow and advances. Reaching End, or having no model, closes
 * this window. While enabled, the window hides the overlay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Battle;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shop;
using Assets.ThirdParty.Zenlenia.Unity;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using ImmGate.Base.Extensions;
using StormTypes.BasicTypes.Reward;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Scenes.Shared.Windows.WorldMap
{
    public class RewardWindow : BasicWindow
    {
        [SerializeField] private GameObject WindowPivot;
        [SerializeField] private GameObject Shadow;
        [SerializeField] List<ChestIcons> Icons;

        /// <summary>
        /// ProcessNextReward steps through these with Next, starting from Invalid; the part for
        /// each value is shown in this order, and End closes the window.
        /// </summary>
        enum ShowState
        {
            Invalid = 0,
            Gold,
            Mushrooms,
            Resources,
            Fragments,
            Skill,
            End,
        }

        private ShowState currentState = ShowState.Invalid;
        private WorldPointRewardDto model;
        /// <summary>
        /// The reward window currently shown, or null between parts; its close event drives the
        /// next step.
        /// </summary>
        private BasicWindow childWindow;

        public static RewardWindow Create(WorldPointRewardDto reward)
        {
            var createdWindow = CreateWindow<RewardWindow>(PrefabName.RewardBackground);
            createdWindow.SetupFrom(reward);
            return createdWindow;

        }

        /// <summary>
        /// A click on the background also advances to the next reward state.
        /// </summary>
        public override void OnPointerClick(PointerEventData eventData)
        {
            ProcessNextReward();
        }



        private void ProcessNextReward()
        {
          
            currentState = currentState.Next<ShowState>();

            // A null model closes on the first step, before any part is tried.
            var stateIsEnd = this.model == null || currentState == ShowState.End;
            if (stateIsEnd)
            {
                CloseWindow();
                return;
            }

            // At most one of these flags can be true, since each one requires a different
            // currentState.
            var canShowResources = currentState == ShowState.Resources && model.ContainResources;
            var canShowFragments = currentState == ShowState.Fragments && model.ContainFragments;
            // Gold is shown for any nonzero amount, while mushrooms are shown only when the amount
            // is positive.
            var canShowCoins = currentState == ShowState.Gold && model.Coins != 0;
            var canshowMushrooms = currentState == ShowState.Mushrooms && model.Mushrooms > 0;
            var canShowSkill = currentState == ShowState.Skill && model.ScrollReward.Any();
            
            if (canShowCoins)
            {
                childWindow = RewardGoldWindow.Create(model.Coins);
            }

            if (canshowMushrooms)
            {
                childWindow = RewardMushroomsWindow.Create(model.Mushrooms);
            }
            if (canShowResources)
            {
                childWindow = RewardResourcesWindow.Create(model.ResourceReward);
            }

            if (canShowFragments)
            {
                childWindow = RewardFragmentsWindow.Create(model.ItemFragments);
            }
            

            if (canShowSkill)
            {
                childWindow = SkillRewardWindow.Create(model.ScrollReward, true);
            }
            // A child window ends this step; the sequence resumes only when it raises
            // OnWindowClosed.
            if (childWindow != null)
            {
                childWindow.OnWindowClosed += ChildWindowClosed;
                childWindow.Show();
                childWindow.gameObject.FitTo(WindowPivot);
                return;
            }

            Debug.Log("Skipping Reward" + currentState);

            // Recursion only skips absent parts, so its depth is bounded by the number of states
            // before End.
            ProcessNextReward();

        }

        /// <summary>
        /// Unsubscribing on close stops a child that closes later from calling back into this
        /// window.
        /// </summary>
        protected override void OnClosing()
        {
            UnsubscribeFromChildClose();
        }

        /// <summary>
        /// childWindow must be cleared before advancing, or a skipped state would see the closed
        /// window as non-null and subscribe to it and show it again.
        /// </summary>
        private void ChildWindowClosed(object sender, EventArgs eventArgs)
        {
            UnsubscribeFromChildClose();
            childWindow = null;
            ProcessNextReward();
        }

        private void UnsubscribeFromChildClose()
        {
            if (childWindow != null)
            {
                childWindow.OnWindowClosed -= ChildWindowClosed;
            }
        }

        public void SetupFrom(WorldPointRewardDto reward)
        {
            this.model = reward;
            // The shadow is active exactly when the reward's ZeroAlpha is true.
            Shadow.SetActive(reward.ZeroAlpha);

            // The chest icon is picked by type from the serialized list and played over this
            // window; Incorrect plays no chest animation.
            if (reward.Chest != StormTypes.BasicTypes.Shop.ChestType.Incorrect)
            {
                var chestIcon = Icons.Find(x => x.Type == reward.Chest).Icon;
                OpenChestAnim.Create(chestIcon, this.gameObject);
            }

            ProcessNextReward();
        }

        /// <summary>
        /// HideOverley is called with true while this window is enabled and with false once it is
        /// disabled.
        /// </summary>
        private void OnEnable()
        {
            ApiWindowManager.HideOverley(true);
        }

        private void OnDisable()
        {
            ApiWindowManager.HideOverley(false);
        }
    }
}
