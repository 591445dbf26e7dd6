/*
 * Client request to improve one achievement: From wraps the given StormAchieve in a new message,
 * and ToString prints the field name and value.
 */
using StormTypes.Messages.FromClient;
using StormTypes.Entities.Achieves;

namespace StormTypes.Messages.FromClient.Achieves
{
    public class AchieveImproveRequest : StormClientMessage
    {
        public static AchieveImproveRequest From(StormAchieve achieve)
        {
            return new AchieveImproveRequest() { Achieve = achieve };
        }

        public StormAchieve Achieve;

        public override string ToString()
        {
            return $"{nameof(Achieve)}: {Achieve}";
        }
    }
}
