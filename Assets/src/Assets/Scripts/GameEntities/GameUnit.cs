/*
 * Holds a scene unit's out-of-battle and in-battle models and turns model updates, value changes,
 * animation events and touch steps into events that the unit's layers subscribe to.
 * SetupNonBattleModel and UpdateUnitInfoFrom both set Character, so whichever ran last decides it.
 * The battle-side members read BattleModel, which stays null until UpdateUnitInfoFrom has run. The
 * touch methods only raise their matching events, except TouchSuccess, which also passes both
 * objects to Battle.NotifyMove.
 */
using System.Collections;
using Assets.Scripts.Scenes.Battle;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using ImmGate.Base.Events;
using StormTypes.BasicTypes.Battle.Events;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Units;
using StormTypes.Messages.FromClient.Battle;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.GameEntities
{
    /// <summary>
    /// A unit on the scene: its model in or out of battle, the pivots its effects hang on, its
    /// animations, and the touch events of a drag from this unit to another.
    /// </summary>
    public class GameUnit : StormObject, ITouchEvents, IPointerClickHandler
    {
        public Sprite UnitIcon;
        public GameObject Pivot;
        public GameObject Head;
        public GameObject BoomPivot;
        public GameObject BubblePivot;
        public GameObject BuffsPivot;

        [SerializeField]
        private Animator animator;

        public event ImmGateEventHandler<StormUnitInBattleDto> OnBattleModelUpdated;
        public event ImmGateEventHandler<BattleValueChangeEvent> OnStormValueChange;
        public event ImmGateEventHandler<BattleAnimationEvent> OnAnimatingEvent;
        public event ImmGateEventHandler<UniRx.Tuple<GameObject, GameObject>> OnTouchHover;
        public event ImmGateEventHandler OnTouchHoverEnds;
        public event ImmGateEventHandler OnTouchStarted;
        public event ImmGateEventHandler OnTouchStopped;
        public event ImmGateEventHandler<GameObject> OnTouchSuccess;

        public StormCharacter Character { get; private set; }

        public StormUnitInBattleDto BattleModel { get; private set; }

        public StormUnitDto NonBattleModel { get; private set; }

        /// <summary>
        /// BattleModel is read with no null check here, so this needs UpdateUnitInfoFrom to have
        /// run; the members below test BattleModel first.
        /// </summary>
        public BattleEntityId BattleId => BattleModel.BattleId;

        public Vector3 HeadPosition => Head.transform.position;

        /// <summary>
        /// Both tests are false while there is no battle model, so a unit outside battle is neither
        /// friendly nor enemy.
        /// </summary>
        public bool IsFriendlyUnit => BattleModel != null && Battle.IsMyBattleId(BattleId);

        public bool IsEnemyUnit => BattleModel != null && !Battle.IsMyBattleId(BattleId);

        public bool IsDead()
        {
            // A unit with no battle model counts as alive.
            return BattleModel != null && BattleModel.IsDead();
        }

        public bool Matches(BattleEntityId id)
        {
            return BattleModel != null && BattleId == id;
        }

        public GameObject GetBuffsPivotGroup()
        {
            return BuffsPivot;
        }

        public void SetupNonBattleModel(StormUnitDto dto)
        {
            NonBattleModel = dto;
            // This replaces any Character taken earlier from a battle model.
            Character = dto.Character;
        }

        public void UpdateUnitInfoFrom(StormUnitInBattleDto dto)
        {
            BattleModel = dto;
            Character = dto.Character;
            // Both properties are set before listeners run, so a handler that reads the unit sees
            // the new model.
            OnBattleModelUpdated?.Invoke(this, dto);
        }

        public void ProcessValueChangeEvent(BattleValueChangeEvent valueChange)
        {
            OnStormValueChange?.Invoke(this, valueChange);
        }

        /// <summary>
        /// Plays the event's animation, named after its type, and tells the unit's layers.
        /// </summary>
        public IEnumerator AnimateEvent(BattleAnimationEvent animationEvent)
        {
            OnAnimatingEvent?.Invoke(this, animationEvent);
            // The trigger is the name of the event type's enum member, so the animator needs a
            // trigger of that exact name.
            animator.SetTrigger(animationEvent.Type.ToString());
            // Yields only once, so a caller's coroutine resumes on the next frame without waiting
            // for the animation to finish.
            yield return null;
        }

        /// <summary>
        /// A tap on the unit brings the camp's camera to it.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            Scenes.GroupCamp.CameraTracker.TrackObject(gameObject);
        }

        public void PlayBuffAnimation()
        {
            animator.SetTrigger("Buff");
        }

        public IEnumerator WalkTo(Vector3 position, float seconds)
        {
            // transform.position is read when WalkTo is called, not when the coroutine starts, so
            // the walk begins from where the unit stood at the call.
            return gameObject.MoveFromTo(transform.position, position, seconds);
        }

        public bool CanSelectSource(GameObject startedGameObject)
        {
            // A drag can start only from a friendly unit that is able to move, and only while it
            // is the player's turn.
            return IsFriendlyUnit && Battle.IsMyTurn && BattleModel.AbleToMove();
        }

        public bool CanSelectDestination(GameObject finishedGameObject)
        {
            var target = finishedGameObject.GetComponent<GameUnit>();
            // The target must be a unit already in battle whose BattleId appears in this unit's
            // Interractables.
            return target != null && target.BattleModel != null && BattleModel.Interractables.Contains(target.BattleId);
        }

        public void TouchHover(GameObject startedObject, GameObject finishedObject)
        {
            OnTouchHover?.Invoke(this, UniRx.Tuple.Create(startedObject, finishedObject));
        }

        public void TouchHoverEnds()
        {
            OnTouchHoverEnds?.Invoke(this);
        }

        public void TouchStarted()
        {
            OnTouchStarted?.Invoke(this);
        }

        public void TouchStopped()
        {
            OnTouchStopped?.Invoke(this);
        }

        /// <summary>
        /// A drag from this unit ended on another: the move goes to the server.
        /// </summary>
        public void TouchSuccess(GameObject finishedObject)
        {
            OnTouchSuccess?.Invoke(this, finishedObject);
            // Listeners hear of the success first; only after that is the move passed on.
            Battle.NotifyMove(gameObject, finishedObject);
        }
    }
}
