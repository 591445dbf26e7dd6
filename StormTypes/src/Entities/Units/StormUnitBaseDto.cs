/*
 * Carries the data shared by unit messages: the character, its slot type, base health and the list
 * of picked StormItem values. PickedItems wraps each picked item in a new StormItemDto, and
 * BaseDamage derives damage from those through CharactersSharedFormulas.TotalUnitDamage.
 */
using System.Collections.Generic;
using System.Linq;
using StormTypes.BasicTypes.Battle;
using StormTypes.BasicTypes.Inventory;
using StormTypes.Messages;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;
using StormTypes.SharedFormulas.Characters;

namespace StormTypes.Entities.Units
{
    public abstract class StormUnitBaseDto : ProtocolMessageBase
    {
        public string ShortName => Translations.ToLocalizedString(Character);

        public StormCharacter Character { get; set; }

        public SlotType SlotType { get; set; }

        public int BaseHealth { get; set; }

        public List<StormItem> PickedItemsIds { get; set; } = new List<StormItem>();

        protected StormUnitBaseDto()
        {

        }

        public List<StormItemDto> PickedItems
        {
            get
            {
                // Builds a new list on every read, one StormItemDto per entry in the same order,
                // so changes to the returned list are lost; edit PickedItemsIds instead.
                var result = new List<StormItemDto>();
                foreach (var stormItem in PickedItemsIds)
                {
                    result.Add(new StormItemDto() { Anchor = stormItem });
                }
                return result;
            }
        }

        public int BaseDamage
        {
            get
            {
                if (PickedItems == null) return 0;
                return CharactersSharedFormulas.TotalUnitDamage(PickedItems);
            }
        }

        public override string ToString()
        {
            return Character.ToString();
        }
    }
}
