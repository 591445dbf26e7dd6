/*
 * Shows the surrender control only in battles outside tutorial scenes; a click sends a surrender
 * move to the battle and then closes the settings window.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows;
using StormTypes.Messages.FromClient.Battle;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Scenes.Battle
{
    public class Surrender : MonoBehaviour
    {
        public GameSettingsWindow window;

        /// <summary>
        /// Hidden outside battle and in any scene whose name contains "tutor", matched
        /// case-insensitively.
        /// </summary>
        public void Start()
        {
            bool isTutorialScene = SceneManager.GetActiveScene().name.ToLower().Contains("tutor");
            // Checked only once, in Start, so entering or leaving battle later does not change
            // whether it is shown.
            gameObject.SetActive(Battle.IsInBattle && !isTutorialScene);
        }

        public void OnSurrenderClick()
        {
            GameWorld.Instance.Battle.NotifyMove(BattleMove.FromSurrender());
            window.Close();
        }
    }
}
