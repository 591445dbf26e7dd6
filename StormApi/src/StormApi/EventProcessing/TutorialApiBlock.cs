/*
 * Keeps a local copy of tutorial progress and lets the client request the next tutorial battle.
 * Each TutorialSnapshotDto is copied into the one readonly info instance, and then
 * OnTutorialStateChanged fires carrying only the new state, not the whole snapshot.
 */
using ImmGate.Base.Events;
using ImmGate.Base.Reflection;
using StormTypes;
using StormTypes.Messages;
using StormTypes.Messages.FromClient.Tutorial;
using StormTypes.Messages.FromServer.Tutorial;

namespace StormApi.EventProcessing
{
    public class TutorialApiBlock : BaseApiBlock
    {
        public event ImmGateEventHandler<TutorialState> OnTutorialStateChanged;

        /// <summary>
        /// This is true only for FullyCompleted, not for any state after it.
        /// </summary>
        public bool IsCompleted => info.TutorialState == TutorialState.FullyCompleted;

        /// <summary>
        /// The reference is fixed, but its contents change with every snapshot and can also be
        /// changed by any caller, since the field is public.
        /// </summary>
        public readonly TutorialSnapshotDto info = new TutorialSnapshotDto();

        public TutorialApiBlock(IPmbMessageEmitter messageEmitter, IStormMessageSender client) : base(messageEmitter, client)
        {
            RegisterType<TutorialSnapshotDto>(ProcessTutorialSnapshotMessage);
        }

        public void StartNextTutorialBattle()
        {
            // Does not change info; the state moves only when a new snapshot is processed.
            client.SendMessageAsync(new ProcessNextTutorialBattle());
        }

        public TutorialState CurrentState => info.TutorialState;

        private void ProcessTutorialSnapshotMessage(TutorialSnapshotDto tsd)
        {
            tsd.MapPropertiesWithFieldsTo(info);
            OnTutorialStateChanged?.Invoke(this, info.TutorialState);
        }
    }
}
