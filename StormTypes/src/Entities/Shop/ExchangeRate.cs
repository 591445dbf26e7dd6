/*
 * Pair of integers for a give-and-take exchange, built through From in give, take order.
 */
namespace StormTypes.Entities.Shop
{
    public class ExchangeRate
    {
        public int Give;
        public int Take;

        public static ExchangeRate From(int give, int take)
        {
            return new ExchangeRate
            {
                Give = give,
                Take = take,
            };
        }
    }
}
