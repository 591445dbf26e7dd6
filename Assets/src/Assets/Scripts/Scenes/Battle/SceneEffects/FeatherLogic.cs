/*
 * Shows action points as a row of feather objects under FeatherRoot. FillActionPoints adds feather
 * prefabs when the count rises. When the count falls, it marks the last visible feathers for
 * removal and destroys each one once its RemoveFeather animation is done. Marked feathers no
 * longer count as visible, so repeated calls do not remove too many. Animator bools on each
 * feather show whose turn it is (Active) and which feathers a dragged skill would spend (InUse).
 * The count comes from action-point change events and from the Me entry of each snapshot before
 * the snapshot is applied.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Battle.Interfaces;
using Assets.Scripts.Scenes.Battle.Interfaces.BattleSnapshot;
using Assets.Scripts.Scenes.Battle.Interfaces.Turns;
using Assets.ThirdParty.Zenlenia.Unity.Animation;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Scenes.Battle.Skills;
using StormTypes.BasicTypes.Battle.Events;
using StormTypes.Messages.FromServer.Battle;
using UnityEngine;

namespace Assets.Scripts.Scenes.Battle.SceneEffects
{
    public class FeatherLogic : MonoBehaviour, IOwnTurnStartedListener, IStormValueChangeListener, IBattleSnapshotPreListener, IBattleSkillEventListener
    {
        public GameObject PivotToScale;
        public GameObject FeatherRoot;
        public GameObject FeatherPrefab;
        public float HeightPerFeather = 50;

        /// <summary>
        /// Counts only active children whose RemoveFeather animation has not begun, so feathers
        /// that are still being destroyed do not count.
        /// </summary>
        int TotalVisibleFeathers { get { return EnumerateVisibleFeathers().Count(); } }

        IEnumerable<GameObject> EnumerateVisibleFeathers()
        {
            // A feather counts as visible while its RemoveFeather bool is false; FillActionPoints
            // sets that bool when removal starts.
            return FeatherRoot.EnumerateTopActiveChild().Where(t => !t.GetComponent<Animator>().GetBool(FeatherAnimations.RemoveFeather));
        }

        public IEnumerator OnOwnTurnStarted(TurnStarted ts)
        {
            // Sets Active on every active feather; the snapshot handler sets Active from IsMyTurn,
            // so it can also turn Active off.
            ActivateFeatherState(FeatherAnimations.Active, true);
            yield return 0;
        }

        void ActivateFeatherState(IEnumerable<GameObject> feathers, string state, bool value = true)
        {
            // ToList fixes the set before any bool changes, so a lazily filtered source such as
            // the visible feathers is not re-evaluated mid-loop. Feathers without an Animator are
            // skipped.
            feathers.ToList()
                .ForEach(t =>
                {
                    var anim = t.GetComponent<Animator>();
                    if (anim != null)
                    { 
                        anim.SetBool(state, value); 
                    }
                });
        }

        void ActivateFeatherState(string state, bool value)
        {
            ActivateFeatherState(FeatherRoot.EnumerateTopActiveChild().ToList(), state, value);
        }

        void FillActionPoints(int currentActionPoints)
        {
            // TotalVisibleFeathers is recomputed on each read, so after feathers are added the
            // removal branch sees the new count; e.g. 2 visible and 5 points adds 3, while 5
            // visible and 2 points marks the last 3.
            if (TotalVisibleFeathers < currentActionPoints)
            {
                var neededFeathers = currentActionPoints - TotalVisibleFeathers;
                for (int i = 0; i < neededFeathers; i++)
                {
                    FeatherPrefab.InstantiateWithFitTo(FeatherRoot);
                }

                SetupContainerScale();
            }

            if (TotalVisibleFeathers > currentActionPoints)
            {
                var featherCountToTrash = TotalVisibleFeathers - currentActionPoints;

                // Reverse then Take picks feathers from the end of the row, so the first ones
                // stay.
                var lastFeathers =
                    EnumerateVisibleFeathers()
                          .Reverse()
                          .Take(featherCountToTrash).ToList();

                ActivateFeatherState(lastFeathers, FeatherAnimations.Active, false);
                ActivateFeatherState(lastFeathers, FeatherAnimations.InUse, false);
                ActivateFeatherState(lastFeathers, FeatherAnimations.RemoveFeather, true);

                foreach (var feather in lastFeathers)
                {
                    var featherAnimator = feather.GetComponent<Animator>();

                    // Each marked feather stays in the hierarchy, uncounted, until its
                    // RemoveFeather animation is done; the callback then destroys it.
                    StartCoroutine(featherAnimator.WaitAnimationDone(FeatherAnimations.RemoveFeather, t =>
                    {
                        DestroyObject(t);
                        SetupContainerScale();
                    }));
                }
            }
        }

        void SetupContainerScale()
        {
        }

        public void OnStartSkillDragging(BattleSkill skill)
        {
            // Capped at the visible count; e.g. a skill costing 3 with 2 feathers marks both,
            // taken from the start of the row.
            var activeFeathersToChange = Mathf.Min(skill.Cost, TotalVisibleFeathers);
            ActivateFeatherState(EnumerateVisibleFeathers().Take(activeFeathersToChange), FeatherAnimations.InUse, true);
        }
        public void OnStopSkillDragging(BattleSkill skill)
        {
            // Clears InUse on all active children, including feathers already being removed.
            ActivateFeatherState(FeatherRoot.EnumerateTopActiveChild(), FeatherAnimations.InUse, false);
        }

        public IEnumerator OnStormValueChanged(BattleValueChangeEvent e)
        {
            if (e.Type == ValueChangeType.ActionPointsChanged)
            {
                FillActionPoints(e.NewValue);
            }

            yield return 0;
        }



        public IEnumerator OnBeforeBattleSnapshot(StormTypes.BasicTypes.Battle.BattleSnapshotDto info)
        {
            // Uses the local player's points from the snapshot whoever's turn it is; Active then
            // follows IsMyTurn.
            var apCount = info.FromUid(GameWorld.Instance.LoggedPlayerId).Me.ActionPoints;

            FillActionPoints(apCount);
            ActivateFeatherState(FeatherAnimations.Active, Battle.IsMyTurn);
            yield break;
        }

        private void HighlightFeathersOff()
        {
            ActivateFeatherState(FeatherRoot.EnumerateTopActiveChild(), FeatherAnimations.InUse, false);
        }

        /// <summary>
        /// Animator bool parameter names used on the feather prefab; they must match the names in
        /// its animator controller.
        /// </summary>
        public class FeatherAnimations
        {
            public const string Active = "Active";
            public const string InUse = "InUse";
            public const string RemoveFeather = "RemoveFeather";
        }
    }
}
