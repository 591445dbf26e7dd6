/*
 * Holds fixed limits for units, items and skills, and sums a unit's health and damage from the
 * bonuses of the items it has picked.
 */
using System.Collections.Generic;
using System.Linq;

using StormTypes.Entities.Items;

namespace StormTypes.SharedFormulas.Characters
{
    public static class CharactersSharedFormulas
    {
        public const int MaxUnitLevel = 10;

        public const int MaxItemsPerUnit = 5;

        public const int ItemsInBattleForOnePlayer = 15;

        public const int MaxUnitsCanBePicked = 3;

        public const int MaxUnitsInSlot = 3;

        public const int MaxSkillsCanBePickedPerUnit = 5;

        public static int TotalUnitHealth(int baseHealth, IEnumerable<IHealthBonus> pickedItems)
        {
            return baseHealth + pickedItems.Sum(t => t.HealthBonus);
        }

        public static int TotalUnitDamage(IEnumerable<IAttackRate> pickedItems)
        {
            // Damage has no base value: it is only the sum of item attack rates, so a unit with no
            // items gets zero.
            return pickedItems.Sum(t => t.AttackRate);
        }
    }
}
