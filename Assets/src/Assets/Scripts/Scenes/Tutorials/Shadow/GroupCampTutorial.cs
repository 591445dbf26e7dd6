/*
 * Drives the group-camp stage of the tutorial by choosing which Animator trigger to fire from the
 * server's tutorial state, the world map's research and reward points, the berserker's picked
 * items and skills, and whether that unit is in camera focus. RefreshTutorialState holds the
 * decision list. It runs after a 1.1 second delay on enable and on start, on taps that cannot pass
 * through the overlay while an item upgrade is pending, and from the Update countdowns. Update
 * watches for two moments the player reaches without tapping and refreshes once for each. While
 * skills still need upgrading, changes in API processing state disable or re-enable the animator.
 */
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.GroupCamp;
using Assets.Scripts.Scenes.GroupCamp.Inventory.Craft;
using Assets.Scripts.Scenes.Shared.Windows.Skills;
using StormApi.EventProcessing;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;
using StormTypes.Entities.Units;
using UnityEngine;

namespace Assets.Scripts.Scenes.Tutorials.Shadow
{
    public sealed class GroupCampTutorial : ShadowTutorialBase
    {
        /// <summary>
        /// Update sets each flag once and this class never clears them, so each of its two delayed
        /// refreshes fires at most once per component instance.
        /// </summary>
        private bool StartSecondChest, StartUpgradeItem;

        public bool DoesBerserkerRequireItemUpgrade()
        {
            var berserkerDto = GetBerserkerDto();
            if (berserkerDto == null)
            {
                // With no berserker found, an attached debugger is paused and the method reports
                // that no upgrade is needed.
                System.Diagnostics.Debugger.Break();
                return false;
            }
            // True unless exactly two picked items are at level 1. For example, one item at level
            // 1 and one at level 0 gives a count of 1, so an upgrade is still required; three
            // level-1 items also return true.
            return berserkerDto.PickedItems.Count(x => x.Level == 1) != 2;
        }

        private static StormUnitDto GetBerserkerDto()
        {
            return GameWorld.Instance.Player.GetUnitBy(StormCharacter.AzgarBerserker);
        }

        private static StormItemDto GetBerserkerItem(ItemType item)
        {
            // Returns the first picked item of the given type, or null when none matches.
            return GetBerserkerDto().PickedItems.FirstOrDefault(t => t.ItemType == item);
        }

        /// <summary>
        /// Frame countdown shared by both branches of Update. It starts at 25 and drops by one per
        /// frame, so it falls below zero on the 26th frame, triggers a refresh and is set back to
        /// 25.
        /// </summary>
        private int Delay = 25;

        public void unitClick()
        {
            ClickCantPassThrough();
        }

        /// <summary>
        /// The base class calls this when a tap hits the overlay without passing through. Only
        /// while an item upgrade is pending is it handled as a tap and followed by a delayed
        /// refresh.
        /// </summary>
        protected override void ClickCantPassThrough()
        {
            if (DoesBerserkerRequireItemUpgrade())
            {
                ProcessTap();
                InvokeSmoothTutorialUpdate();
            }
        }

        void Update()
        {
            // The berserker's items are done, so once research points exist and the berserker is
            // no longer focused, the countdown runs and then refreshes toward the second chest.
            if (!StartSecondChest && !DoesBerserkerRequireItemUpgrade())
            {
                if (WorldMap.HasAnyPointForResearch())
                {
                    if (!IsBerserkerInFocus())
                    {

                        Delay--;
                        if (Delay < 0)
                        {
                            Debug.Log("\t\t\t\t\t  tutor update");
                            StartSecondChest = true;
                            InvokeSmoothTutorialUpdate();
                            Delay = 25;
                        }
                    }

                }
            }

            else
            if (DoesBerserkerRequireItemUpgrade() && IsBerserkerInFocus() && !StartUpgradeItem)
            {
                // Reached only when the first branch's condition failed. It waits for the
                // berserker to be focused with an upgrade still pending, then refreshes once so
                // the slot prompts can appear.
                Delay--;
                if (Delay < 0)
                {
                    Debug.Log("\t\t\t\t\t  tutor update");
                    StartUpgradeItem = true;
                    InvokeSmoothTutorialUpdate();
                    Delay = 25;
                }
            }



        }

        static GameObject GetBerserkerGameObject()
        {
            // Takes the first GameUnit in the scene whose character is the berserker and returns
            // its GameObject.
            var unit = FindObjectsOfType<GameUnit>().FirstOrDefault(t => t.Character == StormCharacter.AzgarBerserker);
            return unit.gameObject;
        }

        protected override void OnEnableNvi()
        {
            // The base OnEnable calls this after attaching the tap listeners; OnDisableNvi removes
            // the subscription made here.
            InvokeSmoothTutorialUpdate();
            StormApiWrapper.OnApiProcessingStateChanged += StormApiWrapper_OnApiProcessingStateChanged;
        }
        void Start()
        {
            InvokeSmoothTutorialUpdate();
        }

        public bool IsAnyConfirmationRequired()
        {
            // True while either the craft window or the skill info window exists anywhere in the
            // scene.
            if (FindObjectOfType<CraftWindowLogic>() != null)
            {
                return true;
            }
            return FindObjectOfType<SkillInfoWindow>() != null;
        }

        StormApi.EventProcessing.WorldMapApiBlock WorldMap
        {
            get { return GameWorld.Instance.WorldMap; }
        }


        /// <summary>
        /// Checks run in order, and the first match sets one trigger and returns, so earlier stages
        /// take priority over later ones. Instead of calling base, this method repeats the start
        /// and completion analytics itself.
        /// </summary>
        protected override void RefreshTutorialState()
        {

            if (GameWorld.Instance.Tutorial.CurrentState == StormTypes.Messages.FromServer.Tutorial.TutorialState.Started)
            {
                SendTutorialStart();
            }

            if (GameWorld.Instance.Tutorial.CurrentState == StormTypes.Messages.FromServer.Tutorial.TutorialState.FullyCompleted)
            {
                SendTutorialComplete();
            }

            // While the animator is outside Idle, a prompt is showing, so the state is left as it
            // is rather than triggered again.
            if (IsAnimatorInConfirmationState())
            {
                Debug.Log("In confirmation step =)");
                return;
            }

            var state = GameWorld.Instance.Tutorial.CurrentState;

            var message = string.Format(" ========================= {0} =========================", state.ToString());
            Debug.Log(message);

            // In Shadow0, available research points start the first chest; otherwise execution
            // falls through to the ToBattle check below.
            if (state == StormTypes.Messages.FromServer.Tutorial.TutorialState.Shadow0)
            {
                if (WorldMap.HasAnyPointForResearch())
                {
                    Debug.Log("\t\t\t\t Has points for research!");
                    SetTrigger("StartFirstChest");
                    return;
                }
                Debug.Log("Didn't have points for research");
            }




            if (state == StormTypes.Messages.FromServer.Tutorial.TutorialState.Shadow0 )
            {
                Debug.Log("\t\t\t\t ToBattle");
                SetTrigger("ToBattle");
                return;
            }

            // In Shadow1 with a reward ready, only an active point with Index 1 opens the first
            // chest; without such a point the checks continue.
            if (state == StormTypes.Messages.FromServer.Tutorial.TutorialState.Shadow1 && WorldMap.HasAnyPointReadyToPickReward())
            {
                var firstPoint = WorldMap.CurrentActivePoints().FirstOrDefault(t => t.Index == 1);
                if (firstPoint != null)
                {
                    Debug.Log("\t\t\t\t open chest first");
                    SetTrigger("OpenFirstChest");
                    return;
                }
            }

            // Item upgrades are guided in order: focus the berserker, then the primary weapon at
            // level 0, then the helmet at level 0. If an upgrade is still required but neither
            // slot is at level 0, no trigger is set.
            if (DoesBerserkerRequireItemUpgrade())
            {
                if (!IsBerserkerInFocus())
                {
                    SetTrigger(TutorialTriggers.SelectBerserker);
                    SendTutorAnalyticsEvent(TutorialTriggers.SelectBerserker);
                    return;
                }
                if (DoesAxeUpgradeRequired())
                {
                    SetTrigger(TutorialTriggers.SelectAxesSlot);
                    SendTutorAnalyticsEvent(TutorialTriggers.SelectAxesSlot);
                    return;
                }
                if (DoesHelmUpgradeRequired())
                {
                    SetTrigger(TutorialTriggers.SelectHelmetSlot);
                    SendTutorAnalyticsEvent(TutorialTriggers.SelectHelmetSlot);
                    return;
                }

                return;
            }
            // Items are done but the berserker is still focused, so the close-panel prompt comes
            // before any map step.
            if (IsBerserkerInFocus())
            {
                SetTrigger(TutorialTriggers.CloseUnitPanel_);
                SendTutorAnalyticsEvent(TutorialTriggers.CloseUnitPanel_);
                return;
            }
            
            // With research points, only an active point with Index 2 starts the second chest, and
            // otherwise the checks continue. With no research points, the player is sent to
            // battle.
            if (state == StormTypes.Messages.FromServer.Tutorial.TutorialState.Shadow1)
            {
                if (WorldMap.HasAnyPointForResearch())
                {
                    var secondPoint = WorldMap.CurrentActivePoints().FirstOrDefault(t => t.Index == 2);
                    if (secondPoint != null )
                    {
                        Debug.Log("\t\t\t\t start chest second");
                        SetTrigger("StartSecondChest");
                        return;
                    }
                    
                }
                else
                {
                    Debug.Log("\t\t\t\t ToBattle");
                    SetTrigger("ToBattle");
                    return;
                }
            }

            if (state == StormTypes.Messages.FromServer.Tutorial.TutorialState.Shadow2 && WorldMap.HasAnyPointReadyToPickReward())
            {
                Debug.Log("\t\t\t\t open second chest");
                SetTrigger("OpenSecondChest");
                return;
            }

            // While a point is being researched or holds a reward, the player is sent back to the
            // map. If any object is in camera focus, nothing is set.
            if (RequireMoreResourcesToUpgradeSkill())
            {
                if (CameraTracker.ObjectInFocus != null)
                {
                    return;
                }
                SetTrigger(TutorialTriggers.BackToMapRequired);
                SendTutorAnalyticsEvent(TutorialTriggers.BackToMapRequired);
                return;
            }
            // Prompts skill upgrades until some berserker skill is above level 1.
            if (RequireToUpgradeSkills())
            {
                SetTrigger(TutorialTriggers.SkillUpgradeRequired);
                SendTutorAnalyticsEvent( TutorialTriggers.SkillUpgradeRequired);
                return;
            }

             message = string.Format("\t\t\tPlayerName:{0}", GameWorld.Instance.Player.PlayerInfo.PlayerName);
             Debug.Log(message);
            // A null or empty player name leads to the ExitX_ trigger; the base analytics call
            // returns early for that key.
            if (IsUserName())
            {
                Debug.Log("\t\t\t\t IsUserName()");
                SetTrigger(TutorialTriggers.ExitX_);
                SendTutorAnalyticsEvent(TutorialTriggers.ExitX_);
                return;
            }
            // Every check failed, so the overlay goes to Disabled, and no analytics event is sent
            // for it.
            Debug.Log("\t\t\t TutorialTriggers.Disabled");
            SetTrigger(TutorialTriggers.Disabled);
        }

        private bool RequireToUpgradeSkills()
        {
            // True when no berserker skill is above level 1, including when the skill list is
            // empty.
            return !GetBerserkerDto().AvailableSkills.Any(t => t.Level > 1);
        }

        private bool IsUserName()
        {
            return string.IsNullOrEmpty(GameWorld.Instance.Player.PlayerInfo.PlayerName);
        }

        private bool RequireMoreResourcesToUpgradeSkill()
        {
            // True while any world-map point is being researched or any reward point exists.
            return GameWorld.Instance.WorldMap.IsAnyPointInResearch() || GameWorld.Instance.WorldMap.HasAnyRewardPoints();
        }

        private bool DoesAxeUpgradeRequired()
        {
            var axe = GetBerserkerItem(ItemType.PrimaryWeapon);
            // Level 0 marks the primary weapon as not yet upgraded. The item must be among the
            // picked items.
            return axe.Level == 0;
        }

        private bool DoesHelmUpgradeRequired()
        {
            var helmet = GetBerserkerItem(ItemType.Helmet);
            return helmet.Level == 0;
        }

        private bool IsBerserkerInFocus()
        {
            // No focused object, or one without a GameUnit, counts as the berserker not being in
            // focus.
            var unit = CameraTracker.ObjectInFocus != null ? CameraTracker.ObjectInFocus.GetComponent<GameUnit>() : null;
            return unit != null && unit.Character == StormCharacter.AzgarBerserker;
        }

        protected override void OnDisableNvi()
        {
            StormApiWrapper.OnApiProcessingStateChanged -= StormApiWrapper_OnApiProcessingStateChanged;
        }

        private void StormApiWrapper_OnApiProcessingStateChanged(object sender, StormApiWrapper.ApiState e)
        {
            // Acts only while skills still need upgrading; after that, API state changes are
            // ignored.
            if (!RequireToUpgradeSkills())
            {
                return;
            }
            // Pausing resets the animator to its default state and sets Disabled; re-enabling
            // clears Disabled and schedules a refresh. A ProcessingDisabled change while refresh
            // is allowed does nothing.
            if (e == StormApiWrapper.ApiState.ProcessingDisabled && IsRefreshProhibited())
            {
                ResetAnimatorToIdleState ();
                animator.SetBool("Disabled", true);
            }
            else
            {
                if (e == StormApiWrapper.ApiState.ProcessingEnabled)
                {
                    animator.SetBool("Disabled", false);
                    InvokeSmoothTutorialUpdate();
                }
            }
        }

        private bool IsRefreshProhibited()
        {
            // Refresh is prohibited only while API events are paused and no research location
            // confirmation window is open.
            if (StormApiWrapper.ApiEventsPaused)
            {
              return FindObjectOfType<Shared.Windows.WorldMap.ResearchLocationConfirmWindow>() == null;
            }
            return false;
        }
    }
}
