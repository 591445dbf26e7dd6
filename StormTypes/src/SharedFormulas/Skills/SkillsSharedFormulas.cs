/*
 * Defines which skills each world city offers, how much experience a scroll from each city grants,
 * and the experience and gold each skill level costs. All data lives in static tables keyed by
 * city or level. The lookup methods read these tables and return an empty list, zero or a fallback
 * price for a missing key instead of throwing. SkillUpgradePrice is the row type of the price
 * table.
 */
using System.Collections.Generic;
using System.Linq;

using StormTypes.Entities.SkillShared;
using StormTypes.BasicTypes.Map;

namespace StormTypes.SharedFormulas.Skills
{
    public static class SkillsSharedFormulas
    {
        /// <summary>
        /// Equals the highest key in SkillUpgradePriceTable; asking for the price of any level
        /// above it gets the fallback in CalculateSkillUpgradePriceForLevel.
        /// </summary>
        public const int MaxAvailableSkillLevel = 10;

        private static readonly List<StormSkill> IntroCampSkills = new List<StormSkill>()
        {
            StormSkill.BloodyAxes,
            StormSkill.BearsVitality,
            StormSkill.StoppingThrow,
            StormSkill.Ricochet,
            StormSkill.TipHit,
            StormSkill.FightingSkill,
            StormSkill.RainOfArrows,
            StormSkill.Reloading,
        };

        private static readonly List<StormSkill> ForestCampSkills = new List<StormSkill>()
        {
            StormSkill.Unstoppable,
            StormSkill.Bandaging,
            StormSkill.DoubleStrike,
            StormSkill.TripleShot,
            StormSkill.CoverAlly,
            StormSkill.Clout,
            StormSkill.SnapShot,
            StormSkill.HastilyBlow,
            StormSkill.Ambush,
        };

        private static readonly List<StormSkill> WoodCuttersVillageSkills = new List<StormSkill>()
        {
            StormSkill.IntimidatingShout,
            StormSkill.Haste,
            StormSkill.ParryCard,
            StormSkill.ShotInTheShoulder,
            StormSkill.PunishingShield,
            StormSkill.PropUp,
            StormSkill.Slap,
            StormSkill.PiercingShot,
            StormSkill.ShieldsUp,
            StormSkill.Slander,
        };

        private static readonly List<StormSkill> StoneCuttersVillageSkills = new List<StormSkill>()
        {
            StormSkill.Roar,
            StormSkill.ThrowingDart,
            StormSkill.Taunt,
            StormSkill.TracerShot,
            StormSkill.ArrowShield,
            StormSkill.Slam,
            StormSkill.StoneBreaker,
            StormSkill.ShotInTheKnee,
            StormSkill.ShieldStrike,
            StormSkill.InForTheKill,
        };

        private static readonly List<StormSkill> MinersVillageSkills = new List<StormSkill>()
        {
            StormSkill.Revenge,
            StormSkill.DefeatGiant,
            StormSkill.BlindAttacks,
            StormSkill.ChangePosition,
            StormSkill.ShieldBash,
            StormSkill.StunningStrike,
            StormSkill.CleaveCharge,
            StormSkill.StrongShot,
            StormSkill.Defender,
            StormSkill.ShadowStep,
        };

        private static readonly List<StormSkill> PineInnSkills = new List<StormSkill>()
        {
            StormSkill.RagingBlow,
            StormSkill.StunningThrow,
            StormSkill.Bladestorm,
            StormSkill.FireArrow,
            StormSkill.RaiseTheWall,
            StormSkill.SecondWind,
            StormSkill.ShotPosition,
            StormSkill.CombatReadiness,
            StormSkill.ProtectiveStrike,
            StormSkill.Stealth,
        };

        private static readonly List<StormSkill> SwampWoodSkills = new List<StormSkill>()
        {
            StormSkill.LiveFortress,
            StormSkill.StaggeringStrike,
            StormSkill.MultiShot,
            StormSkill.GoodCover,
            StormSkill.DaggersOfNight,
            StormSkill.KnifeFight,
        };

        /// <summary>
        /// GetAvailableSkillsFromCity compares these keys with &lt;=, so it depends on the numeric
        /// order of WorldCity values and not on the order of this initializer.
        /// </summary>
        private static readonly Dictionary<WorldCity, List<StormSkill>> CityToAvailableSkills = new Dictionary<WorldCity, List<StormSkill>>()
        {
            { WorldCity.IntroCamp, IntroCampSkills },
            { WorldCity.ForestCamp, ForestCampSkills },
            { WorldCity.WoodCuttersVillage, WoodCuttersVillageSkills },
            { WorldCity.StoneCuttersVillage, StoneCuttersVillageSkills },
            { WorldCity.MinersVillage, MinersVillageSkills },
            { WorldCity.PineInn, PineInnSkills },
            { WorldCity.SwampWood, SwampWoodSkills },
        };

        /// <summary>
        /// Experience per scroll grows with the city, from 20 at IntroCamp to 128 at SwampWood;
        /// cities not listed yield 0 through GetScrollExperienceFromCity.
        /// </summary>
        private static readonly Dictionary<WorldCity, int> CityToScrollExperience = new Dictionary<WorldCity, int>()
        {
            { WorldCity.IntroCamp, 20 },
            { WorldCity.ForestCamp, 32 },
            { WorldCity.WoodCuttersVillage, 64 },
            { WorldCity.StoneCuttersVillage, 80 },
            { WorldCity.MinersVillage, 96 },
            { WorldCity.PineInn, 112 },
            { WorldCity.SwampWood, 128 },
        };

        /// <summary>
        /// Keyed by target skill level from 1 to 10, with From taking experience first and gold
        /// second. Reaching level 4 costs 20 experience and 100 gold, and level 1 costs nothing.
        /// </summary>
        private static readonly Dictionary<int, SkillUpgradePrice> SkillUpgradePriceTable = new Dictionary<int, SkillUpgradePrice>()
        {
            {1, SkillUpgradePrice.From(0, 0)},
            {2, SkillUpgradePrice.From(5, 10)},
            {3, SkillUpgradePrice.From(10, 40)},
            {4, SkillUpgradePrice.From(20, 100)},
            {5, SkillUpgradePrice.From(50, 400)},
            {6, SkillUpgradePrice.From(100, 1000)},
            {7, SkillUpgradePrice.From(200, 2000)},
            {8, SkillUpgradePrice.From(400, 4000)},
            {9, SkillUpgradePrice.From(800, 8000)},
            {10, SkillUpgradePrice.From(1000, 20000)},
        };

        public static List<StormSkill> GetSkillsFromCity(WorldCity city)
        {
            var result = new List<StormSkill>();
            if (CityToAvailableSkills.ContainsKey(city))
            {
                // A known city gets the table's own list, not a copy, so changes a caller makes
                // show up in later lookups; an unknown city gets a new empty list.
                result = CityToAvailableSkills[city];
            }

            return result;
        }

        public static List<StormSkill> GetAvailableSkillsFromCity(WorldCity city)
        {
            var result = new List<StormSkill>();
            // An unknown city returns an empty list. A known city gets the lists of every city
            // whose enum value is at most its own, so if only IntroCamp ranks below ForestCamp,
            // ForestCamp yields 8 + 9 = 17 skills.
            if (CityToAvailableSkills.ContainsKey(city))
            {
                foreach (var p in CityToAvailableSkills)
                    if (p.Key <= city)
                        result.AddRange(p.Value);
            }

            return result;
        }

        public static int GetScrollExperienceFromCity(WorldCity city)
        {
            if (!CityToScrollExperience.ContainsKey(city))
                return 0;

            return CityToScrollExperience[city];
        }

        public static SkillUpgradePrice CalculateNextLevelSkillUpgradePrice(int currentLevel)
        {
            // For example, currentLevel 3 looks up level 4 and gets 20 experience and 100 gold; at
            // the cap of 10 it asks for level 11 and takes the fallback.
            return CalculateSkillUpgradePriceForLevel(currentLevel + 1);
        }

        public static SkillUpgradePrice CalculateSkillUpgradePriceForLevel(int skillLevel)
        {
            if (SkillUpgradePriceTable.ContainsKey(skillLevel))
                return SkillUpgradePriceTable[skillLevel];

            // Any level not in the table, including 0, negatives and anything above 10, gets the
            // value of the last entry the dictionary enumerates instead of an error.
            return SkillUpgradePriceTable.LastOrDefault().Value;
        }

        public class SkillUpgradePrice
        {
            public int ExperienceToUpgrade;
            public int GoldToUpgrade;

            /// <summary>
            /// Takes experience first and gold second, matching how the price table rows read.
            /// </summary>
            public static SkillUpgradePrice From(int exp, int gold)
            {
                return new SkillUpgradePrice()
                {
                    ExperienceToUpgrade = exp,
                    GoldToUpgrade = gold,
                };
            }
        }
    }
}
