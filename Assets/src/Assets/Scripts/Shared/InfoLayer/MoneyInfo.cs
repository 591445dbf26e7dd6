/*
 * Shows the player's coin and crystal totals, kept current by two events from GameWorld's
 * resources while enabled. Enabling also fills both texts from the latest snapshot at once, so a
 * panel that was switched off does not show old numbers.
 */
using Assets.Scripts.GameEntities;
using ImmGate.Base.Events;
using StormTypes.BasicTypes;
using StormTypes.Entities.Shop;
using StormTypes.Entities.SkillShared;
using StormTypes.Messages.FromServer.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Shared.InfoLayer
{
    [DisallowMultipleComponent]
    public class MoneyInfo : MonoBehaviour
    {
        public Text CopperCoins;

        public Text Crystals;

        [SerializeField]
        private Animator animator;

        [SerializeField]
        private Text ReceivedCoins;

        public void Start()
        {
        }

        private void Shop_OnCoinsChanged(object sender, CoinsChangedMessage e)
        {
            // Only a gain plays the received animation with its amount. Zero or a loss just
            // updates the total, and the crystals text is left as it is.
            if (e.Quantity > 0)
            {
                ReceivedCoins.text = TextFormatter.ToStringQuantity(e.Quantity);
                animator.SetTrigger("CoinsReceived");
            }
            this.CopperCoins.text = e.TotalCoins.ToString();
        }

        private void OnResourcesUpdated(object sender, ResourcesSnapshotDto e)
        {
            UpdateFromSnapshot(e);
        }

        private void UpdateFromSnapshot(ResourcesSnapshotDto snapshot)
        {
            // A null snapshot leaves both texts unchanged.
            if (snapshot != null)
            {
                CopperCoins.text = snapshot.Coins.ToString();
                // The crystals text shows the snapshot's Mushrooms count.
                Crystals.text = snapshot.Mushrooms.ToString();
            }
        }

        public void OnEnable()
        {
            GameWorld.Instance.Resources.OnResourcesUpdated += OnResourcesUpdated;
            GameWorld.Instance.Resources.OnCoinsChanged += Shop_OnCoinsChanged;
            this.UpdateFromSnapshot(GameWorld.Instance.Resources.Info);
        }

        public void OnDisable()
        {
            GameWorld.Instance.Resources.OnResourcesUpdated -= OnResourcesUpdated;
            GameWorld.Instance.Resources.OnCoinsChanged -= Shop_OnCoinsChanged;
        }
    }
}
