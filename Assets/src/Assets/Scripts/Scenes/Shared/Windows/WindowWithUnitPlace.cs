/*
 * Base for windows that show one of the player's units in a slot. ShowUnit clears the slot's
 * children, looks the unit up by character in GameWorld's player, spawns it on the canvas under
 * UnitSlot, and remembers both the model and the spawned unit for subclasses.
 */
using Assets.Scripts.GameEntities;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Units;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows
{
    public abstract class WindowWithUnitPlace : BasicWindow
    {
        /// <summary>
        /// Null until the first ShowUnit; it is used to skip respawning the same character.
        /// </summary>
        protected StormUnitDto CurrentUnitModel = null;
        protected GameUnit CurrentUnit = null;
        [SerializeField] GameObject UnitSlot;


        protected void ShowUnit(StormCharacter c)
        {
            // An Invalid character, or the character already shown, returns early, so repeated
            // calls with the same character keep the existing unit.
            if (c == StormCharacter.Invalid || (this.CurrentUnitModel != null && CurrentUnitModel.Character == c))
            {
                return;
            }

            UnitSlot.DestroyAllChildrens();
            var unitModel = GameWorld.Instance.Player.GetUnitBy(c);

            this.CurrentUnit = GameField.SpawnUnitOnCanvas(unitModel, this.UnitSlot, true);
            this.CurrentUnitModel = unitModel;

        }
    }
}
