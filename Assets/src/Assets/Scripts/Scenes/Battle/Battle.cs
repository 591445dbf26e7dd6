/*
 * Drives the client side of a battle scene: it sets up units from the active battle's field state,
 * queues every battle message the server sends, and plays them back in arrival order inside one
 * coroutine. Each message stays at the head of the queue until its handling finishes, which also
 * holds back the base class pump. Event chains are split into blocks of sequential and parallel
 * events, and once the queue drains the server is told the client is ready to proceed. Static
 * members expose the current snapshot, turn ownership and the count of moves sent but not yet
 * answered.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Battle.Interfaces;
using Assets.Scripts.Scenes.Battle.Interfaces.BattleSnapshot;
using Assets.Scripts.Scenes.Battle.Interfaces.Turns;
using Assets.Scripts.Scenes.Battle.UnitsUi;
using Assets.Scripts.Scenes.LoadingScreen;
using Assets.Scripts.Scenes.WorldMap;
using Assets.ThirdParty.Zenlenia.Unity.Interfaces;
using global::Scenes.Battle;
using ImmGate.Base.Events;
using StormTypes.BasicTypes.Battle;
using StormTypes.BasicTypes.Battle.Events;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.Entities.Units;
using StormTypes.Messages.FromClient.Battle;
using StormTypes.Messages.FromServer;
using StormTypes.Messages.FromServer.Battle;
using StormTypes.Messages.FromServer.World;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Scenes.Battle
{
    /// <summary>
    /// Unity refuses to add a second Battle component to the same GameObject, so each scene object
    /// carries at most one queue and one processor.
    /// </summary>
    [DisallowMultipleComponent]
    public class Battle : StormApiWrapper
    {
        /// <summary>
        /// Only checked for being assigned: LoadSceneBackground spawns the background for the
        /// active world point only when this is set and ContainCustomBackground is false.
        /// </summary>
        public GameObject SceneBacks;

        /// <summary>
        /// Set in the Inspector when the scene provides its own background, which skips the
        /// generated one.
        /// </summary>
        [SerializeField]
        private bool ContainCustomBackground;

        /// <summary>
        /// Blocks of the chain currently being played; replaced for each chain so
        /// ProcessNextChainLink can reach the block in progress.
        /// </summary>
        private EventBlockList eventBlockList = new();

        /// <summary>
        /// Set when a chain is taken from the queue and cleared by ReportAllAnimationsDone; while
        /// set, the processor reports readiness to the server as soon as the queue is empty.
        /// </summary>
        private bool serverWaitingForAnimationDoneEvent;

        /// <summary>
        /// Server messages in arrival order; the head is dequeued only after it has been fully
        /// handled, so a non-empty queue also means a message is still playing.
        /// </summary>
        private readonly Queue<StormServerMessage> consistentEventsQueue = new();

        private readonly CompositeDisposable disposables = new();

        public static BattleInfoDto BattleStartedInfo;

        /// <summary>
        /// Raised with a null sender just before a move is sent to the server.
        /// </summary>
        public static event ImmGateEventHandler<BattleMove> OnPlayerNotifyBattleMove;

        /// <summary>
        /// Raised with a null sender just before the end of turn is sent to the server.
        /// </summary>
        public static event ImmGateEventHandler OnPlayerNotifyEndTurn;

        /// <summary>
        /// Řekne, zda se jedná o ID mého battle entity
        /// </summary>
        public static bool IsMyBattleId(BattleEntityId se)
        {
            // True when the id's PlayerId matches the logged-in player, which tells own units from
            // enemy units.
            return se.PlayerId ==  GameWorld.Instance.LoggedPlayerId;
        }

        /// <summary>
        /// Kdykoliv je v nějakém battle
        /// </summary>
        public static bool IsInBattle => ActualBattleSnapshot != null;

        /// <summary>
        /// Zda právě probíhá můj tah
        /// </summary>
        public static bool IsMyTurn
        {
            get
            {
                // Outside a battle, or with nobody logged in, it is never our turn, and
                // ActualBattleSnapshot is not read.
                if (!IsInBattle || ! GameWorld.Instance.IsLoggedIn)
                {
                    return false;
                }
                return ActualBattleSnapshot.ActivePlayerId ==  GameWorld.Instance.LoggedPlayerId;
            }
        }

        private GameWorld gameWorld => GameWorld.Instance;

        /// <summary>
        /// Zapíná pumpu jen pokud nejsou volny vizualni eventy k spracování
        /// </summary>
        protected override bool PumpingAllowed()
        {
            // The pump stays stopped while any message is queued or still playing; only with an
            // empty queue does the base rule decide.
            if (HasSomeAnimationsInQueue())
                return false;
            return base.PumpingAllowed();
        }

        private bool HasSomeAnimationsInQueue()
        {
            return consistentEventsQueue.Count > 0;
        }

        /// <summary>
        /// Pokud je 0 a zároveň je můj tah
        /// </summary>
        public static bool NoMovesAwaitingResponse => MovesAwaitingResponse == 0 && IsMyTurn;

        /// <summary>
        /// Aktivní battle hráče
        /// </summary>
        public static StormPlayerInBattleDto ActiveBattlePlayer => ActualBattleSnapshot.FromUid(GameWorld.Instance.LoggedPlayerId)!.Me;

        /// <summary>
        /// Aktualní battle entita
        /// </summary>
        public static BattleSnapshotDto ActualBattleSnapshot;

        /// <summary>
        /// Kolik tahů hráč odeslal a server ještě nepotvrdil (server posílá BattleEventChain)
        /// </summary>
        private static int MovesAwaitingResponse { get; set; }

        /// <summary>
        /// Started by PreBattle after the pre-battle listeners. It first reapplies the current
        /// snapshot and notifies battle-start listeners, then loops forever; it ends only through
        /// StopAllCoroutines in Dispose.
        /// </summary>
        private IEnumerator ConsistentAnimationProcessor()
        {
            yield return UpdateFieldState(ActualBattleSnapshot);
            yield return NotifyBattleStarted();

            while (true)
            {
                // While idle, checks each frame whether the server still waits for chains to
                // finish playing; with several chains queued the report is sent once, after the
                // queue has drained, not after every chain.
                while (consistentEventsQueue.Count == 0)
                {
                    if (IsInBattle && serverWaitingForAnimationDoneEvent)
                    {
                        ReportAllAnimationsDone();
                    }

                    yield return new WaitForEndOfFrame();
                }

                // Peek instead of Dequeue keeps the message counted by HasSomeAnimationsInQueue
                // until all handling below has finished.
                var element = consistentEventsQueue.Peek();

                // Each as-cast gives null for other types, so only the branches matching the
                // message's type run, in the order below.
                var snapshot = element as BattleSnapshotDto;
                var chain = element as BattleEventChain;
                var turnStarted = element as TurnStarted;
                var finished = element as BattleFinishedMessage;

                if (chain != null)
                {
                    serverWaitingForAnimationDoneEvent = true;

                    // Each chain answers at most one pending move; the check keeps the counter
                    // from going below zero when more chains arrive than moves were sent: with one
                    // move pending, two chains leave it at 0, not -1.
                    if (MovesAwaitingResponse > 0)
                    {
                        MovesAwaitingResponse--;
                    }

                    yield return ProcessBattleChain(chain);
                }

                if (turnStarted != null)
                {
                    yield return ProcessTurnStarted(turnStarted);
                }

                // Listeners get the finish message before touch input is disabled and the move
                // counter reset.
                if (finished != null)
                {
                    yield return NotifyBattleFinished(finished);
                    ProcessBattleFinished();
                }

                if (snapshot != null)
                    yield return UpdateFieldState(snapshot);

                // A chain may carry the field state that follows from it; it is applied only after
                // ProcessBattleChain has returned.
                if (chain != null && chain.FieldState != null)
                {
                    yield return UpdateFieldState(chain.FieldState);
                }

                consistentEventsQueue.Dequeue();

                yield return new WaitForSeconds(0.05f);
            }
        }

        /// <summary>
        /// Signál na začátek battle
        /// </summary>
        private static IEnumerator<IEnumerator> NotifyBattleStarted()
        {
            // Select is lazy: each listener's OnBattleStarted is called only when the coroutine
            // reaches it, and Unity runs the returned routine before moving to the next listener.
            // FindObjects itself runs at call time.
            return InterfaceHelper.FindObjects<IBattleStartedListener>(false).Select(listener => listener.OnBattleStarted(ActualBattleSnapshot)).GetEnumerator();
        }

        /// <summary>
        /// Signál o konci battle
        /// </summary>
        private static IEnumerator<IEnumerator> NotifyBattleFinished(BattleFinishedMessage finished)
        {
            // Same lazy pattern as NotifyBattleStarted: one listener's routine after another.
            return InterfaceHelper.FindObjects<IBattleFinishedListener>(false).Select(listener => listener.OnBattleFinished(finished)).GetEnumerator();
        }

        /// <summary>
        /// Signál o konci battle
        /// </summary>
        private void ProcessBattleFinished()
        {
            // Clears pending moves so no answer is waited for after the finish; expects a
            // TouchControl on this same GameObject.
            MovesAwaitingResponse = 0;

            GetComponent<TouchControl>()
                .Disable();
        }

        /// <summary>
        /// Ukončí aktualní battle instanci
        /// </summary>
        private void Dispose()
        {
            // Coroutines are stopped first so the processor cannot keep running after the snapshot
            // is cleared below.
            StopAllCoroutines();
            FinishCurrentBattle();
        }

        /// <summary>
        /// Ukončí aktualní battle instanci
        /// </summary>
        private void FinishCurrentBattle()
        {
            // Clearing ActualBattleSnapshot makes IsInBattle and IsMyTurn false for every static
            // caller.
            disposables.Dispose();
            MovesAwaitingResponse = 0;
            ActualBattleSnapshot = null;
            RemoveAllSubscriptions();
        }

        /// <summary>
        /// Vyčistí veškeré subscriptions na eventy
        /// </summary>
        private void RemoveAllSubscriptions()
        {
            // Removes exactly the handlers added in SubscribeToBattleEvents; without this,
            // messages would still be enqueued after the component is disabled.
            gameWorld.Battle.OnBattleSnapshot -= Events_OnServerMessage;
            gameWorld.Battle.OnBattleEventChain -= Events_OnServerMessage;
            gameWorld.Battle.OnBattleFinishedInfo -= Events_OnServerMessage;
            gameWorld.Battle.OnBattleTurnStarted -= Events_OnServerMessage;
            gameWorld.WorldMap.SceneChangeRequired -= OnSceneChangeRequired;
        }

        /// <summary>
        /// The server sends the player on once the battle is over (its window held server events
        /// until tapped).
        /// </summary>
        private void OnSceneChangeRequired(object sender, SceneChangeRequired e)
        {
            AsyncLevelLoader.LoadSceneUsingLoadingScreen(e.Scene);
        }

        /// <summary>
        /// Obsluhuje událost nového kola (každé druhé je to mé)
        /// </summary>
        private static IEnumerator ProcessTurnStarted(TurnStarted ts)
        {
            // The turn is ours when its active player is the logged player; either the own-turn or
            // the enemy-turn listeners run, one after another, never both.
            var ownMove = ts.ActivePlayerId == GameWorld.Instance.LoggedPlayerId;

            if (ownMove)
            {
                foreach (var x in InterfaceHelper.FindObjects<IOwnTurnStartedListener>(false))
                {
                    yield return x.OnOwnTurnStarted(ts);
                }
            }
            else
            {
                foreach (var x in InterfaceHelper.FindObjects<IEnemyTurnStartedListener>(false))
                {
                    yield return x.OnEnemyTurnStarted(ts);
                }
            }
        }

        /// <summary>
        /// Volá se, jakmile bude celý effect hotov
        /// </summary>
        public void ReportAllAnimationsDone()
        {
            // Cleared before notifying, so the idle loop does not send the same report again on
            // the next frame.
            serverWaitingForAnimationDoneEvent = false;

            GameWorld.Instance.Battle.NotifyReadyToProceed();
        }

        /// <summary>
        /// Reakce na výsledek tahu nebo předání tahu (toto event je pro Unity a reprezentuje příjem zprávy ze serveru)
        /// </summary>
        private IEnumerator ProcessBattleChain(BattleEventChain chain)
        {
            // Chain listeners run before any of the chain's events are played.
            yield return InterfaceHelper.FindObjects<IBattleChainListener>(false).Select(listener => listener.OnBattleChain(chain)).GetEnumerator();

            // Stored in the field so ProcessNextChainLink can start the current block's parallel
            // events early.
            eventBlockList = SubdivideChainToAnimations(chain);
            // Enumerate sets Current as each block is reached. Per block, its sequential event
            // plays to completion, then its parallel events are launched as separate coroutines
            // and not awaited, so they may still run while the next block's sequential event
            // plays. The flag check skips launching when ProcessNextChainLink already did.
            foreach (var animationBlock in eventBlockList.Enumerate())
            {
                if (animationBlock.ConsistentEvent != null)
                {
                    yield return ProcessSingleEvent(animationBlock.ConsistentEvent);
                }

                if (!animationBlock.ParalellAnimationsStarted)
                {
                    StartParallelAnimations(animationBlock);
                    yield return new WaitForFixedUpdate();
                }
            }
        }

        /// <summary>
        /// Rozdělí událost na bloky dle animací (sekvenční, paralelní)
        /// </summary>
        private EventBlockList SubdivideChainToAnimations(BattleEventChain chain)
        {
            // Example: events S1, P1, P2, S2, P3 (S sequential, P parallel) give blocks {S1; P1,
            // P2} and {S2; P3}, so P1 and P2 start only after S1 finishes. A chain that opens with
            // a parallel P0 first gets a block with no sequential event, whose parallel events
            // start at once.
            var blockList = new EventBlockList();

            foreach (var battleEvent in chain.Events)
            {
                if (!AnimationCanAnimatedParallelWay(battleEvent))
                {
                    var block = new EventBlock
                    {
                        ConsistentEvent = battleEvent,
                    };

                    blockList.Blocks.Add(block);
                }
                else
                {
                    if (blockList.Blocks.Count == 0)
                    {
                        blockList.Blocks.Add(new EventBlock());
                    }

                    // The list is never empty here, so LastOrDefault always returns a block.
                    var blockyParallelni = blockList.Blocks.LastOrDefault();
                    blockyParallelni.ParalellEvents.Add(battleEvent);
                }
            }

            return blockList;
        }

        /// <summary>
        /// Zda daný uslepek lze zpracovat paralelně
        /// </summary>
        private bool AnimationCanAnimatedParallelWay(BattleEvent link)
        {
            // The first sub-event that is set decides, checked in the order effect, animation,
            // value, game object, card; an event with none of them is treated as sequential.
            if (link.EffectEvent != null)
            {
                return link.EffectEvent.ParalellProcessingAllowed;
            }

            if (link.AnimationEvent != null)
            {
                return link.AnimationEvent.ParalellProcessingAllowed;
            }

            if (link.ValueEvent != null)
            {
                return link.ValueEvent.ParalellProcessingAllowed;
            }

            if (link.GameObjectEvent != null)
            {
                return link.GameObjectEvent.ParalellProcessingAllowed;
            }

            if (link.CardEvent != null)
            {
                return link.CardEvent.ParalellProcessingAllowed;
            }

            return false;
        }

        private void StartParallelAnimations(EventBlock block)
        {
            // The flag makes each block's parallel events launch once, whether from
            // ProcessBattleChain or from ProcessNextChainLink.
            if (block.ParalellAnimationsStarted)
                return;

            block.ParalellAnimationsStarted = true;

            foreach (var paralellEvent in block.ParalellEvents)
            {
                // Each runs as its own coroutine on this component, so StopAllCoroutines in
                // Dispose stops them too.
                StartCoroutine(ProcessSingleEvent(paralellEvent));
            }
        }


        /// <summary>
        /// Zpracuje nějakou zprávu se serveru
        /// </summary>
        /// <param name="chainEvent">Server posílá rozděleno na  BattleEventChain a vyčkává na klientův AnimationDone</param>
        private IEnumerator ProcessSingleEvent(BattleEvent chainEvent)
        {
            // Sub-events run in a fixed order, effect, animation, value, then card, each finishing
            // before the next; an effect or animation whose unit is not found on the scene is
            // skipped.
            if (chainEvent.EffectEvent != null)
            {
                var gu = StormObjectLocator.FindUnitUiLayertOnScene(chainEvent.EffectEvent.Receiver);
                if (gu != null)
                {
                    yield return gu.ProcessEffectEvent(chainEvent.EffectEvent);
                }
            }

            if (chainEvent.AnimationEvent != null)
            {
                var gu = StormObjectLocator.FindGameUnitOnScene(chainEvent.AnimationEvent.Emitter);
                if (gu != null)
                {
                    yield return ProcessAnimationEvent(gu, chainEvent.AnimationEvent);
                }
            }

            if (chainEvent.ValueEvent != null)
            {
                yield return ProcessValueChangeEvent(chainEvent.ValueEvent);
            }

            if (chainEvent.CardEvent is { } cardEvent)
            {
                yield return InterfaceHelper.FindObjects<IStormCardEventListener>(false).Select(listener => listener.OnCardEvent(cardEvent)).GetEnumerator();
            }

            // Ends with a one-frame wait after all sub-events.
            yield return 0;
        }

        /// <summary>
        /// Zpracuje zprávu o změně battle stavu
        /// </summary>
        private static IEnumerator ProcessValueChangeEvent(BattleValueChangeEvent vch)
        {
            // This method is not an iterator, so the unit update happens as soon as it is called;
            // only the listener calls wait until the returned enumerator is run.
            var gameUnit = StormObjectLocator.FindGameUnitOnScene(vch.Receiver);

            if (gameUnit != null)
            {
                gameUnit.ProcessValueChangeEvent(vch);
            }

            var interfaces = InterfaceHelper.FindObjects<IStormValueChangeListener>(false);
            return interfaces.Select(listener => listener.OnStormValueChanged(vch)).GetEnumerator();
        }

        /// <summary>
        /// Nastaví nový stav tabulky
        /// </summary>
        private static IEnumerator UpdateFieldState(BattleSnapshotDto info)
        {
            // A null snapshot changes nothing and only waits a frame. Pre-listeners run while
            // ActualBattleSnapshot still holds the previous state, so they can compare it with
            // info; post-listeners run after units have taken the new values.
            if (info != null)
            {
                yield return ProcessPreBattleInfoEvent(info);
                ActualBattleSnapshot = info;
                SetNewBattleValuesUsing(info);
                yield return ProcessPostInfoEvent(info);
            }

            yield return null;
        }

        /// <summary>
        /// Informuje své listenery, aby doběhli své smrtky
        /// </summary>
        private static IEnumerator ProcessPostInfoEvent(BattleSnapshotDto info)
        {
            // ToList fixes the set of listeners at call time; their OnAfterBattleSnapshot calls
            // still happen one by one as the enumerator runs.
            var iBattleListeners = InterfaceHelper.FindObjects<IBattleSnapshotPostListener>(false).ToList();
            return iBattleListeners.Select(listener => listener.OnAfterBattleSnapshot(info)).GetEnumerator();
        }

        /// <summary>
        /// Ponechá okolní rutiny, aby detektovali smrt units
        /// </summary>
        private static IEnumerator ProcessPreBattleInfoEvent(BattleSnapshotDto info)
        {
            var iBattleListeners = InterfaceHelper.FindObjects<IBattleSnapshotPreListener>(false).ToList();
            return iBattleListeners.Select(listener => listener.OnBeforeBattleSnapshot(info)).GetEnumerator();
        }

        /// <summary>
        /// Zajistí update battle stavu hráče a jeho armády
        /// </summary>
        private static void SetNewBattleValuesUsing(BattleSnapshotDto fieldState)
        {
            // Units of both players are updated; units with no GameUnit on the scene are skipped.
            var units = fieldState.Player.PickedUnits.Concat(fieldState.Player2.PickedUnits);

            foreach (var unit in units)
            {
                var gameUnit = StormObjectLocator.FindGameUnitOnScene(unit.BattleId);

                if (gameUnit != null)
                {
                    gameUnit.UpdateUnitInfoFrom(unit);
                }
            }
        }

        /// <summary>
        /// Zpracuje animaci
        /// </summary>
        private IEnumerator ProcessAnimationEvent(GameUnit unit, BattleAnimationEvent ae)
        {
            // A null routine from AnimateEvent means there is nothing to wait for.
            var animationRoutine = unit.AnimateEvent(ae);

            if (animationRoutine != null)
                yield return animationRoutine;
        }

        /// <summary>
        /// Zavolá se jednou na začátku battle
        /// </summary>
        protected override void StartNvi()
        {
            // Pending moves from an earlier battle are cleared before setup.
            MovesAwaitingResponse = 0;
            PrepareBattle();
        }

        /// <summary>
        /// Nastaví battle, přepne na battle část, včetně pozadí
        /// </summary>
        private void PrepareBattle()
        {
            var activeBattle = GameWorld.Instance.Battle.ActiveBattle;

            // Without an active battle nothing is set up: no subscriptions and no processor
            // coroutine.
            if (activeBattle == null)
                return;

            ActualBattleSnapshot = activeBattle.FieldState;

            LoadSceneBackground();

            // MEMO: nastavení lokálního hráče a nepřítele.
            var settedUpPlayers = ActualBattleSnapshot.FromUid(GameWorld.Instance.LoggedPlayerId);
            var companyMe = settedUpPlayers.Me.PickedUnits;
            var companyEnemy = settedUpPlayers.Enemy.PickedUnits;

            // Own units always go to Player1Respawn, the enemy's to Player2Respawn.
            GameField.ReloadBattleUnits("Player1Respawn", companyMe);
            GameField.ReloadBattleUnits("Player2Respawn", companyEnemy, false);

            // Subscribing before the processor starts means messages arriving during the
            // pre-battle routines are queued, not lost.
            SubscribeToBattleEvents();

            SetNewBattleValuesUsing(ActualBattleSnapshot);

            StartCoroutine(PreBattle());
        }

        /// <summary>
        /// Vše je připraveno, je class se subscriptnutý na eventy
        /// </summary>
        private IEnumerator PreBattle()
        {
            // Pre-battle listeners run one after another; then the server is told once that the
            // client is ready, and only after that does message playback start.
            var iBattleListeners = InterfaceHelper.FindObjects<IPreBattleListener>(false);

            foreach (var preBattleListener in iBattleListeners)
            {
                yield return preBattleListener.OnBattleInitialized();
            }

            ReportAllAnimationsDone();

            StartCoroutine(ConsistentAnimationProcessor());
        }

        /// <summary>
        /// Načte battle pozadí
        /// </summary>
        private void LoadSceneBackground()
        {
            if (SceneBacks != null && !ContainCustomBackground)
            {
                WorldPointDatabase.InstantiateBattleBackground(GameWorld.Instance.WorldMap.ActiveBattlePoint);
            }
        }

        private void SubscribeToBattleEvents()
        {
            gameWorld.Battle.OnBattleSnapshot += Events_OnServerMessage;
            gameWorld.Battle.OnBattleEventChain += Events_OnServerMessage;
            gameWorld.Battle.OnBattleFinishedInfo += Events_OnServerMessage;
            gameWorld.Battle.OnBattleTurnStarted += Events_OnServerMessage;
            gameWorld.WorldMap.SceneChangeRequired += OnSceneChangeRequired;
        }

        protected override void DisableNvi()
        {
            Dispose();
        }

        private void Events_OnServerMessage(object sender, StormServerMessage message)
        {
            // Messages are only queued here; ConsistentAnimationProcessor handles them later, in
            // arrival order.
            consistentEventsQueue.Enqueue(message);
        }

        /// <summary>
        /// Odemkne paralelní události a další se zahájí až v pumpě
        /// </summary>
        public void ProcessNextChainLink()
        {
            // Starts the parallel events of the block ProcessBattleChain is currently on, ahead of
            // its own launch; the block's flag prevents a second launch.
            StartParallelAnimations(eventBlockList.Current);
        }

        /// <summary>
        /// Klávesová zkratka na ukonční tahu
        /// </summary>
        public static void EndMyTurn()
        {
            // Local listeners hear of the end of turn before the request is sent; the pending-move
            // counter is not touched.
            DoOnPlayerNotifyEndTurn();
            GameWorld.Instance.Battle.NotifyEndTurn();
        }

        public static void OnPlayerUsingSkill(StormBattleCardDto card, GameUnit focusedOn)
        {
            // Action points in the local snapshot drop by the card's cost at once, before the
            // server answers; the next snapshot from the server replaces them. Example: 5 points
            // and a card costing 2 leave 3 locally.
            ActualBattleSnapshot.FromUid(GameWorld.Instance.LoggedPlayerId).Me.ActionPoints -= card.Cost;
            NotifyMove(card.BattleId, focusedOn);
        }

        /// <summary>
        /// Informuje ostatní pohled o provední moveu
        /// </summary>
        public static void NotifyMove(GameObject emitter, GameObject receiver)
        {
            // Both objects must carry a GameUnit; here a receiver is required, unlike in the
            // overload below.
            BattleEntityId emitterId = emitter.GetComponent<GameUnit>().BattleId;
            NotifyMove(emitterId, receiver.GetComponent<GameUnit>());
        }

        /// <summary>
        /// Informuje ostatní pohled o provední moveu
        /// </summary>
        public static void NotifyMove(BattleEntityId emitter, GameUnit receiver = null)
        {
            // Without a receiver the move targets the id from SetupFromNoEntity.
            BattleEntityId receiverId = BattleEntityId.SetupFromNoEntity();

            if (receiver != null)
            {
                receiverId = receiver.GetComponent<GameUnit>().BattleId;
            }

            var move = new BattleMove
            {
                Emitter = emitter,
                Receiver = receiverId,
            };

            // The counter rises before the message is sent and drops when a chain arrives, so
            // NoMovesAwaitingResponse stays false until the server has answered every move.
            MovesAwaitingResponse++;
            DoOnPlayerNotifyBattleMove(move);
            GameWorld.Instance.Battle.NotifyMove(move);
        }

        private static void DoOnPlayerNotifyBattleMove(BattleMove e)
        {
            OnPlayerNotifyBattleMove?.Invoke(null, e);
        }

        private static void DoOnPlayerNotifyEndTurn()
        {
            OnPlayerNotifyEndTurn?.Invoke(null);
        }
    }
}
