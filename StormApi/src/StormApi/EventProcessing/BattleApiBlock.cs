/*
 * Holds the battle the server last described and passes incoming battle messages on as events,
 * while the player's battle actions go out through the client. The constructor links each incoming
 * message type to a handler. Most handlers only raise the matching event. BattleInfoDto stores
 * ActiveBattle before raising OnBattleInfo, and BattleFinishedMessage raises OnBattleFinishedInfo
 * before clearing it, which is what makes IsInBattle turn on and off. BattleActivity raises
 * OnBattleActivity and, for taunts, also OnOpponentTaunts.
 */
using StormTypes.BasicTypes.Battle;
using StormTypes.Messages;
using StormTypes.Messages.Bidirectional.Battle;
using StormTypes.Messages.FromClient.Battle;
using StormTypes.Messages.FromServer.Battle;
using ImmGate.Base.Events;

namespace StormApi.EventProcessing
{
    public sealed class BattleApiBlock : BaseApiBlock
    {
        /// <summary>
        /// Null outside a battle; set only by incoming BattleInfoDto and cleared only by
        /// BattleFinishedMessage.
        /// </summary>
        public BattleInfoDto ActiveBattle { get; private set; }

        public bool IsInBattle => ActiveBattle != null;

        #region Events

        public event ImmGateEventHandler<BattleSnapshotDto> OnBattleSnapshot;

        public event ImmGateEventHandler<BattleInfoDto> OnBattleInfo;

        public event ImmGateEventHandler<BattleFinishedMessage> OnBattleFinishedInfo;

        public event ImmGateEventHandler<BattleEventChain> OnBattleEventChain;

        public event ImmGateEventHandler<HurryUp> OnBattleHurryUp;

        public event ImmGateEventHandler<TurnStarted> OnBattleTurnStarted;

        public event ImmGateEventHandler<BattleActivity> OnBattleActivity;

        public event ImmGateEventHandler<BattleTaunt> OnOpponentTaunts;

        #endregion

        public void NotifySurrender()
        {
            client.SendMessageAsync(BattleMove.FromSurrender());
        }

        public void NotifyEndTurn()
        {
            // Blanks the active player in the locally held field state as soon as the end turn is
            // sent, so local code no longer sees this player as active; the null checks skip this
            // when no battle or field state is held.
            if (ActiveBattle?.FieldState != null)
                ActiveBattle.FieldState.ActivePlayerId = string.Empty;
            client.SendMessageAsync(BattleMove.FromEndTurn());
        }

        public void NotifyTaunt(BattleTaunt taunt)
        {
            // A taunt is sent wrapped in a BattleActivity, the same message type the server uses
            // to report the opponent's taunts.
            client.SendMessageAsync(BattleActivity.FromTaunt(taunt));
        }
        public void NotifyActivity(BattleActivity activity)
        {
            client.SendMessageAsync(activity);
        }
        public void NotifyReadyToProceed()
        {
            // Written with its full namespace so the call uses the message type's static factory
            // and not some other ReadyToProceed.
            client.SendMessageAsync(StormTypes.Messages.FromClient.Battle.ReadyToProceed.Default());
        }

        public void NotifyMove(BattleMove move)
        {
            client.SendMessageAsync(move);
        }

        public BattleApiBlock(IPmbMessageEmitter messageEmitter, StormTypes.IStormMessageSender client)
            : base(messageEmitter, client)
        {
            RegisterType<BattleSnapshotDto>(x => OnBattleSnapshot?.Invoke(this, x));
            RegisterType<BattleInfoDto>(ProcessBattleInfo);
            RegisterType<BattleFinishedMessage>(ProcessBattleFinished);
            RegisterType<BattleEventChain>(x => OnBattleEventChain?.Invoke(this, x));
            RegisterType<HurryUp>(x => OnBattleHurryUp?.Invoke(this, x));
            RegisterType<TurnStarted>(x => OnBattleTurnStarted?.Invoke(this, x));
            // Activities go through a handler rather than a direct event, because taunts need a
            // second event.
            RegisterType<BattleActivity>(ProcessBattleActivity);
        }

        private void ProcessBattleActivity(BattleActivity activity)
        {
            OnBattleActivity?.Invoke(this, activity);
            // Every activity raises OnBattleActivity first; only a PlayerTaunt also raises
            // OnOpponentTaunts, with just its Taunt payload.
            if (activity.Type == BattleActivity.ActivityType.PlayerTaunt)
                OnOpponentTaunts?.Invoke(this, activity.Taunt);
        }

        private void ProcessBattleFinished(BattleFinishedMessage message)
        {
            // Subscribers still see ActiveBattle and IsInBattle set while handling the finish,
            // because the battle is cleared only afterwards.
            OnBattleFinishedInfo?.Invoke(this, message);
            ActiveBattle = null;
        }

        private void ProcessBattleInfo(BattleInfoDto battleInfo)
        {
            // Stored before the event is raised, so handlers that read ActiveBattle or IsInBattle
            // see the new info.
            ActiveBattle = battleInfo;
            OnBattleInfo?.Invoke(this, battleInfo);
        }
    }
}
