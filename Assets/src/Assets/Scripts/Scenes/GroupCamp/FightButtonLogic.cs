/*
 * Starts the ladder opponent search from the fight button and does nothing while offline. On
 * enable it hides the star shine when the reward info reports that no more coins can be received
 * today.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Shared.InfoLayer;
using UnityEngine;

namespace Assets.Scripts.Scenes.GroupCamp
{
    public class FightButtonLogic : MonoBehaviour
    {
        [SerializeField]
        private GameObject StarShine;

        public static void StartSearchOpponent()
        {
            if (GameWorld.Instance.IsOnline == false)
            {
                return;
            }

            GameWorld.Instance.Player.NotifyLadderStartSearch();
            LadderSearchWindow.ShowWindow();
        }

        public void OnFightClick()
        {
            StartSearchOpponent();
        }

        void OnEnable()
        {
            var leftCoins = GameWorld.Instance.WorldMap.RewardInfo.CoinRequestsForBattleToday;
            var isFree = GameWorld.Instance.WorldMap.RewardInfo.MustConfirmThatNoMoreCoinsTodayCanBeReceived();
            // The shine must be assigned. This code only ever hides it, and the check runs only on
            // enable.
            if (StarShine)
            if (GameWorld.Instance.WorldMap.RewardInfo.MustConfirmThatNoMoreCoinsTodayCanBeReceived())
            {
                StarShine.SetActive(false);
            }
        }
    }
}
