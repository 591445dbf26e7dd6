/*
 * When a battle starts, makes every scene unit clickable: releasing the mouse on a unit, while the
 * pointer is not over UI, opens the EffectsPanel prefab as a full-screen overlay showing that
 * unit's battle model.
 */
using System.Collections;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Battle.Interfaces.BattleSnapshot;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.ThirdParty.Zenlenia.Unity.InputSystem;
using StormTypes.BasicTypes.Battle;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Scenes.Battle.Panels
{
    public class DisplayBattleEffectsPanel : MonoBehaviour, IBattleStartedListener
    {
        [SerializeField]
        private GameObject EffectsPanel;

        public IEnumerator OnBattleStarted(BattleSnapshotDto battle)
        {
            RegisterUnitClickHandlers();
            yield break;
        }

        /// <summary>
        /// Click handlery musí být registrovány až mimo Start cyklus (awake, start, onenable)
        /// </summary>
        private void RegisterUnitClickHandlers()
        {
            // Only units present on the scene at battle start get a handler; each call adds a new
            // mouse trigger component to the unit.
            StormObjectLocator.EnumerateSceneUnits().ForEach(t => RegisterObjectClickHandler(t));
        }

        private void RegisterObjectClickHandler(GameUnit unit)
        {
            unit.gameObject.AddComponent<ObservableMouseTrigger>()
                .OnMouseUpAsButtonAsObservable()
                .Where(x => !EventSystem.current.IsPointerOverUiObject())
                .Subscribe(x =>
            {
                var newPanel = ApiWindowManager.InstantiateAsOverlayFullScreen(EffectsPanel);

                // The instantiated prefab must carry an EffectsPanel component.
                var handler = newPanel.GetComponent<global::Assets.Scripts.Scenes.Battle.Panels.EffectsPanel>();

                handler.ShowInfoFor(unit.BattleModel);

            });
        }
    }
}
