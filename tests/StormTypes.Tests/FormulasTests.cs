/*
 * Checks the shared formulas and tables: skill upgrade prices, skills by city, training
 * experience, immediate research prices, research coin bonuses, and the shop's exchange rates and
 * chests.
 */
using System;
using System.Linq;
using StormTypes.BasicTypes.Map;
using StormTypes.BasicTypes.Shop;
using StormTypes.Entities.Shop;
using StormTypes.SharedFormulas.Mushrooms;
using StormTypes.SharedFormulas.Shop;
using StormTypes.SharedFormulas.Skills;
using StormTypes.SharedFormulas.Training;
using StormTypes.SharedFormulas.WorldMap;
using Xunit;

namespace StormTypes.Tests
{
    public class FormulasTests
    {
        [Fact]
        public void SkillUpgradePriceIsThatOfTheNextLevelAndFallsBackToTheLast()
        {
            // Level 1 yields the price of reaching the next level. Level 10 lies past the table
            // and falls back to its last entry.
            var price = SkillsSharedFormulas.CalculateNextLevelSkillUpgradePrice(1);
            var beyond = SkillsSharedFormulas.CalculateNextLevelSkillUpgradePrice(10);

            Assert.Equal(5, price.ExperienceToUpgrade);
            Assert.Equal(10, price.GoldToUpgrade);
            Assert.Equal(1000, beyond.ExperienceToUpgrade);
            Assert.Equal(20000, beyond.GoldToUpgrade);
        }

        [Fact]
        public void AvailableSkillsGatherEveryTownUpToTheCity()
        {
            var intro = SkillsSharedFormulas.GetSkillsFromCity(WorldCity.IntroCamp);
            var forest = SkillsSharedFormulas.GetSkillsFromCity(WorldCity.ForestCamp);

            // The available skills are the earlier city's skills followed by the city's own, in
            // that order; an invalid city has none.
            Assert.Equal(intro.Concat(forest), SkillsSharedFormulas.GetAvailableSkillsFromCity(WorldCity.ForestCamp));
            Assert.Empty(SkillsSharedFormulas.GetAvailableSkillsFromCity(WorldCity.Invalid));
        }

        [Fact]
        public void TrainingExperienceGrowsWithTheCity()
        {
            Assert.Equal(64, SkillTrainingFormulas.GetExperienceFromCity(WorldCity.ForestCamp));
            Assert.Equal(0, SkillTrainingFormulas.GetExperienceFromCity(WorldCity.Invalid));
        }

        [Fact]
        public void ImmediatePriceCountsEachStartedHalfHour()
        {
            // 3601 seconds is two full half hours plus one second, so three half hours are started
            // and the price is 3. A deadline already five seconds past costs 0.
            Assert.Equal(3, MushroomsImmediateFormulas.GetPriceForImmediateResearch(TimeSpan.FromSeconds(3601)));
            Assert.Equal(0, MushroomsImmediateFormulas.GetPriceForImmediateResearch(DateTime.Now.AddSeconds(-5)));
            Assert.Equal(8, WorldPointSharedFormulas.GetDefaultImmediateResearchPrice());
        }

        [Fact]
        public void ResearchCoinBonusRangeDependsOnTheCity()
        {
            var range = WorldPointSharedFormulas.GetCoinBonusForResearchPoint(WorldCity.ForestCamp);
            // RandomBetween is random, so only its range is checked.
            var coins = range.RandomBetween;

            Assert.Equal(220, range.Min);
            Assert.Equal(320, range.Max);
            Assert.InRange(coins, 220, 320);
            Assert.Equal(0, WorldPointSharedFormulas.GetCoinBonusForResearchPoint(WorldCity.Invalid).Max);
        }

        [Fact]
        public void ShopTablesGiveRatesAndChests()
        {
            ExchangeRate rate;

            Assert.True(MushroomsToCoinsExchangeTable.TryGetExchangeRateFor(MushroomToCoinPackName.Box, out rate));
            Assert.Equal(200, rate.Give);
            Assert.Equal(50000, rate.Take);
            // A failed lookup also sets the out value to null.
            Assert.False(MushroomsToCoinsExchangeTable.TryGetExchangeRateFor(MushroomToCoinPackName.Invalid, out rate));
            Assert.Null(rate);
            Assert.Equal(80, ChestType.WarriorsChest.GetChest().Price);
            Assert.Equal(4000, ChestType.WarriorsChest.GetChest().Coins);
        }
    }
}
