/*
 * A client message with no payload; it carries only the random Id from its base class.
 */
namespace StormTypes.Messages.FromClient.Training
{
    public class TryFinishTraining : StormClientMessage
    {
    }
}
