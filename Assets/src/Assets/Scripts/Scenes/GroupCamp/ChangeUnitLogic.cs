/*
 * Drives the unit-change panel: a button shows a toggle list of the player's available units, and
 * picking a different unit raises OnUnitChange with its character. RedrawSelectedUnitFace records
 * the current unit and closes the panel. OnChangeUnitButtonClicked then opens the panel for that
 * unit, and a second click closes it. Each opening rebuilds the slots from the prefab, and every
 * visibility change fires OnPanelShow or OnPanelHide.
 */
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.GroupCamp.InfoList;
using Assets.ThirdParty.Zenlenia.Unity;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using ImmGate.Base.Events;
using StormTypes.Messages.FromServer.Player;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.GroupCamp
{
    public class ChangeUnitLogic : MonoBehaviour
    {
        public GameObject FaceSlotPrefab;
        public GameObject ChangeUnitPanel;
        public GameObject ChangeButton;
        public Image SelectedUnitFace;
        public GameObject AvailableUnitSlots;

        public event ImmGateEventHandler<StormTypes.Entities.Characters.StormCharacter> OnUnitChange;
        public UnityEvent OnPanelShow;
        public UnityEvent OnPanelHide;

        /// <summary>
        /// Set only by RedrawSelectedUnitFace. It must be set before the change button is clicked,
        /// because ShowFacesPanel reads its Character.
        /// </summary>
        private GameUnit currentUnit;
        public UnityEvent OnChangeUnitClick;



        public void RedrawSelectedUnitFace(GameUnit unitSelected)
        {
            ChangePanelVisibility(Visibility.Off);
            SelectedUnitFace.sprite = unitSelected.UnitIcon;
            // Discards the slots, and the listeners on them, that were built for the previous
            // unit.
            AvailableUnitSlots.DestroyAllChildrens();

            this.currentUnit = unitSelected;
        }

        private void ChangePanelVisibility(Visibility visible)
        {
            ChangeUnitPanel.SetActive(visible == Visibility.On);
            if (visible == Visibility.On) OnPanelShow.Invoke();
                else OnPanelHide.Invoke();
        }

        public void OnDisable()
        {
            // Removes the toggle listeners so that the slots of a disabled panel raise no change
            // events.
            AvailableUnitSlots.EnumerateAllChildComponents<Toggle>().ToList().ForEach(t => t.onValueChanged.RemoveAllListeners());

            OnPanelHide.Invoke();
        }

        public void OnChangeUnitButtonClicked()
        {
            OnChangeUnitClick.Invoke();
            ShowFacesPanel(currentUnit);
        }

        public void ShowFacesPanel(GameUnit selectedUnit)
        {
            // Acts as a switch: an open panel is closed without being rebuilt.
            if (ChangeUnitPanel.activeInHierarchy)
            {
                ChangePanelVisibility(Visibility.Off);
                return;
            }

            AvailableUnitSlots.DestroyAllChildrens();
            ChangePanelVisibility(Visibility.On);

            foreach (var u in GameWorld.Instance.Player.PlayerInfo.AvailableUnits)
            {
                var go = FaceSlotPrefab.InstantiateWithFitTo(AvailableUnitSlots);
                var faceSlot = go.GetComponent<BasicUnitInfoList>();
                faceSlot.ShowUnitInfoFor(u);

                var toggle = go.GetComponent<Toggle>();
                toggle.group = AvailableUnitSlots.GetComponent<ToggleGroup>();
                // Only the slot whose character matches the selected unit starts on. The shared
                // ToggleGroup switches the others off when one is chosen.
                toggle.isOn = u.Character == selectedUnit.Character;

                var unit = u;
                toggle.onValueChanged.AddListener((x) =>
                {
                    // Fires only when a toggle turns on and its character differs from the unit
                    // the panel was built for. Re-selecting the current unit, or a toggle turning
                    // off, raises nothing.
                    if (toggle.isOn && unit.Character != selectedUnit.Character)
                    {
                        DoOnUnitChange(unit.Character);
                    }
                });

                RedrawToggle(toggle);
            }
        }

        /// <summary>
        /// Turns the component off and on so that Unity runs its disable and enable handlers again
        /// after isOn was set in code.
        /// </summary>
        private static void RedrawToggle(Toggle toggle)
        {
            toggle.enabled = false;
            toggle.enabled = true;
        }
        
        protected virtual void DoOnUnitChange(StormTypes.Entities.Characters.StormCharacter e)
        {
            // Copying the event to a local before the null check keeps a handler removed in
            // between from causing a null call.
            var handler = OnUnitChange;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public bool IsPanelActive()
        {
            return ChangeUnitPanel.activeInHierarchy;
        }

        public void ClosePanel()
        {
            ChangePanelVisibility(Visibility.Off);
        }
    }
}
