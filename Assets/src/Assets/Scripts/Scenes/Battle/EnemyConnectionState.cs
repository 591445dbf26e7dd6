/*
 * Shows the online or offline sprite on this object's Image according to isOpponentOnline.
 * OnEnable caches the Image and subscribes to the player's status-changed event, whose IsOnline
 * value overwrites the flag; OnDisable unsubscribes, and Update applies the flag every frame.
 */
using Assets.Scripts.GameEntities;
using StormTypes.Messages.FromServer.Basic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Battle
{
    [RequireComponent(typeof(Image))]
    public class EnemyConnectionState : MonoBehaviour
    {
        public Sprite OnlineState;
        public Sprite OfflineState;

        private Image image;

	    /// <summary>
	    /// Starts true, so the online sprite shows until the first status event arrives.
	    /// </summary>
	    public bool isOpponentOnline = true;

        private void OnEnable()
        {
            // Cached here because Update reads it every frame.
            image = GetComponent<Image>();

			GameWorld.Instance.Player.OnStormPlayerStatusChanged += EventsOnOnStormPlayerStatusChanged;
        }

	    private void EventsOnOnStormPlayerStatusChanged(object sender, StormPlayerStatusChanged stormPlayerStatusChanged)
	    {
		    isOpponentOnline = stormPlayerStatusChanged.IsOnline;
	    }

		private void OnDisable()
		{
			GameWorld.Instance.Player.OnStormPlayerStatusChanged -= EventsOnOnStormPlayerStatusChanged;
		}

        private void Update()
        {
            // Assigned every frame rather than on change, so edits to the public field in the
            // inspector also show.
            image.sprite = this.isOpponentOnline ? OnlineState : OfflineState;
        }

	}
}
