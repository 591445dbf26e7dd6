/*
 * Extends the unit data with skill selection and with values derived from the picked items: total
 * health, a shared-level flag and the unit level. Picked skills are stored as ids and resolved
 * against AvailableSkills by Anchor on every read.
 */
using System.Collections.Generic;
using System.Linq;
using ImmGate.Base.Extensions;
using StormTypes.BasicTypes.Battle;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;
using StormTypes.Entities.SkillShared;
using StormTypes.SharedFormulas.Characters;


namespace StormTypes.Entities.Units
{
    public class StormUnitDto : StormUnitBaseDto
    {
        /// <summary>
        /// Only picked items implementing IHealthBonus feed the health formula.
        /// </summary>
        public int TotalHealth => CharactersSharedFormulas.TotalUnitHealth(BaseHealth, PickedItems.OfType<IHealthBonus>());

        public List<StormSkill> PickedSkillIds { get; set; } = new List<StormSkill>();

        /// <summary>
        /// Ids with no matching available card are dropped, the order follows PickedSkillIds, and a
        /// repeated id yields the same card twice.
        /// </summary>
        public List<StormCardDto> PickedSkills =>
                PickedSkillIds.Select(anchor => AvailableSkills.FirstOrDefault(t => t.Anchor == anchor))
                    .Where(u => u != null)
                    .ToList();

        public List<StormCardDto> AvailableSkills { get; set; } = new List<StormCardDto>();

        /// <summary>
        /// Available cards whose Anchor matches a picked skill are left out.
        /// </summary>
        public IEnumerable<StormCardDto> UnpickedSkills => AvailableSkills.Except(PickedSkills, new FuncEqualityComparer<StormCardDto>((a, b) => a.Anchor == b.Anchor));

        public bool HasFullSetOfSameLevelItems
        {
            get
            {
                // False when no items are picked; e.g. levels 2, 2, 2 give true and 2, 3 give
                // false.
                var firstOne = PickedItems.FirstOrDefault();
                return firstOne != null && PickedItems.All(t => t.Level == firstOne.Level);
            }
        }

        public int Level
        {
            get
            {
                // Max on an empty sequence throws, so no items means level 0; otherwise items at
                // levels 1, 3, 2 give 3.
                if (PickedItemsIds.Count == 0) return 0;
                return PickedItems.Max(t => t.Level);
            }
        }

        public override string ToString()
        {
            return $"{base.ToString()}, {nameof(Level)}: {Level}";
        }
    }
}
