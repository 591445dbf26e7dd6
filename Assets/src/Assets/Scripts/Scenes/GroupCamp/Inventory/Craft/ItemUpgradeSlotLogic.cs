/*
 * Fills one item card of the upgrade window from a StormItem: name, icon, attack and health
 * values, and two animator flags that show a stat row only when that stat is positive.
 */
using Assets.Scripts.Scenes.Shared.Extensions;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Items;
using StormTypes.SharedFormulas.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.GroupCamp.Inventory.Craft
{
    public class ItemUpgradeSlotLogic : MonoBehaviour
    {
        [SerializeField]
        private Animator animator;
        [SerializeField]
        private Text ItemName;
        [SerializeField]
        private Image ItemIcon;
        [SerializeField]
        private Text AttackRate;
        [SerializeField]
        private Text HealthRate;

        public void SetupFrom(StormTypes.Entities.Items.StormItem nextLevelItem)
        {
            // For Invalid only the icon is cleared; text and animator flags keep whatever the slot
            // showed before.
            if (nextLevelItem == StormTypes.Entities.Items.StormItem.Invalid)
            {
                ItemIcon.sprite = null;
                return;
            }

            var shared_item = nextLevelItem.ToSharedItem();


            AttackRate.text = shared_item.AttackRate.ToString();
            HealthRate.text = shared_item.HealthBonus.ToString();

            // The flags use > 0. For example, AttackRate 12 with HealthBonus 0 sets ItemHaveAttack
            // true and ItemHaveHP false, hiding the HP row.
            animator.SetBool("ItemHaveHP", shared_item.HealthBonus > 0);
            animator.SetBool("ItemHaveAttack", shared_item.AttackRate > 0);

            ItemName.text = nextLevelItem.ToLocalizedName();
            ItemIcon.sprite = nextLevelItem.ToIcon();
        }
    }
}
