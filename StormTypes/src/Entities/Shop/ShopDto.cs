/*
 * Server message holding the daily shop and the allowed fragments; AllowedFragments starts empty
 * while ShopDaily starts null.
 */
using System.Collections.Generic;
using StormTypes.BasicTypes.Resources;
using StormTypes.Messages.FromServer;

namespace StormTypes.Entities.Shop
{
    public class ShopDto : StormServerMessage
    {
        public ShopDailyDto ShopDaily;
        public List<ItemFragment> AllowedFragments = new List<ItemFragment>();
    }
}
