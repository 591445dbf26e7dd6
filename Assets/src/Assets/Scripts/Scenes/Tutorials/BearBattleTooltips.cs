/*
 * Runs a scripted tutorial battle against a single enemy unit, stepping through a fixed sequence
 * held in currentState and showing a drag hint for each step. Once the battle initializes, an
 * intro coroutine pushes the enemy sideways and walks it back. It then plays a short exchange in
 * one speech bubble that is passed between units. Snapshots arriving before each battle update
 * advance the state when their turn number or hand contents match. Each player move reported by
 * the battle also advances it and sends the step name as an analytics event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Battle;
using Assets.Scripts.Scenes.Battle.Interfaces;
using Assets.Scripts.Scenes.Battle.Interfaces.BattleSnapshot;
using Assets.Scripts.Scenes.Battle.Interfaces.Turns;
using Assets.Scripts.Scenes.Tutorials.Shadow;
using Assets.Scripts.Shared.Tooltips;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using ImmGate.Base.Events;
using StormTypes.BasicTypes.Battle;
using StormTypes.BasicTypes.Inventory;
using StormTypes.Entities.Units;
using StormTypes.Messages.FromClient.Battle;
using StormTypes.Messages.FromServer.Battle;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Scenes.Tutorials
{
    public class BearBattleTooltips : BaseBattleTooltips, IOwnTurnStartedListener, IBattleChainListener,
        IBattleSnapshotPreListener
    {
        /// <summary>
        /// Starts at the first real step rather than None, and the handlers below only ever move it
        /// forward.
        /// </summary>
        private BearBattleState currentState = BearBattleState.AttackUsingFrontRow;
        
        /// <summary>
        /// Progression traced through the handlers: AttackUsingFrontRow becomes
        /// AttackUsingFrontRowDone on a move, then AttackUsingBackRow on a snapshot with cards in
        /// hand. A move then gives WaitingForBearAttack, a turn 3 snapshot gives FirstSkillUse, and
        /// a final move gives LastState.
        /// </summary>
        public enum BearBattleState
        {
            None,
            AttackUsingFrontRow,
            AttackUsingFrontRowDone,
            AttackUsingBackRow,
            WaitingForBearAttack,
            FirstSkillUse,
            LastState
        }
        /// <summary>
        /// Every enum value has an entry, so the lookup on each player move cannot miss; a new
        /// state needs a matching entry here.
        /// </summary>
        private Dictionary<BearBattleState, string> statData = new Dictionary<BearBattleState, string>()
        {
            {BearBattleState.None, "None"},
            {BearBattleState.AttackUsingFrontRow, "AttackUsingFrontRow"},
            {BearBattleState.AttackUsingFrontRowDone, "AttackUsingFrontRowDone"},
            {BearBattleState.AttackUsingBackRow, "AttackUsingBackRow"},
            {BearBattleState.WaitingForBearAttack, "WaitingForBearAttack"},
            {BearBattleState.FirstSkillUse, "FirstSkillUse"},
            {BearBattleState.LastState, "LastState"},
        };

        /// <summary>
        /// The enemy unit found at battle start; every drag hint targets it, so
        /// CurrentStateToTooltip relies on OnBattleInitializedNvi having run first.
        /// </summary>
        private GameUnit bear = null;

        /// <summary>
        /// Added to the enemy's x position at battle start, before the intro walks it back to its
        /// parent's position.
        /// </summary>
        public float BearDistanceFromRespawnDelta = 15.0f;
        
        public void Awake()
        {
            Battle.Battle.OnPlayerNotifyBattleMove += Instance_OnPlayerNotifyBattleMove;
            Battle.Battle.OnPlayerNotifyEndTurn += InstanceOnPlayerNotifyEndTurn;
        }

        private void InstanceOnPlayerNotifyEndTurn(object sender)
        {

        }

        public void OnDisable()
        {
            Battle.Battle.OnPlayerNotifyBattleMove -= Instance_OnPlayerNotifyBattleMove;
            Battle.Battle.OnPlayerNotifyEndTurn -= InstanceOnPlayerNotifyEndTurn;
        }

        protected override bool EndTurnAllowed()
        {
            return true;
        }

        protected override IEnumerator OnBattleInitializedNvi()
        {
            // Takes the first enemy in the scene with no null check, so the scene must contain at
            // least one enemy unit.
            bear = StormObjectLocator.EnumerateSceneUnits().FirstOrDefault(t => t.IsEnemyUnit);
            // The new vector is built from x and y only, so the enemy's z becomes 0.
            bear.transform.position = new Vector3(bear.transform.position.x + BearDistanceFromRespawnDelta,
                bear.transform.position.y);
            yield return new WaitForSeconds(2.0f);

            // The same bubble is reused for the whole exchange: it is reparented with
            // worldPositionStays false so it keeps its local offset at each speaker's pivot. It is
            // flipped before each move to face the other side.
            GameObject bubble = BubbleTextPrefab.InstantiateWithFitTo(BackUnit.BubblePivot);
            bubble.GetComponent<TextValueHelper>().SetText(TooltipTranslations.GetText(TooltipTranslations.BubbleStates.DidYouHear));
            bubble.ResetPosition();

            yield return new WaitForSeconds(1.0f);

            // The coroutine resumes only after the walk coroutine finishes, so the dialogue starts
            // once the enemy has arrived.
            yield return bear.WalkTo(bear.gameObject.transform.parent.position, 1.3f);

            bubble.HorizontalFlip();
            bubble.transform.SetParent(bear.BubblePivot.gameObject.transform,false);
            bubble.GetComponent<TextValueHelper>()
                .SetText(TooltipTranslations.GetText(TooltipTranslations.BubbleStates.DamnedBandits));
            yield return new WaitForSeconds(2.0f);
            
            bubble.HorizontalFlip();
            bubble.transform.SetParent(BackUnit.BubblePivot.gameObject.transform,false);
            bubble.GetComponent<TextValueHelper>()
                .SetText(TooltipTranslations.GetText(TooltipTranslations.BubbleStates.WeAreNotTheBandits));
            yield return new WaitForSeconds(2.0f);
            
            bubble.HorizontalFlip();
            bubble.transform.SetParent(bear.BubblePivot.gameObject.transform,false);
            bubble.GetComponent<TextValueHelper>()
                .SetText(TooltipTranslations.GetText(TooltipTranslations.BubbleStates.ShutUpToTheBattle));
            yield return new WaitForSeconds(2.0f);
            
            
            bubble.HorizontalFlip();
            bubble.transform.SetParent(FrontUnit.BubblePivot.gameObject.transform,false);
            bubble.GetComponent<TextValueHelper>()
                .SetText(TooltipTranslations.GetText(TooltipTranslations.BubbleStates.AsYouSay));
            yield return new WaitForSeconds(2.0f);
            DestroyObject(bubble);
        }

        public IEnumerator OnOwnTurnStarted(TurnStarted ts)
        {
            // Clears any hint left from the previous turn before showing the one for the current
            // step.
            Tooltips.Hide();
            CurrentStateToTooltip();
            yield return 0;
        }

        /// <summary>
        /// The analytics event carries the state as it was before this move. The checks run in
        /// sequence on the same field, so one move advances at most one step. AttackUsingFrontRow
        /// becomes AttackUsingFrontRowDone, which no later check matches.
        /// </summary>
        private void Instance_OnPlayerNotifyBattleMove(object sender, BattleMove e)
        {
            Vendor.Hide();
            Tooltips.Hide();
            ShadowTutorialBase.SendTutorAnalyticsEvent(statData[currentState]);
            if (currentState == BearBattleState.AttackUsingFrontRow)
            {
                currentState = BearBattleState.AttackUsingFrontRowDone;
            }

            if (currentState == BearBattleState.FirstSkillUse)
            {
                // In the final step every picked unit of the logged player gets one turn left and
                // all skills are unlocked, ending the scripted part.
                var me = Battle.Battle.ActualBattleSnapshot.FromUid(GameWorld.Instance.LoggedPlayerId).Me;
                me.PickedUnits.ToList().ForEach(t => t.TurnsLeft = 1);
                Tooltips.Hide();
                AllowUseAnySkill();
                currentState = BearBattleState.LastState;
                return;
            }

            if (currentState == BearBattleState.AttackUsingBackRow)
            {
                currentState = BearBattleState.WaitingForBearAttack;
            }
        }

        /// <summary>
        /// Shows nothing when it is not the player's turn. It also shows nothing for
        /// AttackUsingFrontRowDone, WaitingForBearAttack, LastState and None.
        /// </summary>
        protected override void CurrentStateToTooltip()
        {
            if (!Battle.Battle.IsMyTurn)
            {
                return;
            }

            if (currentState == BearBattleState.AttackUsingFrontRow)
            {
                Tooltips.ShowDragTooltip(TooltipDragData.FromWorldObject(FrontUnit.gameObject),
                    TooltipDragData.FromWorldObject(bear.gameObject));
                // Clearing the back unit's interactables leaves only the front unit usable in the
                // first step.
                BackUnit.BattleModel.Interractables.Clear();
                return;
            }
            if (currentState == BearBattleState.FirstSkillUse)
            {
                // Hints at the last active child of the skill zone; when there is none, no hint or
                // vendor text appears for this step.
                var skillObj = SkillZone.EnumerateTopActiveChild().LastOrDefault();
                if (skillObj != null)
                {
                    Vendor.ShowPermanent(TooltipTranslations.GetText(TooltipTranslations.BubbleStates.NewSkillReady));
                    Tooltips.ShowDragTooltip(TooltipDragData.FromCanvasObject(skillObj.gameObject), TooltipDragData.FromWorldObject(bear.gameObject));
                }
                return;
            }
            if (currentState == BearBattleState.AttackUsingBackRow)
            {
                Tooltips.ShowDragTooltip(TooltipDragData.FromWorldObject(BackUnit.gameObject),
                    TooltipDragData.FromWorldObject(bear.gameObject));
                return;
            }
        }

        public IEnumerator OnBattleChain(BattleEventChain chain)
        {
            yield break;
        }

        protected override void OnStart()
        {
            ShadowTutorialBase.SendTutorialStart();
        }

        /// <summary>
        /// Runs before each snapshot is applied, so units' turn counts and hand limits set here
        /// take effect in that update.
        /// </summary>
        public IEnumerator OnBeforeBattleSnapshot(BattleSnapshotDto info)
        {
            var my = info.FromUid(GameWorld.Instance.LoggedPlayerId).Me;
            var backUnit = my.PickedUnits.FirstOrDefault(t => t.SlotType == SlotType.BackRow);
            
            // Example: the snapshot for turn 3 arrives while waiting for the enemy's attack, so
            // the step becomes FirstSkillUse and tooltips are switched off.
            if (info.TurnNo == 3 && currentState == BearBattleState.WaitingForBearAttack)
            {
                currentState = BearBattleState.FirstSkillUse;

                Tooltips.SetEnabled(false);
            }

            // The step after the front row's attack starts only once the player holds at least one
            // card.
            if (my.CardsInHands.Count > 0 && currentState == BearBattleState.AttackUsingFrontRowDone)
            {
                currentState = BearBattleState.AttackUsingBackRow;
            }

            // During the first step the back unit gets zero turns left so only the front unit can
            // act. The hint is not refreshed here, because OnOwnTurnStarted shows it.
            if (currentState == BearBattleState.AttackUsingFrontRow)
            {
                if (backUnit != null)
                {
                    backUnit.TurnsLeft = 0;
                }
                yield break;
            }
            CurrentStateToTooltip();
            if (currentState == BearBattleState.FirstSkillUse)
            {
                DisableUnitsInteraction(info);
                // Restricts skill use to the back unit's first card; this needs a back-row unit
                // holding at least one card.
                AllowUseOnlyOneSkill(backUnit.CardsInHands.FirstOrDefault().Anchor);
            }
            
            yield return 0;
        }
    }
}
