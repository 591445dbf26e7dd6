/*
 * A client message carrying one character and the list of items to put on it, with a ToString that
 * reports the item count instead of the items.
 */
using System.Collections.Generic;
using StormTypes.Messages.FromClient;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;

namespace StormTypes.Messages.FromClient.Player.Units.Inventory
{
    /// <summary>
    /// Puts a list of items on one character.
    /// </summary>
    public class DressUpItem : StormClientMessage
    {
        public StormCharacter Character;
        public List<StormItem> ItemsToDress;

        public override string ToString()
        {
            // A null ItemsToDress yields an empty count rather than throwing.
            return $"{nameof(Character)}: {this.Character}, {nameof(ItemsToDress)}: {ItemsToDress?.Count}";
        }
    }
}
