/*
 * A server message with no payload; From creates one, and ToString always returns the fixed name.
 */
namespace StormTypes.Messages.FromServer.RateUs
{
    public class RateUsMessage : StormServerMessage
    {
        public static RateUsMessage From()
        {
            return new RateUsMessage();
        }

        public override string ToString()
        {
            return string.Format("{0}", "RateUsMessage");
        }
    }
}
