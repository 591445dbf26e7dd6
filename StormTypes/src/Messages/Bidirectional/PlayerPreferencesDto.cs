/*
 * Client message carrying the player's preferred StormSystemLanguage; ToString prints it by enum
 * name, or as a number for undefined values.
 */
using StormTypes.Messages.FromClient;
using StormTypes.Messages.FromServer;
using StormTypes.BasicTypes.Misc;

namespace StormTypes.Messages.Bidirectional
{
    public class PlayerPreferencesDto : StormClientMessage
    {
        public StormSystemLanguage PreferedLanguage;

        public override string ToString()
        {
            return $"{nameof(PreferedLanguage)}: {PreferedLanguage.ToString()}";
        }
    }
}
