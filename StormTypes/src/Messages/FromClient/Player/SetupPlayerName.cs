/*
 * Client message carrying a player name; From stores the given string as is, with no trimming or
 * checks, and ToString prints it.
 */
using StormTypes.Messages.FromClient;

namespace StormTypes.Messages.FromClient.Player
{
    public class SetupPlayerName : StormClientMessage
    {
        public string Name;

        public override string ToString()
        {
            return $"{nameof(Name)}: {Name}";
        }

        public static SetupPlayerName From(string playerName)
        {
            return new SetupPlayerName()
            {
                Name = playerName
            };
        }
    }
}
