/*
 * Tracks the server's training timer and passes training results on. Each TrainingTimer message is
 * copied into the single readonly Timer before OnTimerChanged fires, so holders of Timer see
 * current values. A TrainingSummaryMessage is only relayed. FinishCurrent asks the server to end
 * the running training.
 */
using ImmGate.Base.Events;
using ImmGate.Base.Reflection;
using StormTypes;
using StormTypes.BasicTypes.Reward;
using StormTypes.BasicTypes.Training;
using StormTypes.Messages;
using StormTypes.Messages.FromClient.Training;

namespace StormApi.EventProcessing
{
    public sealed class TrainingApiBlock : BaseApiBlock
    {
        public event ImmGateEventHandler<TrainingTimer> OnTimerChanged;
        public event ImmGateEventHandler<TrainingSummaryMessage> OnTrainingFinished;

        public readonly TrainingTimer Timer = new TrainingTimer();

        public TrainingApiBlock(IPmbMessageEmitter messageEmitter, IStormMessageSender client) : base(messageEmitter, client)
        {
            RegisterType<TrainingSummaryMessage>(x =>
            {
                OnTrainingFinished?.Invoke(this, x);
            });

            RegisterType<TrainingTimer>(x =>
            {
                x.MapPropertiesWithFieldsTo(Timer);
                OnTimerChanged?.Invoke(this, x);
            });
        }

        public void FinishCurrent()
        {
            // Timer is left unchanged here and is updated only when a TrainingTimer message is
            // handled.
            client.SendMessageAsync(new TryFinishTraining());
        }
    }
}
