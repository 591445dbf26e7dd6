/*
 * Static helpers that place unit prefabs in the scene, each prefab looked up by the unit's
 * character id. ReloadUnits finds the object with the given tag and groups the units by slot type.
 * It passes each group to FillRootObjectWithGamePrefabs under the child named after that slot;
 * that method instantiates the units, pairs each one with its DTO by position and puts them into
 * slot children. ReloadNonBattleUnits then dresses each unit and sets up its non-battle model.
 * ReloadBattleUnits instead sets battle info, attaches the UI, boom, highlight and effect layers,
 * and dresses the unit. SpawnUnitOnCanvas puts a single dressed unit onto a canvas parent.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.DressBuilders;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Battle.UnitsUi;
using Assets.Scripts.Scenes.Battle.VisualEffects;
using Assets.Scripts.Scenes.Shared.Extensions;
using Assets.ThirdParty.Zenlenia.Unity;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using Assets.ThirdParty.Zenlenia.Unity.Sprites;
using StormApi;
using StormTypes.BasicTypes.Inventory;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Units;
using UnityEngine;

namespace Assets.Scripts.Scenes
{
    /// <summary>
    /// Pairs a spawned object with the DTO it was created from, so callers can set each unit up
    /// from its own data.
    /// </summary>
    public class GameEntityWithGameObject<T>
    {
        public readonly GameObject GameObject;
        public readonly T Entity;

        public GameEntityWithGameObject(GameObject go, T entity)
        {
            GameObject = go;
            Entity = entity;
        }
    }

    public class GameField
    {
        public static GameUnit SpawnUnit(StormCharacter c, GameObject parent)
        {
            // Finds the player's own unit for the character, so the spawned unit carries that
            // unit's equipment.
            var unit = GameWorld.Instance.Player.GetUnitBy(c);
            return SpawnUnitOnCanvas(unit, parent);
        }

        /// <summary>
        /// Spawns one unit from its DTO without dressing it or setting up its model.
        /// </summary>
        public static GameUnit SpawnUnit(GameObject rootObject, StormUnitDto dto, bool flipX = false)
        {
            var prefab = PrefabList.LoadUsingGameId(dto.Character.ToString());

            var unit = InstantiateUnitTo(rootObject, prefab, flipX);

            return unit.GetComponent<GameUnit>();
        }

        public static void SetLayerRecursively(GameObject go, int layerNumber)
        {
            // Passing true includes inactive children, so hidden parts also move to the new layer.
            foreach (var trans in go.GetComponentsInChildren<Transform>(true))
            {
                trans.gameObject.layer = layerNumber;
            }
        }

        public static GameUnit SpawnUnitOnCanvas(StormUnitDto unit,
            GameObject parent, bool cleanupParent = true)
        {
            // When cleanupParent is true (the default), the parent's existing children are
            // destroyed, leaving only the new unit on the canvas.
            if (cleanupParent)
            {
                parent.DestroyAllChildrens();
            }

            var gameUnit = PrefabList.InstantiateUsingGameId<GameUnit>(unit.Character.ToString(), parent);

            gameUnit.DressUpStormPrefab(unit);

            // Copies the parent's layer to every part of the unit, so the whole unit renders on
            // the same layer as its canvas parent.
            SetLayerRecursively(gameUnit.gameObject, parent.layer);

            // The unit prefab must have a RowSpriteLayerFixup component, or this line throws.
            gameUnit.GetComponent<RowSpriteLayerFixup>().SetSortingLayer(SortingLayerEnum.Canvas.ToString());

            gameUnit.gameObject.ResetPSR();

            return gameUnit;
        }

        public static void ReloadNonBattleUnits(string spawnTag,
            IEnumerable<StormUnitDto> units)
        {
            // Non-battle units are always mirrored, because true is passed as flipX.
            var result = ReloadUnits(
                spawnTag,
                units,
                true);

            foreach (var r in result)
            {
                SetupUnitFrom(r.GameObject, r.Entity);
            }
        }

        public static void SetupUnitFrom(GameObject unit, StormUnitDto dto)
        {
            // Strips any existing dress before applying the dress from the DTO, so items from an
            // earlier setup do not stay on the unit.
            unit.UndressAll();
            unit.DressUpStormPrefab(dto);

            var battleUnit = unit.GetComponent<GameUnit>();

            battleUnit.SetupNonBattleModel(dto);
        }

        public static void ReloadBattleUnits(string spawnTag,
            IEnumerable<StormUnitInBattleDto> units, bool flip = false)
        {
            var result = ReloadUnits(
                spawnTag,
                units,
                flip);

            foreach (var r in result)
            {
                var battleUnit = r.GameObject.GetComponent<GameUnit>();

                battleUnit.UpdateUnitInfoFrom(r.Entity);

                // Runs after UpdateUnitInfoFrom because binding the UI layer reads the unit's
                // BattleModel.EffectsOn right away.
                UnitUiLayer.Construct(battleUnit);

                BoomEffect.Construct(battleUnit);

                UnitHighlightsLayer.Construct(battleUnit);

                UnitEffectLayer.Construct(battleUnit);

                r.GameObject.DressUpStormPrefab(r.Entity);
            }
        }

        private static List<GameObject> InstantiateUnits(GameObject spawnPoint,
            List<StormCharacter> prefabNameList, bool flipX)
        {
            return InstantiateUnits(spawnPoint, prefabNameList.Select(t => t.ToString()).ToList(),
                flipX);
        }

        private static List<GameObject> InstantiateUnits(GameObject spawnPoint,
            List<string> prefabNameList, bool flipX)
        {
            var result = new List<GameObject>();
            // Every prefab is loaded before any is instantiated, and the list order is kept, so
            // the results line up index by index with the input.
            var prefabUnitList = prefabNameList.Select(PrefabList.LoadUsingGameId).ToList();


            foreach (var unit in prefabUnitList)
            {
                var unitInstantiated = InstantiateUnitTo(spawnPoint, unit, flipX);
                result.Add(unitInstantiated);
            }

            return result;
        }

        private static GameObject InstantiateUnitTo(GameObject spawnPoint, GameObject unit,
            bool flipX)
        {
            var unitInstantiated = Object.Instantiate(unit);
            // With a null spawn point the unit is placed at the root of the scene.
            unitInstantiated.transform.SetParent(spawnPoint != null ? spawnPoint.transform : null);
            unitInstantiated.transform.localPosition = Vector3.zero;
            // Mirrors the unit by negating its x scale; for example (1, 1, 1) becomes (-1, 1, 1).
            if (flipX)
                unitInstantiated.transform.localScale = new Vector3(
                    unitInstantiated.transform.localScale.x * -1,
                    unitInstantiated.transform.localScale.y,
                    unitInstantiated.transform.localScale.z);
            return unitInstantiated;
        }

        /// <summary>
        /// Groups the units by SlotType and spawns each group under the respawn child whose name
        /// matches the slot, ignoring case. With no matching child, the parent is null and the
        /// units are left where InstantiateUnitTo placed them, at the root of the scene.
        /// </summary>
        public static List<GameEntityWithGameObject<T>> ReloadUnits<T>(string respawnTag, IEnumerable<T> units, bool flipX = false) where T : StormUnitBaseDto
        {
            // The tag must match an object in the scene, because respawn is used below without a
            // null check.
            var respawn = GameObject.FindGameObjectWithTag(respawnTag);

            var dictGroupsUnit = units.GroupBy(t => t.SlotType);
            var newUnitList = new List<GameEntityWithGameObject<T>>();

            foreach (var grouppedUnit in dictGroupsUnit)
            {
                var parent = respawn.EnumerateAllChild()
                    .FirstOrDefault(t => t.name.IsEqualsNoCaseOrdinal(grouppedUnit.Key.ToString()));

                newUnitList.AddRange(FillRootObjectWithGamePrefabs(parent, grouppedUnit.ToList(), flipX));
            }

            return newUnitList;
        }

        /// <summary>
        /// When the root had children before the units were spawned under it, each unit goes into
        /// the next child slot in order, so the third unit goes under child 2. This assumes there
        /// are at least as many slots as units.
        /// </summary>
        public static IEnumerable<GameEntityWithGameObject<T>> FillRootObjectWithGamePrefabs<T>(GameObject rootObject,
            List<T> units, bool flipX) where T : StormUnitBaseDto
        {
            var instantiatedList = InstantiateUnits(rootObject, units.Select(t => t.Character).ToList(), flipX);

            var groupped = instantiatedList
                .ZipOld(units, (a, b) =>
                    new GameEntityWithGameObject<T>(a, b))
                .ToList();
            // Units are paired with DTOs by position, so the spawn order must match the order of
            // units.
            var index = 0;
            foreach (var newUnit in groupped.Select(newUnit => newUnit.GameObject))
            {
                if (rootObject != null)
                {
                    Transform parent = rootObject.transform;
                    // The spawned units are already children of the root, so they count here. For
                    // example, with 3 slot children and 2 units, childCount is 5 > 2, so the units
                    // move under child 0 and child 1.
                    if (rootObject.transform.childCount > groupped.Count)
                    {
                        parent = rootObject.transform.GetChild(index++);
                    }

                    newUnit.transform.SetParent(parent);
                }

                // Zeroed after reparenting so each unit sits at the origin of its slot.
                newUnit.transform.localPosition = Vector3.zero;
            }

            return groupped;
        }
    }
}
