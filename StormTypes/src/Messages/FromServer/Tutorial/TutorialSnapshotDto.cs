/*
 * A server message carrying the tutorial state, which ToString prints under the label
 * "TutorialState".
 */
using StormTypes.BasicTypes.Map;
using ImmGate.Base.Extensions;

namespace StormTypes.Messages.FromServer.Tutorial
{
    public class TutorialSnapshotDto : StormServerMessage
    {
        public TutorialState TutorialState;

        public override string ToString()
        {
            return string.Format("{0}: {1}", "TutorialState", TutorialState);
        }
    }
}
