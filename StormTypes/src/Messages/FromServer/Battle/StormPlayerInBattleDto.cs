/*
 * Holds one player's battle state: name, id, action points and picked units. It is a plain data
 * holder, not a message type. CardsInHands is rebuilt on every read by flattening each picked
 * unit's cards in unit order.
 */
using StormTypes.BasicTypes.Battle;
using System.Collections.Generic;
using System.Linq;
using ImmGate.Base.Extensions;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.Entities.Units;

namespace StormTypes.Messages.FromServer.Battle
{
	public class StormPlayerInBattleDto
    {
        public string PlayerName { get; set; }
        public string PlayerId { get; set; }
        public int ActionPoints { get; set; }
        public int MaxActionPoints { get; set; }

        public List<StormBattleCardDto> CardsInHands
        {
            get
            {
                // A new list is built on every read, so adding to or removing from it does not
                // change any unit's cards.
                var allCards = PickedUnits.SelectMany(unit => unit.CardsInHands);
                return allCards.ToList();
            }
        }

        public List<StormUnitInBattleDto> PickedUnits { get; set; } = new List<StormUnitInBattleDto>();

        public override string ToString()
        {
            // Only the name and the units appear here; the id and action points are left out.
            return string.Format("{0}: {1}, {2}: {3}", "PlayerName", PlayerName, "PickedUnits",
                PickedUnits.ToPrettyString());
        }
    }
}
