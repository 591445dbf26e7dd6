/*
 * Client message asking to exchange mushrooms for coins using a named pack, built through From.
 */
using StormTypes.Messages.FromClient;
using StormTypes.Messages.FromServer;

namespace StormTypes.Entities.Shop
{
    public class MushroomsToCoinsExchangeRequest : StormClientMessage
    {
        /// <summary>
        /// Only the pack name is sent; no amounts are part of this message.
        /// </summary>
        public MushroomToCoinPackName PackName;

        public static MushroomsToCoinsExchangeRequest From(MushroomToCoinPackName packName)
        {
            return new MushroomsToCoinsExchangeRequest
            {
                PackName = packName
            };
        }

        public override string ToString()
        {
            return $"{nameof(PackName)}: {PackName}";
        }
    }
}
