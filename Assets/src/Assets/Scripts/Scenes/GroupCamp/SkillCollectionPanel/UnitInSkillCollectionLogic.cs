/*
 * A face toggle for one unit in the skill collection. SetupFrom stores the unit's character, joins
 * the shared toggle group, starts the toggle switched off and fills the face slot from the unit.
 * Select switches the toggle on; the panel listens for that change to load the unit's skills.
 */
using UnityEngine;
using Assets.Scripts.Scenes.GroupCamp.InfoList;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Units;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.GroupCamp.SkillCollectionPanel
{
    public class UnitInSkillCollectionLogic : MonoBehaviour
    {
        public StormCharacter BindedCharacter { get; private set; }
        [SerializeField]
        public Toggle SelectionToggle;
        [SerializeField]
        UnitFaceSlot FaceSlot;

        public void SetupFrom(StormUnitDto unit, ToggleGroup toggleGroup)
        {
            BindedCharacter = unit.Character;
            SelectionToggle.group = toggleGroup;
            SelectionToggle.isOn = false;
            FaceSlot.SetupFrom(unit);
        }

        public void Select()
        {
            SelectionToggle.SwitchToggleOn();
        }
    }
}
