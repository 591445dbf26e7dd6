/*
 * Each unit gets one highlight layer, created under its Pivot by Construct and wired by BindTo to
 * the unit's touch and model events and to the static Battle move and end-turn events; OnDisable
 * undoes that wiring. The layer shows a selection sprite with a shadow, a Moveable marker and an
 * AttackPivot marker. It toggles these and switches between the active and attacked color pairs.
 * Static helpers and touch handlers search the scene with FindObjectsOfType to tint other units'
 * layers as attack targets. Every full reset ends in Reload, so the layer's visibility always
 * comes back from the unit's current model.
 */
namespace Assets.Scripts.Scenes.Battle.UnitsUi
{
    using System.Collections.Generic;
    using System.Linq;
    using Assets.Scripts.GameEntities;
    using Assets.ThirdParty.Zenlenia.Unity;
    using Assets.ThirdParty.Zenlenia.Unity.Extensions;
    using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
    using StormTypes.Entities.Units;
    using StormTypes.Messages.FromClient.Battle;
    using UnityEngine;

    public class UnitHighlightsLayer : PivotObject
    {
        /// <summary>
        /// Color takes 0..1 channels, so the 0..255 values are divided by 255.
        /// </summary>
        public Color ActiveSpriteColor = new Color(39 / 255f, 244 / 255f, 39 / 255f);
        /// <summary>
        /// The attacked pair is applied to target layers by UnitTouchStarted and Highlight. The
        /// active pair is the default restored by ResetColorsToDefault, and Reload restores the
        /// sprite color only.
        /// </summary>
        public Color ActiveShadowColor = new Color(0f, 143f / 255f, 0f);
        public Color AttackedSpriteColor = new Color(255f / 255f, 142f / 255f, 0f);
        public Color AttackedShadowColor = new Color(191f / 255f, 112f / 255f, 11f / 255f);

        public GameObject Moveable;

        public SpriteRenderer UnitSelectionSprite;

        public SpriteRenderer SelectionShadow;

        /// <summary>
        /// Shown on hover, and hidden when the hover ends, on a full reset and by
        /// ResetAllAttackTargetHighlights.
        /// </summary>
        public GameObject AttackPivot;

        public GameUnit OwnerUnit { get; private set; }

        /// <summary>
        /// Reads OwnerUnit on every access, so it always sees the unit's latest BattleModel; it
        /// needs BindTo to have run first.
        /// </summary>
        private StormUnitInBattleDto Model
        {
            get
            {
                return this.OwnerUnit.BattleModel;
            }
        }

        public static UnitHighlightsLayer Construct(GameUnit parentUnit)
        {
            // Parenting under the unit's Pivot makes the layer follow the unit. BindTo runs before
            // the layer is returned, so no event arrives unbound.
            var go = PrefabList.InstantiateUsingPrefabName(PrefabName.UnitHighlights, parentUnit.Pivot);
            var result = go.GetComponent<UnitHighlightsLayer>();
            result.BindTo(parentUnit);
            return result;
        }

        /// <summary>
        /// Unsubscribes from the static Battle events; without this, disabled or destroyed layers
        /// would keep receiving them.
        /// </summary>
        void OnDisable()
        {
            Battle.OnPlayerNotifyBattleMove -= this.OnPlayerNotifyBattleMove;
            Battle.OnPlayerNotifyEndTurn -= this.PlayerNotifyEndTurn;

            // OwnerUnit stays null until BindTo, so a layer disabled before binding skips only the
            // unit removals; removing a handler that was never added does nothing.
            if (this.OwnerUnit != null)
            {
                this.OwnerUnit.OnBattleModelUpdated -= this.OnBattleModelUpdated;
                this.OwnerUnit.OnTouchHoverEnds -= this.OnUnitTouchHoverEnds;
                this.OwnerUnit.OnTouchStopped -= this.ParentUnitOnOnTouchStopped;
                this.OwnerUnit.OnTouchStarted -= this.UnitTouchStarted;
                this.OwnerUnit.OnTouchSuccess -= this.ParentUnitOnTouchSuccess;
                this.OwnerUnit.OnTouchHover -= this.UnitHover;
            }

        }

        private void PlayerNotifyEndTurn(object sender)
        {
            this.CompletellyHighlightOff();
        }

        /// <summary>
        /// Despite the name, the layer does not stay hidden: Reload runs last and shows Pivot again
        /// for a living unit, and Moveable again when its conditions hold.
        /// </summary>
        private void CompletellyHighlightOff()
        {
            this.ResetColorsToDefault();
            this.HighlightAttackedOff();
            this.Pivot.SetActive(false);
            this.Moveable.SetActive(false);
            this.Reload(this.Model);
        }

        private void ResetColorsToDefault()
        {
            UnitSelectionSprite.color = ActiveSpriteColor;
            SelectionShadow.color = ActiveShadowColor;
        }

        private void HighlightAttackedOff()
        {
            this.AttackPivot.SetActive(false);
        }

        private void OnPlayerNotifyBattleMove(object sender, BattleMove battleMove)
        {
            // Enemy layers clear on any move; own units clear only for the move they emitted.
            if (this.OwnerUnit.IsEnemyUnit || battleMove.Emitter == this.Model.BattleId)
            {
                this.CompletellyHighlightOff();
            }
        }

        /// <summary>
        /// Shows the attack marker whatever the current colors are; the tuple argument is not read.
        /// </summary>
        private void UnitHover(object sender, UniRx.Tuple<GameObject, GameObject> t)
        {
            this.Pivot.SetActive(true);
            this.AttackPivot.SetActive(true);
        }

        private void BindTo(GameUnit parentUnit)
        {
            // Each subscription below has a matching removal in OnDisable, so the two lists must
            // be changed together.
            this.OwnerUnit = parentUnit;
            parentUnit.OnBattleModelUpdated += this.OnBattleModelUpdated;
            parentUnit.OnTouchHoverEnds += this.OnUnitTouchHoverEnds;
            parentUnit.OnTouchStopped += this.ParentUnitOnOnTouchStopped;
            parentUnit.OnTouchStarted += this.UnitTouchStarted;
            parentUnit.OnTouchSuccess += this.ParentUnitOnTouchSuccess;
            parentUnit.OnTouchHover += this.UnitHover;
            Battle.OnPlayerNotifyBattleMove += this.OnPlayerNotifyBattleMove;
            Battle.OnPlayerNotifyEndTurn += this.PlayerNotifyEndTurn;
        }

        private void UnitTouchStarted(object sender)
        {
            // Matches layers by BattleId against the unit's Interractables list and tints each
            // match as an attack target.
            var units = GameObject.FindObjectsOfType<UnitHighlightsLayer>().ToList();
            foreach (var interractable in this.Model.Interractables)
            {
                // Interractables hold BattleIds, and ids with no matching layer in the scene are
                // skipped. The tint uses this layer's attacked colors, not the target's.
                var layer = units.FirstOrDefault(t => t.Model.BattleId == interractable);
                if (layer != null)
                {
                    layer.HighlightSelection(this.AttackedSpriteColor, this.AttackedShadowColor);
                }
            }
        }

        private void HighlightSelection(Color selectionColor, Color shadowColor)
        {
            this.UnitSelectionSprite.color = selectionColor;
            this.SelectionShadow.color = shadowColor;

            this.Pivot.SetActive(true);
            this.Moveable.SetActive(true);
        }

        private void ParentUnitOnTouchSuccess(object sender, GameObject gameObject)
        {
        }

        private void ParentUnitOnOnTouchStopped(object sender)
        {
            // Only enemy layers are reset when a drag stops; own highlights stay.
            var units = GameObject.FindObjectsOfType<UnitHighlightsLayer>().Where(t => t.OwnerUnit.IsEnemyUnit);
            units.ToList().ForEach(t => t.CompletellyHighlightOff());
        }

        private void OnUnitTouchHoverEnds(object sender)
        {
            this.TurnOffAttackPivot();
        }

        private void TurnOffAttackPivot()
        {
            this.AttackPivot.SetActive(false);
        }

        private void OnBattleModelUpdated(object sender, StormUnitInBattleDto domainUnit)
        {
            // A dead unit gets the full reset, and its Reload then hides Pivot because IsDead is
            // true.
            if (domainUnit.IsDead())
            {
                this.CompletellyHighlightOff();
                return;
            }
            
            this.Reload(domainUnit);
        }

        private void Reload()
        {
            Reload(this.Model);
        }

        /// <summary>
        /// The layer shows only for a living unit. Moveable shows only when no move is pending, the
        /// unit can move, and the unit belongs to this player.
        /// </summary>
        private void Reload(StormUnitInBattleDto domainUnit)
        {
            this.Pivot.SetActive(!domainUnit.IsDead());
            // Set first from the move state, then possibly overridden by the ownership check
            // below.
            this.Moveable.SetActive(Battle.NoMovesAwaitingResponse && domainUnit.AbleToMove()); 
            UnitSelectionSprite.color = ActiveSpriteColor;

            if (!Battle.IsMyBattleId(domainUnit.BattleId))
            {
                // The ownership check comes last so it wins, e.g. an enemy unit able to move still
                // shows no Moveable marker.
                this.Moveable.SetActive(false);
            }
        }

        public static void ResetAllAttackTargetHighlights()
        {
            // Enemies are fully reset first, then every layer gets default colors and no attack
            // marker.
            var units = GameObject.FindObjectsOfType<UnitHighlightsLayer>().Where(t => t.OwnerUnit.IsEnemyUnit);
            units.ToList().ForEach(t => t.CompletellyHighlightOff());

            // This search includes the enemy layers reset just above; for them the color reset
            // repeats harmlessly and the attack marker is already off.
            var factionUnits = FindObjectsOfType<UnitHighlightsLayer>().ToList();
            factionUnits.ForEach(
                t =>
                    {
                        t.ResetColorsToDefault();
                        t.HighlightAttackedOff();
                    });
        }

        public static void Highlight(IEnumerable<GameUnit> filtered)
        {
            // Clearing everything first means only the units in filtered stay tinted after this
            // call.
            ResetAllAttackTargetHighlights();

            var unityHighlights = FindObjectsOfType<UnitHighlightsLayer>().ToList();
            foreach (var gameUnit in filtered)
            {
                // Matches by model reference, unlike UnitTouchStarted which matches by BattleId.
                var layer = unityHighlights.FirstOrDefault(t => t.Model == gameUnit.BattleModel);
                if (layer != null)
                {
                    // Uses each target layer's own attacked colors, whereas UnitTouchStarted uses
                    // the touched unit's colors.
                    layer.HighlightSelection(layer.AttackedSpriteColor, layer.AttackedShadowColor);
                }
            }
        }
    }
}
