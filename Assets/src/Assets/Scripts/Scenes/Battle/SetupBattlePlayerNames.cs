/*
 * Writes a player name into the Text on this object once, in Awake: the local player's name, or
 * the enemy's name when UseEnemyId is set. Without an active battle, the Name value set in the
 * inspector is shown instead.
 */
using Assets.Scripts.GameEntities;
using StormTypes.Messages.FromServer.Battle;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Battle
{
    [RequireComponent(typeof(Text))]
    public class SetupBattlePlayerNames : MonoBehaviour
    {
        public string Name;
        public bool UseEnemyId;

        void Awake()
        {
            var battle = GameWorld.Instance.Battle.ActiveBattle;

            var txt = GetComponent<Text>();

            if (battle != null)
            {
                var pInfo = battle.FromUid(GameWorld.Instance.LoggedPlayerId);
                // Read only once, in Awake; later changes to the battle do not update the text.
                Name = (this.UseEnemyId) ? pInfo.Enemy.PlayerName : pInfo.Me.PlayerName;
            }

            if (txt != null)
            {
                txt.text = this.Name;
            }
        }
    }
}
