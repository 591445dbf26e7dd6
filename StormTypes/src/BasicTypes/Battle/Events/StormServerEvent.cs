using System;
using System.Collections.Generic;
using System.Linq;
using StormTypes.BasicTypes.Battle.Effects;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.Entities.Base;
using StormTypes.Entities.Units;
using StormTypes.Messages.FromClient.Battle;
using StormTypes.Messages.FromServer;

namespace StormTypes.BasicTypes.Battle.Events
{
    /// <summary>
    /// Set of events 
    /// </summary>
    public class BattleCardEvent : StormAnimationMessage
    {
        /// <summary>
        /// Event kind for when card used
        /// </summary>
        public enum EventType
        {
            /// <summary>
            /// Fallback value for server event enum
            /// </summary>
            Invalid,

            /// <summary>
            /// New effect applied on unit
            /// </summary>
            CardUsed,

            /// <summary>
            /// Card has been taken from the deck
            /// </summary>
            CardFromDeckTaken,

            /// <summary>
            /// Card has been removed from the deck
            /// </summary>
            CardRemoved,

            /// <summary>
            /// Card was disposed in battle
            /// </summary>
            CardDisposed,

            /// <summary>
            /// All unit cards enabled
            /// </summary>
            AllUnitCardsEnabled,

            /// <summary>
            /// All unit cards disabled
            /// </summary>
            AllUnitCardsDisabled,

            /// <summary>
            /// All unit cards disposed
            /// </summary>
            AllUnitCardsDisposed,
        }

        /// <summary>
        /// Type
        /// </summary>
        public EventType Type;

        public StormBattleCardDto Card;
    }

    /// <summary>
    /// Different game events based on room effects
    /// </summary>
    public class BattleEffectEvent : StormAnimationMessage
    {
        /// <summary>
        /// Event kind for effects 
        /// </summary>
        public enum EventType
        {
            /// <summary>
            /// Fallback value for server event enum
            /// </summary>
            Invalid,

            /// <summary>
            /// New effect applied on unit
            /// </summary>
            EffectApear,

            /// <summary>
            /// Effect disapear from unit
            /// </summary>
            EffectDisapear,

            /// <summary>
            /// Effect starts working
            /// </summary>
            EffectInAction,

            /// <summary>
            /// Modifier changed for effect
            /// </summary>
            EffectModifierChanged,

            /// <summary>
            /// Fires when all effects of unit disappear
            /// </summary>
            AllEffectsDisapear
        }


        public BattleEffectType EffectType;
        public int EffectModifier = 0;
        public EventType Type;

        /// <summary>
        /// The effect this event is about; its id is the Emitter.
        /// </summary>
        public BattleEffectDto BattleEffect => new BattleEffectDto { BattleId = Emitter, EffectType = EffectType, EffectModifier = EffectModifier };

        public BattleEffectEvent()
        {
            // Effect events are queued in sequence by default. Only the EffectInAction factory
            // turns parallel processing back on.
            ParalellProcessingAllowed = false;
        }

        public override string ToString()
        {
            return String.Format("{0}: {1}", "Type", Type);
        }

        public static BattleEffectEvent EffectApear(BattleEffectType type, int modifier, BattleEntityId effectId,
            BattleEntityId receiver)
        {
            return From<SpawnEffectEvent>(BattleEffectEvent.EventType.EffectApear, type, modifier, effectId, receiver);
        }

        public static BattleEffectEvent EffectDisapear(BattleEffectType type, int modifier, BattleEntityId effectId,
            BattleEntityId receiver)
        {
            return From<RemoveEffectEvent>(BattleEffectEvent.EventType.EffectDisapear, type, modifier, effectId, receiver);
        }

        public static BattleEffectEvent EffectInAction(BattleEffectType type, int modifier, BattleEntityId effectId,
            BattleEntityId receiver)
        {
            var result = From<BattleEffectEvent>(BattleEffectEvent.EventType.EffectInAction, type, modifier, effectId, receiver);
            // Effects taking action may play at the same time as other parallel messages. Appear
            // and disappear stay sequential.
            result.ParalellProcessingAllowed = true;
            return result;
        }

        private static T From<T>(BattleEffectEvent.EventType type, BattleEffectType effectType, int modifier,
            BattleEntityId effectId, BattleEntityId receiver) where T : BattleEffectEvent, new()
        {
            // The effect id is stored as Emitter and the affected unit as Receiver.
            var result = new T
            {
                EffectModifier = modifier,
                EffectType = effectType,
                Type = type,
                Receiver = receiver,
                Emitter = effectId,
            };
            return result;
        }
    }

    /// <summary>
    /// An effect appears on a unit.
    /// </summary>
    public class SpawnEffectEvent : BattleEffectEvent
    {
    }

    /// <summary>
    /// An effect leaves a unit.
    /// </summary>
    public class RemoveEffectEvent : BattleEffectEvent
    {
    }

    /// <summary>
    /// Event for discovering new instances
    /// </summary>
    public class StormObjectEvent : StormAnimationMessage
    {
        public enum EventType
        {
            /// <summary>
            /// Fallback value
            /// </summary>
            Invalid,

            /// <summary>
            /// Use to instatiate one new object in battle
            /// </summary>
            Instantiate
        }


        public EventType Type;

        public GameEntityId ObjectId;

        public static StormObjectEvent From<T>(StormObjectEvent.EventType type, BattleEntityId receiver)
            where T : StormEntity
        {
            var result = new StormObjectEvent();
            // The object id comes from the generic type argument alone. The type parameter on the
            // call is what identifies what gets instantiated.
            result.ObjectId = GameEntityId.FromType(typeof (T));
            result.Receiver = receiver;
            result.Type = type;
            return result;
        }
    }

    /// <summary>
    /// There are many value which will be set in battle per turn
    /// This class is just container or many ValueChange
    /// It is not binded to animation bridge, as raw game event.
    /// It can participate and induce animation
    /// </summary>
    public abstract class BattleParalellEvent : StormAnimationMessage
    {
        protected BattleParalellEvent()
        {
            // Every subclass starts with parallel processing on unless it changes the flag
            // afterwards.
            ParalellProcessingAllowed = true;
        }

        
    }



    /// <summary>
    /// That class will be a raw message from server to battle handler which binded with unity animation system
    /// This class will has some number of inherited events, for datatransfer using this approach
    /// Types and resazon for often associated triggers, will be listed as enum,
    /// but all of them will be type checked on itialization
    /// </summary>
    public class BattleAnimationEvent : StormAnimationMessage
    {
        /// <summary>
        /// List of all important event which may fire on battle
        /// </summary>
        public enum EventType
        {
            /// <summary>
            /// Fallback value for unrecognized message type
            /// </summary>
            Invalid,

            /// <summary>
            /// This kind of event will call some animation based on AnimationName
            /// otherwise it is useless, so event should be setup wit correspond AnimationName.
            /// </summary>
            Raw,
            
            /// <summary>
            /// Unit [in Sender] is Dead now.
            /// </summary>
            UnitDeath,

            /// <summary>
            /// [in Sender] Unit state was set at turn begin.
            /// </summary>
            UnitStateBegins,

            /// <summary>
            /// [in Sender] Unit state will be removed at turn begin.
            /// </summary>
            UnitStateEnds,

            /// <summary>
            /// [in Sender] Unit move to another place on the field.
            /// </summary>
            UnitMoveFinished,

            /// <summary>
            /// [in Sender] Unit attack animation started.
            /// </summary>
            UnitAttackStarted,

            /// <summary>
            /// [in Sender] Counterattack will be performed by another unit (recipients).
            /// </summary>
            UnitCounterAttackStarted,

            /// <summary>
            /// [in Sender] Counterattacked unit finished its attack animation.
            /// </summary>
            UnitCounterAttackFinished,

            /// <summary>
            /// [in Sender] Unit finished its attack animation.
            /// </summary>
            UnitAttackFinished,

            /// <summary>
            /// [in Sender] Unit was hit by another unit (recipients).
            /// </summary>
            UnitHit,

            /// <summary>
            /// [in Sender] Recipient value changed.
            /// </summary>
            UnitDamageReceive
        }

        public EventType Type;

        public BattleAnimationEvent()
        {
        }

        public void Setup(BattleEntityId emitter, BattleEntityId receiver)
        {
            this.Emitter = emitter;
            this.Receiver = receiver;  
        }

        public void Setup(BattleEntityId emitter)
        {
            this.Emitter = emitter;
            // With only an emitter given, Receiver is set to the no-entity id rather than left
            // null.
            this.Receiver = BattleEntityId.SetupFromNoEntity(); 
        }

        public override string ToString()
        {
            return String.Format("Type: {0} Emitter:{1}", Type, Emitter);
        }
    }

    /// <summary>
    /// That class will be a raw message from server to battle handler which binded with unity animation system
    /// This class will has some number of inherited events, for datatransfer using this approach
    /// Types and resazon for often associated triggers, will be listed as enum,
    /// but all of them will be type checked on itialization
    /// </summary>
    public class BattleValueChangeEvent : StormAnimationMessage
    {
        /// <summary>
        /// Type of value which changed
        /// </summary>
        public ValueChangeType Type;

        /// <summary>
        /// New value
        /// </summary>
        public int NewValue;

        /// <summary>
        /// Maximum value
        /// It will be anchor for user to understand if health is actually 
        /// full or not, attack won't be benefited for it This parameter is not
        /// Mandotory
        /// </summary>
        public int MaxValue;

        /// <summary>
        /// Delta can be negative / positive, represent abstract change of something
        /// </summary>
        public int Delta;

        public BattleValueChangeEvent()
        {
            // Value changes run in parallel by default, and both static Setup overloads keep that
            // setting.
            ParalellProcessingAllowed = true;
        }

        public override string ToString()
        {
            return string.Format("Type: {0}, NewValue: {1}, MaxValue: {2}, Delta: {3}", Type, NewValue, MaxValue, Delta); 
        }

        /// <summary>
        /// Returns the same instance unchanged, so it can be chained.
        /// </summary>
        public BattleValueChangeEvent Setup()
        {
            return this;
        }

        public static BattleValueChangeEvent Setup(ValueChangeType type, BattleEntityId emitter, int value,
            int maxValue = 0, int delta = 0)
        {
            var result = new BattleValueChangeEvent
            {
                Type = type,
                Emitter = emitter,
                Receiver = BattleEntityId.SetupFromNoEntity(),
                NewValue = value,
                Delta = delta,
                MaxValue = maxValue,
            };

            return result;
        }

        public static BattleValueChangeEvent Setup(ValueChangeType type, BattleEntityId emitter, BattleEntityId receiver, int value = 0, int delta = 0)
        {
            var result = new BattleValueChangeEvent
            {
                Type = type,
                Emitter = emitter,
                Receiver = receiver,
                NewValue = value,
                Delta = delta,
                MaxValue = 0,
                ParalellProcessingAllowed = true
            };

            return result;
        }
    }

    /// <summary>
    /// Standard message of all storm animations
    /// </summary>
    public abstract class StormAnimationMessage
    {
        /// <summary>
        /// Message sender / Message reciever identifier
        /// </summary>
        public BattleEntityId Emitter, Receiver;

        /// <summary>
        /// Paralell processing will not queue that message
        /// but will process it in paralell way meaning that message
        /// will start executing on same time as other message with flag TRUE
        /// </summary>
        public bool ParalellProcessingAllowed;

        /// <summary>
        /// Support action characteristics
        /// </summary>
        public string AnimationName = string.Empty;

        protected StormAnimationMessage()
        {
        }

        /// <summary>
        /// Copies only the routing ids. ParalellProcessingAllowed and AnimationName stay as they
        /// are on this message.
        /// </summary>
        public void Setup(StormAnimationMessage source)
        {
            Emitter = source.Emitter;
            Receiver = source.Receiver;
        }

        public override string ToString()
        {
            return String.Format("{0}: {1}, {2}: {3}, {4}: {5}, {6}: {7}", "ParalellProcessingAllowed",
               ParalellProcessingAllowed, "Emitter", Emitter, "Receiver", Receiver, "AnimationName",
               AnimationName);
        }
    }
}
