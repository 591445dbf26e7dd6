/*
 * A server message holding a self-running countdown. Writing SecondsToFinishResearch restarts the
 * timer from that value, and reading it returns the seconds left at that moment.
 * ImmediateResearchPrice asks a shared formula for the price of the current remainder.
 */
using StormTypes.Messages.FromServer;
using StormTypes.SharedFormulas.Mushrooms;

namespace StormTypes.BasicTypes.Training
{
    public class TrainingTimer : StormServerMessage, IView, IMessageMarker
    {
        public int SecondsToFinishResearch
        {
            get => Timer.SecondsRemaining;
            set => Timer.UpdateValue(value);
        }

        public int ImmediateResearchPrice => MushroomsImmediateFormulas.GetPriceForImmediateResearch(SecondsToFinishResearch);
        public AutomaticTimerBlock Timer { get; } = new AutomaticTimerBlock();

        public override string ToString()
        {
            return $"{nameof(SecondsToFinishResearch)}: {SecondsToFinishResearch}";
        }
    }
}
