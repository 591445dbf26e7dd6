/*
 * A server message carrying one integer rating. Its ToString output starts with a space.
 */
using StormTypes.Messages.FromServer;

namespace StormTypes.BasicTypes.Rating
{
    public class CurrentRatingMessage : StormServerMessage
    {
        public int Value { get; set; }

        public override string ToString()
        {
            return $" {nameof(Value)}: {Value}";
        }
    }
}
