/*
 * One resource offer in the daily shop, defaulting to an invalid resource, unsold, with zero
 * amount and price; ToString shows only the resource.
 */
namespace StormTypes.Entities.Shop
{
    public class DailyShopItemDto
    {
        public override string ToString()
        {
            return $"ShopDailyDto {Resource}";
        }
        
        public BasicTypes.Resources.StormResource Resource = BasicTypes.Resources.StormResource.Invalid;
        public bool Sold = false;
        public int Amount = 0;
        public int Price = 0;
    }
}
