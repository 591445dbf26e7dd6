using System.Linq;
using Assets.Scripts.DressBuilders;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes;
using Assets.Scripts.Scenes.Shared.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using Assets.ThirdParty.Zenlenia.Unity.Sprites;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;
using StormTypes.Entities.Units;
using UnityEngine;
using Xunit;

namespace Assets.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// The unit's prefab as its asset file would hold it: the unit with a bare hand under the
        /// bone its weapon goes to.
        /// </summary>
        private static GameUnit RegisterUnit(StormCharacter character)
        {
            var prefab = EngineLoop.NewPrefab(character.ToString());
            prefab.AddComponent<RowSpriteLayerFixup>();
            var unit = prefab.AddComponent<GameUnit>();
            var bone = new GameObject("[FrontWeapon]");
            bone.transform.SetParent(prefab.transform);
            new GameObject("hand").transform.SetParent(bone.transform);
            Resources.Register(PrefabList.PathOf(character.ToString()), prefab);
            return unit;
        }

        [Fact]
        public void UnitPrefabIsFoundByItsGameId()
        {
            EngineLoop.Reset();
            var unit = RegisterUnit(StormCharacter.TorionArbalester);
            unit.UnitIcon = Sprite.Create(null, new Rect(), Vector2.zero);

            Assert.Same(unit, "TorionArbalester".LoadUsingGameId<GameUnit>());
            Assert.Same(unit.UnitIcon, StormCharacter.TorionArbalester.ToUnitFace());
            Assert.Null("NoSuchUnit".LoadUsingGameId());
        }

        [Fact]
        public void UnitModelIsDressedInItsItemsAndUndressed()
        {
            EngineLoop.Reset();
            RegisterUnit(StormCharacter.TorionArbalester);
            var item = EngineLoop.NewPrefab(StormItem.TorionArbalesterG0CommonCrossbow.ToString());
            item.AddComponent<WeaponBuilder>().FrontWeapon = EngineLoop.NewPrefab("crossbow");
            Resources.Register(PrefabList.PathOf(item.name), item);
            var dto = new StormUnitDto { Character = StormCharacter.TorionArbalester };
            dto.PickedItemsIds.Add(StormItem.TorionArbalesterG0CommonCrossbow);

            var unit = GameField.SpawnUnitOnCanvas(dto, new GameObject("place"));
            var bone = unit.gameObject.EnumerateAllChild().First(t => t.name == "[FrontWeapon]");
            var weapon = bone.EnumerateAllChild().Single(t => t.name == "FrontWeapon");

            Assert.Equal(StormItem.TorionArbalesterG0CommonCrossbow, weapon.GetComponent<WeaponBuilder>().DomainModel);
            unit.gameObject.UndressAll();
            Assert.DoesNotContain(bone.EnumerateAllChild(), t => t.name == "FrontWeapon");
        }
    }
}
