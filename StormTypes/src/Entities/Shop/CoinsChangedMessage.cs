/*
 * Server message carrying a coin change amount and the resulting balance, with a factory and a
 * readable ToString.
 */
using StormTypes.Messages.FromServer;

namespace StormTypes.Entities.Shop
{
    public class CoinsChangedMessage : StormServerMessage
    {
        public int Quantity;
        public int TotalCoins;
        
        public override string ToString()
        {
            return $"{nameof(Quantity)}: {Quantity}, {nameof(TotalCoins)}: {TotalCoins}";
        }

        /// <summary>
        /// Arguments go quantity first, then total; swapping them still compiles, since both are
        /// int.
        /// </summary>
        public static CoinsChangedMessage From(int quantity, int totalCoins)
        {
            return new CoinsChangedMessage
            {
                Quantity = quantity,
                TotalCoins = totalCoins
            };
        }
    }
}
