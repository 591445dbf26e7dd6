/*
 * Shows current and maximum action points as "current/max" for the local player, or for the enemy
 * when UseEnemyPoints is set. Action-point change events update the text during play, and each
 * battle snapshot overwrites it after the snapshot is applied.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Battle.Interfaces;
using Assets.Scripts.Scenes.Battle.Interfaces.BattleSnapshot;
using Assets.ThirdParty.Zenlenia.Unity;
using System;
using System.Collections;
using StormTypes.BasicTypes.Battle.Events;
using StormTypes.Messages.FromServer.Battle;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Battle.SceneEffects
{
    public class ActionPointUpdater : MonoBehaviour, IStormValueChangeListener, IBattleSnapshotPostListener
    {
        /// <summary>
        /// Selects whose points this instance shows: false for the local player, true for the
        /// enemy.
        /// </summary>
        public bool UseEnemyPoints;
        public Text ApText;

        public void Start()
        {
            // Placeholder until the first matching event or snapshot arrives.
            ApText.text = "0/0";
        }
        public IEnumerator OnStormValueChanged(BattleValueChangeEvent e)
        {
            if (e.Type == StormTypes.BasicTypes.Battle.Events.ValueChangeType.ActionPointsChanged)
            {
                bool isMyInfo = Battle.IsMyBattleId(e.Emitter);

                // Together the two checks accept only events from the followed side; e.g. with
                // UseEnemyPoints false, an enemy-emitted event with 3 of 5 points leaves the text
                // unchanged.
                if ((isMyInfo && !UseEnemyPoints) ||
                    ((!isMyInfo && UseEnemyPoints)))
                {
                    ApText.text = string.Format("{0}/{1}", e.NewValue, e.MaxValue);
                }

                // Only action-point events yield a frame; other event types end without yielding.
                yield return 0;
            }
            

            
        }
        public System.Collections.IEnumerator OnAfterBattleSnapshot(StormTypes.BasicTypes.Battle.BattleSnapshotDto info)
        {
            // FromUid splits the snapshot into Me and Enemy relative to the logged-in player.
            var sPlayers = info.FromUid(GameWorld.Instance.LoggedPlayerId);
            var retrievedInfo = sPlayers.Me;
            if (UseEnemyPoints)
            {
                retrievedInfo = sPlayers.Enemy;
            }

            ApText.text = string.Format("{0}/{1}", retrievedInfo.ActionPoints, retrievedInfo.MaxActionPoints);
            yield break;
        }
    }
}
