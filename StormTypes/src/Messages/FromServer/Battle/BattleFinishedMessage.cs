/*
 * A server message giving the battle's rating and coin changes and its conclusion. Until they are
 * set, both deltas are zero and the conclusion is BattleConclusion.Incorrect.
 */
using StormTypes.BasicTypes.Battle;

namespace StormTypes.Messages.FromServer.Battle
{
    public class BattleFinishedMessage : StormServerMessage
    {
        public int RatingDelta = 0;
        public int CoinsDelta = 0;
        public BattleConclusion Conclusion = BattleConclusion.Incorrect;

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}: {3}, {4}: {5}", "RatingDelta", RatingDelta, "CoinsDelta", CoinsDelta,
                "Conclusion", Conclusion);
        }
    }
}
