/*
 * Announces a newly enabled unit by showing its name and spawning its model under UnitPlace. When
 * the window closes and the tutorial is done, it opens the town info window.
 */
using Assets.Scripts.GameEntities;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.BasicTypes.Map;
using StormTypes.Entities.Units;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows
{
    public class NewUnitsAvailableWindow : BasicWindow
    {
        [SerializeField] private Text UnitName;
        [SerializeField] private GameObject UnitPlace;


        public NewUnitsAvailableWindow()
        {
        }

        private void SetupFrom(StormTypes.Entities.Units.StormUnitDto unit)
        {
            UnitPlace.DestroyAllChildrens();
            UnitName.text = unit.ShortName;

            GameField.SpawnUnitOnCanvas(unit, UnitPlace, true);
        }

        public static BasicWindow From(NewUnitEnabledDto dto)
        {
            var wnd = CreateWindow<NewUnitsAvailableWindow>(PrefabName.NewUnitAvailable);
            wnd.SetupFrom(dto.Unit);

            return wnd;
        }

        /// <summary>
        /// Opens the town info window with TownCenter as the origin and the player's current city
        /// as the destination. During the tutorial nothing follows the close.
        /// </summary>
        protected override void OnClosing()
        {
            if (GameWorld.Instance.Tutorial.IsCompleted)
            {
                ApiWindowManager.ShowTawnInfoWindow(WorldCity.TownCenter, GameWorld.Instance.WorldMap.Snapshot.CurrentCity);
            }
        }
    }
}
