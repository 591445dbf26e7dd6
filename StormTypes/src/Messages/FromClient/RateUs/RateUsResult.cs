/*
 * Client message holding one flag, NeverShow, which From sets and ToString prints by field name.
 */
using StormTypes.Messages.FromClient;

namespace StormTypes.Messages.FromClient.RateUs
{
    public class RateUsResult : StormClientMessage
    {
        public static RateUsResult From(bool neverShow) { return new RateUsResult() { NeverShow = neverShow }; }

        public bool NeverShow;

        public override string ToString()
        {
            return $"{nameof(NeverShow)}: {NeverShow}";
        }
    }
}
