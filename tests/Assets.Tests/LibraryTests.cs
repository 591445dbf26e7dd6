/*
 * Checks the prefab library from two sides. A registered unit is found by its game id string, and
 * its character's face is the unit's icon. A unit spawned from a DTO with a picked crossbow gets
 * that weapon under its front weapon bone, and UndressAll takes it off again.
 */
using System.Linq;
using Assets.Scripts.DressBuilders;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes;
using Assets.Scripts.Scenes.Shared.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;
using StormTypes.Entities.Units;
using UnityEngine;
using Xunit;
using static Assets.Tests.Game;

namespace Assets.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void UnitPrefabIsFoundByItsGameId()
        {
            EngineLoop.Reset();
            var unit = RegisterUnit(StormCharacter.TorionArbalester);
            // The icon sprite has no texture; the test only compares its identity with what
            // ToUnitFace returns.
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
            Prefab<WeaponBuilder>(StormItem.TorionArbalesterG0CommonCrossbow).FrontWeapon = EngineLoop.NewPrefab("crossbow");
            var dto = new StormUnitDto { Character = StormCharacter.TorionArbalester };
            dto.PickedItemsIds.Add(StormItem.TorionArbalesterG0CommonCrossbow);

            var unit = GameField.SpawnUnitOnCanvas(dto, new GameObject("place"));
            var bone = unit.gameObject.EnumerateAllChild().First(t => t.name == "[FrontWeapon]");
            // The bracketed name marks the bone, and the weapon sits under it named FrontWeapon;
            // Single fails if dressing added the weapon twice.
            var weapon = bone.EnumerateAllChild().Single(t => t.name == "FrontWeapon");

            Assert.Equal(StormItem.TorionArbalesterG0CommonCrossbow, weapon.GetComponent<WeaponBuilder>().DomainModel);
            unit.gameObject.UndressAll();
            Assert.DoesNotContain(bone.EnumerateAllChild(), t => t.name == "FrontWeapon");
        }
    }
}
