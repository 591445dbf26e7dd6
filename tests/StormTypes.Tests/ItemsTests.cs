/*
 * Checks the item catalogue: next-level items, upgrade prices, shared item data, the top level,
 * and unit stats summed from dressed items.
 */
using System.Linq;
using StormTypes.BasicTypes.Resources;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;
using StormTypes.Entities.Units;
using StormTypes.SharedFormulas.Items;
using Xunit;

namespace StormTypes.Tests
{
    public class ItemsTests
    {
        [Fact]
        public void UpgradePriceIsThePriceOfTheNextLevelItem()
        {
            var next = StormItem.TorionArbalesterG0CommonCrossbow.GetNextLevelItem();
            // The upgrade price is read from the next-level item, not from the current one.
            var price = next.ToUpgradePrice();

            Assert.Equal(StormItem.TorionArbalesterG1LightCrossbow, next);
            Assert.Equal(880, price.Coins);
            Assert.Equal(5, price.Resources[StormResource.Cloth]);
            Assert.True(price.HasFragments);
            Assert.Equal(ItemFragment.Crossbow, price.Fragment.Key);
            // Development has no catalogue entry, so both its upgrade price and its shared item
            // are null.
            Assert.Null(StormItem.Development.ToUpgradePrice());
        }

        [Fact]
        public void CatalogueKnowsLevelsOwnersAndTheTopLevel()
        {
            var shared = StormItem.TorionArbalesterG1LightCrossbow.ToSharedItem();

            Assert.Equal(1, shared.Level);
            Assert.Equal(StormCharacter.TorionArbalester, shared.Owner);
            Assert.Equal(ItemType.PrimaryWeapon, shared.ItemType);
            Assert.False(StormItem.TorionArbalesterG1LightCrossbow.IsItemHasMaxPossibleLevel());
            Assert.True(StormItem.TorionArbalesterG4BronzeGloves.IsItemHasMaxPossibleLevel());
            // The next level of a top-level item is Invalid rather than the item itself.
            Assert.Equal(StormItem.Invalid, StormItem.TorionArbalesterG4BronzeGloves.GetNextLevelItem());
            Assert.Null(StormItem.Development.ToSharedItem());
        }

        [Fact]
        public void UnitStatsAddUpTheDressedItems()
        {
            var unit = new StormUnitDto
            {
                BaseHealth = 100,
                PickedItemsIds = { StormItem.TorionArbalesterG0CommonCrossbow, StormItem.TorionArbalesterG0SimpleClothes }
            };

            // The two dressed items add 5 health to the base 100 and give 14 damage between them;
            // a unit with nothing dressed has 0 damage.
            Assert.Equal(105, unit.TotalHealth);
            Assert.Equal(14, unit.BaseDamage);
            Assert.Equal(0, new StormUnitDto().BaseDamage);
        }
    }
}
