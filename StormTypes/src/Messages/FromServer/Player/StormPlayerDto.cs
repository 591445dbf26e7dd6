/*
 * Defines two server messages: a request for the player's name with no payload, and the player
 * profile. The profile stores picked characters, owned units and owned item values. From these it
 * builds views on every read: all skills of all units, the picked units looked up in
 * AvailableUnits, and item DTOs made from the item values.
 */
using System;
using ImmGate.Base.Extensions;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;
using StormTypes.Entities.Units;
using System.Collections.Generic;
using System.Linq;

namespace StormTypes.Messages.FromServer.Player
{
	public class PlayerNameRequiredMessage : StormServerMessage
	{
        public static PlayerNameRequiredMessage Create()
        {
            return new PlayerNameRequiredMessage();
        }

        public override string ToString()
        {
            return "PlayerNameRequired";
        }
    }

    public sealed class StormPlayerDto : StormServerMessage
    {
        public string PlayerName { get; set; }

        public uint OptionId { get; set; }

        public List<StormCharacter> PickedUnitsIds { get; set; } = new List<StormCharacter>();

        public List<StormUnitDto> AvailableUnits { get; set; } = new List<StormUnitDto>();

        public List<StormItem> AvailableItemsIds { get; set; } = new List<StormItem>();

        public IEnumerable<StormCardDto> AllAvailableSkills
        {
            get
            {
              // This is a lazy iterator, so it reflects AvailableUnits and each unit's skills as
              // they are when enumerated, not when the property is read.
              foreach (var unit in AvailableUnits)
              {
                  foreach (var skill in unit.AvailableSkills)
                  {
                      yield return skill;    
                  }
              } 
            }
        }

        public List<StormUnitDto> PickedUnits
        {
            get
            {
                // Each picked character maps to the first available unit with that Character.
                // Characters with no matching unit are dropped, and the result follows
                // PickedUnitsIds order. For example, picked [A, C] with units for A and B gives
                // just [unit A]. A character picked twice appears twice.
                return PickedUnitsIds
                    .Select(unit => AvailableUnits.FirstOrDefault(t => t.Character == unit))
                    .Where(u => u != null)
                    .ToList();
            }
        }

        public List<StormItemDto> AvailableItems
        {
            get
            {
                // The capacity is preset to the item count. Each DTO gets only Anchor set, and a
                // new list is built on every read.
                var items = new List<StormItemDto>(AvailableItemsIds.Count);
                items.AddRange(AvailableItemsIds.Select(item => new StormItemDto() {Anchor = item}));
                return items;
            }
        }

        public override string ToString()
        {
            // This prints the picked character values, not the resolved units, and it leaves items
            // out.
            return string.Format("{0}: {1}, {2}: {3},  {4}: {5}", "PlayerName", PlayerName, "PickedUnitsIds",
                PickedUnitsIds.ToPrettyString(), "AvailableUnits", AvailableUnits.ToPrettyString());
        }
    }
}
