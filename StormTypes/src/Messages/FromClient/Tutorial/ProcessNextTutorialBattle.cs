/*
 * Client message with no fields; only its type carries meaning.
 */
using StormTypes.Messages.FromClient;

namespace StormTypes.Messages.FromClient.Tutorial
{
    public class ProcessNextTutorialBattle : StormClientMessage
    {
    }
}
