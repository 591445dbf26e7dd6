/*
 * Shows the player's rating. Start fills the text from the player's current rating, and while
 * enabled, each rating update from GameWorld's player replaces it.
 */
using Assets.Scripts.GameEntities;
using ImmGate.Base.Events;
using StormTypes.BasicTypes.Rating;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Shared.InfoLayer.Player
{
    public class DisplayCurrentRating : MonoBehaviour
    {
        [SerializeField]
        public Text RatingCurrentValue;
        
        /// <summary>
        /// Subscriptions follow enable and disable, and Start runs only once, so a value that
        /// changed while disabled shows only after the next update event.
        /// </summary>
        private void OnEnable()
        {
            GameWorld.Instance.Player.OnRatingUpdated += PlayerOnOnRatingUpdated;
        }

        private void PlayerOnOnRatingUpdated(object sender, CurrentRatingMessage currentRatingMessage)
        {
            RatingCurrentValue.text = currentRatingMessage.Value.ToString();
        }

        private void OnDisable()
        {
            GameWorld.Instance.Player.OnRatingUpdated -= PlayerOnOnRatingUpdated;
        }

        // Use this for initialization
        private void Start()
        {
            RatingCurrentValue.text = GameWorld.Instance.Player.Rating.Value.ToString();
        }
    }
}
