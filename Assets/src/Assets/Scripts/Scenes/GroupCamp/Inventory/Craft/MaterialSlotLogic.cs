/*
 * Shows one upgrade material, either a fragment or a resource, as an icon, a localized name and an
 * available/needed count. The two SetupFrom overloads differ only in which MaterialDatabase lookup
 * supplies the icon and which type supplies the name.
 */
using Assets.Scripts.Scenes.Shared.Windows.WorldMap;
using StormTypes.BasicTypes.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.GroupCamp.Inventory.Craft
{
    public class MaterialSlotLogic : MonoBehaviour
    {
        [SerializeField]
        MaterialDatabase materialDatabase;

        [SerializeField]
        private Image MaterialIcon;

        [SerializeField]
        private Text MaterialName;

        [SerializeField]
        private Text MaterialQuantity;


        public void SetupFrom(ItemFragment fragment, int quantityNeed, int quantityAvailable)
        {
            MaterialIcon.sprite = materialDatabase.GetFragmentIcon(fragment);
            FormatQuantity(quantityNeed, quantityAvailable);
            MaterialName.text = fragment.ToLocalizedString();
        }

        private void FormatQuantity(int quantityNeed, int quantityAvailable)
        {
            // The available amount comes first, so holding 3 of 5 needed reads 3/5.
            MaterialQuantity.text = string.Format("{0}/{1}", quantityAvailable, quantityNeed);
        }

        public void SetupFrom(StormResource resource, int quantityNeed, int quantityAvailable)
        {
            MaterialIcon.sprite = materialDatabase.GetMaterialIcon(resource);
            FormatQuantity(quantityNeed, quantityAvailable);
            MaterialName.text = resource.ToLocalizedString();
        }
    }
}
