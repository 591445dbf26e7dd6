/*
 * A server message with ladder player and game counts, a visible message and a Disabled flag.
 * FromDisabled sets the flag and the message. FromEnabled clears both and leaves every count at
 * zero. ToString prints the counts and the flag but not VisibleMessage.
 */
namespace StormTypes.Messages.FromServer.Ladder
{
    public class LadderStatus : StormServerMessage
    {
        public int TotalGamesNow;
        public int TotalRealPlayersOnline;
        public int RealPlayersInSearch;
        public string VisibleMessage;
        public bool Disabled = false;

        public override string ToString()
        {
            return string.Format("{0}: {1},  {2}: {3}, {4}: {5}, {6}: {7}", "TotalGamesNow", TotalGamesNow,
                "TotalRealPlayersOnline", TotalRealPlayersOnline, "RealPlayersInSearch", RealPlayersInSearch, "Disabled",
                Disabled);
        }

        public static LadderStatus FromDisabled(string message)
        {
            return new LadderStatus() {VisibleMessage = message, Disabled = true};
        }

        public static LadderStatus FromEnabled()
        {
            return new LadderStatus() {Disabled = false, VisibleMessage = string.Empty};
        }
    }
}
