/*
 * Daily shop state: one item fragment offer with its price, count and sold flag, plus a list of
 * resource offers.
 */
using System.Collections.Generic;
using StormTypes.BasicTypes.Resources;

namespace StormTypes.Entities.Shop
{
    public class ShopDailyDto
    {
        public override string ToString()
        {
            return $"ShopDailyDto {DailyItemFragment}";
        }
        
        public ItemFragment DailyItemFragment = ItemFragment.Invalid;
        public int DailyFragmentPrice = 0;
        public int DailyFragmentCount = 0;
        public bool DailyFragmentSold = false;
        /// <summary>
        /// Starts as an empty list rather than null on a new instance.
        /// </summary>
        public List<DailyShopItemDto> Resources = new List<DailyShopItemDto>();
    }
}
