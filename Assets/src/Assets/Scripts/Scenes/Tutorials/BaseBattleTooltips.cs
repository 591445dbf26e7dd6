/*
 * Drives tutorial guidance during a battle: a scene component reacts to battle callbacks (battle
 * initialized, snapshot applied, own turn, skill drag or preview, battle finished) by showing or
 * hiding hand tooltips and vendor speech bubbles. It also controls which skills are enabled and
 * whether an end-turn click goes through. Subclasses supply the tooltip for the current state and
 * the end-turn rule. Start must run first, because it reroutes the end-turn button to the tutorial
 * handler. A separate serializable base class repeats an animated tooltip for as long as it is
 * active.
 */
using System;
using System.Collections;
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Battle;
using Assets.Scripts.Scenes.Battle.Interfaces;
using Assets.Scripts.Scenes.Battle.Interfaces.BattleSnapshot;
using Assets.Scripts.Scenes.Battle.Interfaces.Turns;
using Assets.Scripts.Scenes.Battle.SceneEffects;
using Assets.Scripts.Scenes.Battle.Skills;
using Assets.ThirdParty.Zenlenia.Unity.InputSystem;
using Assets.Scripts.Shared.Tooltips;
using Scenes.Battle.Skills;
using StormTypes.BasicTypes.Battle;
using StormTypes.BasicTypes.Inventory;
using StormTypes.Entities.Units;
using StormTypes.Messages.FromServer.Battle;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Tutorials {
    public abstract class BaseBattleTooltips : MonoBehaviour, IPreBattleListener, IBattleFinishedListener, IBattleSkillEventListener, IBattleSnapshotPostListener, IOwnTurnStartedListener {
        protected GameUnit FrontUnit;
        protected GameUnit BackUnit;
        public GameObject Shadow;
        public HandTooltip Tooltips;
        public GameObject EndTurnCheckPoint;
        public GameObject EndTurnPivot;
        public GameObject SkillZone;
        public GameObject SkillLogic;
        public VendorTooltips Vendor;
        public GameObject BubbleTextPrefab;

        /// <summary>
        /// Update calls this on every frame while the hand tooltip is hidden, so it runs again each
        /// frame until it shows something.
        /// </summary>
        protected abstract void CurrentStateToTooltip();

        protected abstract bool EndTurnAllowed();

        protected void AllowUseOnlyOneSkill(BattleSkill skill) {
            // Skills are compared by reference, so only this exact scene skill stays enabled and
            // every other skill is disabled.
            StormObjectLocator.EnumerateSceneSkills().ToList().ForEach(t => t.enabled = t == skill);
        }

        protected void DisableSkillsDragging() {
            SkillLogic.GetComponent<BattleSkillsLogic>().enabled = false;
        }
        protected void EnableSkillsDragging() {
            SkillLogic.GetComponent<BattleSkillsLogic>().enabled = true;
        }

        /// <summary>
        /// If no scene skill's anchor matches, nothing changes and every skill keeps its current
        /// enabled state.
        /// </summary>
        protected void AllowUseOnlyOneSkill(StormTypes.Entities.SkillShared.StormSkill skill) {
            BattleSkillBase bSkill = LocateSkill(skill);
            if (bSkill != null) {
                StormObjectLocator.EnumerateSceneSkills().ToList().ForEach(t => t.enabled = t == bSkill);
            }
        }
        protected void AllowUseAnySkill() {
            StormObjectLocator.EnumerateSceneSkills().ToList().ForEach(t => t.enabled = true);
        }
        protected static BattleSkillBase LocateSkill(StormTypes.Entities.SkillShared.StormSkill skill) {
            // Returns null when no scene skill's DomainModel.Anchor equals the given skill.
            return StormObjectLocator.EnumerateSceneSkills().FirstOrDefault(t => t.DomainModel.Anchor == skill);
        }
        public void Update() {
            // A pointer press hides the tooltip while any move result other than None is reported,
            // and that includes NotInBattle. In the else branch, a hidden tooltip is rebuilt by
            // the subclass.
            if (InputAbstractionLayer.IsPointerButtonDown() && PlayerCanDoABattleMove() != PlayerMoveType.None) {
                Tooltips.Hide();
            } else if (Tooltips.Hidden) {
                CurrentStateToTooltip();
            }
        }

        /// <summary>
        /// Only the Skill case shows a hint. It points at the first scene skill whose cost fits the
        /// active player's action points, and nothing is shown for a unit move.
        /// </summary>
        protected void HelpPlayerToMakeAMove() {
            if (!Battle.Battle.IsMyTurn) {
                return;
            }
            if (PlayerCanDoABattleMove() == PlayerMoveType.Skill) {
                var sceneSkillsEnumerable = StormObjectLocator.EnumerateSceneSkills().ToList();
                var mySkill = sceneSkillsEnumerable.FirstOrDefault(t => t.DomainModel.Cost <= Battle.Battle.ActiveBattlePlayer.ActionPoints);
                if (mySkill != null) {
                    Tooltips.ShowClickToolTip(mySkill.gameObject, TipDirection.HandShowUp);
                }
                return;
            }
        }

        public enum PlayerMoveType {
            Invalid,
            NotInBattle,
            None,
            Skill,
            Unit,
        }

        /// <summary>
        /// Unit is checked before Skill. For example, with one unit able to move and a usable card
        /// costing 2 at 3 action points, the result is Unit.
        /// </summary>
        public PlayerMoveType PlayerCanDoABattleMove() {
            if (!Battle.Battle.IsInBattle) {
                return PlayerMoveType.NotInBattle;
            }
            var me = Battle.Battle.ActualBattleSnapshot.FromUid(GameWorld.Instance.LoggedPlayerId).Me;
            if (me.PickedUnits.Any(t => t.AbleToMove())) {
                return PlayerMoveType.Unit;
            }
            if (me.CardsInHands.Any(t => t.Useable && t.Cost <= me.ActionPoints)) {
                return PlayerMoveType.Skill;
            }
            return PlayerMoveType.None;
        }

        /// <summary>
        /// Mutates the given snapshot in place by setting TurnsLeft to 0 on every picked unit of
        /// the logged player.
        /// </summary>
        protected void DisableUnitsInteraction(BattleSnapshotDto info) {
            info.FromUid(GameWorld.Instance.LoggedPlayerId).Me.PickedUnits.ToList().ForEach(t => {
                t.TurnsLeft = 0;
            });
        }

        protected virtual void OnStart() {

        }

        /// <summary>
        /// Turns off the button's first persistent listener at index 0. The tutorial handler then
        /// calls ProcessEndTurn itself, and only when it allows the end turn.
        /// </summary>
        public void Start() {
            EndTurnPivot.GetComponent<Button>().onClick.SetPersistentListenerState(0, UnityEventCallState.Off);
            Vendor.Hide();
            EndTurnPivot.GetComponent<Button>().onClick.AddListener(OnTutorialEndTurnClick);
            OnStart();
        }

        /// <summary>
        /// Defaults to false, so unless a subclass overrides it, an end turn is refused while a
        /// move remains.
        /// </summary>
        protected virtual bool AllowEndTurnEvenPlayerCanDoMoves { get; set; }
        private void OnTutorialEndTurnClick() {

            // If a unit can still act or an affordable usable card remains, a reminder bubble is
            // shown and the turn is not ended.
            if (!AllowEndTurnEvenPlayerCanDoMoves) {

                var playerCanDoABattleMove = PlayerCanDoABattleMove();
                if (playerCanDoABattleMove == PlayerMoveType.Unit) {
                    this.Vendor.ShowText(TooltipTranslations.GetText(TooltipTranslations.BubbleStates.YouCanStillAttack));
                    return;
                }
                if (playerCanDoABattleMove == PlayerMoveType.Skill) {
                    this.Vendor.ShowText(TooltipTranslations.GetText(TooltipTranslations.BubbleStates.YouCanStillUseSkill));
                    return;
                }
            }

            // Even after the move check passes, the subclass rule must still agree before the
            // tooltips are cleared and the turn ends.
            if (EndTurnAllowed()) {
                this.Vendor.Hide();
                this.Tooltips.Hide();
                EndTurnPivot.GetComponent<EndTurnButton>().ProcessEndTurn();
            }
        }

        /// <summary>
        /// Subclass hook, awaited after FrontUnit and BackUnit have been resolved.
        /// </summary>
        protected virtual IEnumerator OnBattleInitializedNvi() {
            yield break;
        }

        public IEnumerator OnBattleInitialized() {

            // The friendly BackRow unit is kept as the back unit and the FrontRow unit as the
            // front; either stays null when no such unit is found.
            BackUnit = StormObjectLocator.EnumerateSceneUnits().FirstOrDefault(t => t.IsFriendlyUnit && t.BattleModel.SlotType == SlotType.BackRow);
            FrontUnit = StormObjectLocator.EnumerateSceneUnits().FirstOrDefault(t => t.IsFriendlyUnit && t.BattleModel.SlotType == SlotType.FrontRow);

            yield return OnBattleInitializedNvi();

        }
        protected bool AnyPlayerUnitsDead() {
            var info = Battle.Battle.ActualBattleSnapshot;
            // All returns true on an empty list, so a player with no picked units counts as wiped
            // out. Any HP of 0 or below counts as dead.
            var playerUnitsDead = info.Player.PickedUnits.All(t => t.CurrentHp < 1);
            var player2UnitsDead = info.Player2.PickedUnits.All(t => t.CurrentHp < 1);
            return player2UnitsDead || playerUnitsDead;
        }

        public IEnumerator OnAfterBattleSnapshot(BattleSnapshotDto info) {
            // Only odd turn numbers get the highlight check, so a snapshot with TurnNo 3 runs it
            // and one with TurnNo 4 skips it.
            if (info.TurnNo % 2 != 0) {
                HighlightEndTurn(info);
            }
            yield break;
        }

        public void HighlightEndTurn(BattleSnapshotDto info) {
            if (Battle.Battle.IsMyTurn) {
                // The switch-turn hint appears only when the active player has no turn left and
                // neither side is wiped out; otherwise both the bubble and the hand are hidden.
                if (!info.AnyTurnAvailableForActivePlayer() && !AnyPlayerUnitsDead()) {
                    Vendor.ShowPermanent(TooltipTranslations.GetText(TooltipTranslations.BubbleStates.SwitchTurn));
                    Tooltips.ShowClickToolTip(EndTurnCheckPoint, TipDirection.HandShowDown);
                } else {
                    Vendor.Hide();
                    Tooltips.Hide();
                }
            }
        }


        /// <summary>
        /// Hides and disables both tooltip components and disables this component, which stops
        /// Update from showing tooltips again.
        /// </summary>
        public IEnumerator OnBattleFinished(BattleFinishedMessage finished) {
            Vendor.Hide();
            Tooltips.Hide();
            Vendor.enabled = false;
            Tooltips.enabled = false;
            enabled = false;
            yield break;
        }

        public void OnStartSkillDragging(BattleSkill skill) {
            CheckActionPointsAvailabilityFor(skill);
        }

        private void CheckActionPointsAvailabilityFor(BattleSkill skill) {
            // A cost equal to the action points passes. For example, cost 3 with 3 points returns
            // silently, while cost 4 shows the warning.
            if (skill.Cost <= Battle.Battle.ActiveBattlePlayer.ActionPoints) {
                return;
            }
            // Hiding first makes the warning replace any bubble already on screen, including a
            // permanent one.
            Vendor.Hide();
            Vendor.ShowText(TooltipTranslations.GetText(TooltipTranslations.BubbleStates.NotEnoughActionPoints));
        }

        public void OnStartSkillPreview(BattleSkill skill) {
            CheckActionPointsAvailabilityFor(skill);
        }

        /// <summary>
        /// Intentionally empty; this listener does nothing when dragging stops.
        /// </summary>
        public void OnStopSkillDragging(BattleSkill skill) {
        }

        public IEnumerator OnOwnTurnStarted(TurnStarted ts) {
            Tooltips.Hide();
            yield break;
        }
    }

    [Serializable]
    public abstract class BaseTutorialTooltip {
        /// <summary>
        /// Controls the loop in ProcessNvi, and clearing it ends the loop.
        /// </summary>
        public bool IsActive = false;
        public float PauseBetweenTooltip = 0.1f;

        public void Disable() {
            IsActive = false;
        }

        /// <summary>
        /// If the tooltip is inactive on entry, the coroutine ends without touching the animator.
        /// Otherwise Process and the pause repeat, and IsActive is re-checked only after each
        /// pause, so a Disable call takes effect once the current pass finishes.
        /// </summary>
        public virtual IEnumerator ProcessNvi(GameObject gameObject, Animator animator) {
            if (IsActive) {
                ResetAnimator(animator);
                while (IsActive) {
                    yield return Process(gameObject, animator);
                    yield return new WaitForSeconds(PauseBetweenTooltip);
                }
            }
        }

        public abstract void ResetAnimator(Animator a);

        /// <summary>
        /// Unlike Disable, this also resets the animator right away, so any animation in progress
        /// is cleared.
        /// </summary>
        public void TurnOff(Animator animator) {
            IsActive = false;
            ResetAnimator(animator);
        }

        public abstract IEnumerator Process(GameObject gameObject, Animator animator);
    }
}
