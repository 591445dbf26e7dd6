/*
 * Shows the player's name, taken from GameWorld's player at Start if it is loaded, and from each
 * player info event while enabled.
 */
using Assets.Scripts.GameEntities;
using ImmGate.Base.Events;
using StormTypes.Messages.FromServer.Player;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Shared.InfoLayer.Player
{
    public class DisplayPlayerName : MonoBehaviour
    {
        [SerializeField]
        public Text PlayerNameText;

        private void OnEnable()
        {
            GameWorld.Instance.Player.OnStormPlayerInfo += Player_OnStormPlayerInfo;
        }

        private void Player_OnStormPlayerInfo(object sender, StormPlayerDto e)
        {
            PlayerNameText.text = e.PlayerName;
        }

        private void OnDisable()
        {
            GameWorld.Instance.Player.OnStormPlayerInfo -= Player_OnStormPlayerInfo;
        }

        // Use this for initialization
        private void Start()
        {
            // With no player yet, the text keeps whatever it had until a player info event
            // arrives.
            if (!GameWorld.Instance.Player.IsEmpty())
            {
                PlayerNameText.text = GameWorld.Instance.Player.PlayerInfo.PlayerName;
            }
        }
    }
}
