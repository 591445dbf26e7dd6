/*
 * Keeps the battle scene's card views in step with server card events and battle snapshots, and
 * routes pointer drags to the card being dragged. Own cards spawn into OwnSkillSlots and enemy
 * cards into EnemySkillSlots. Before spawning, the code checks scene skills for the same battle id
 * so a card is not spawned twice. OnDrag and OnEndDrag share dragginSkill and WantUse: the first
 * decides which card moves and whether it is over its own slots, and the second resolves the
 * gesture. Start must run before any drag, because it caches the slot rect used for the home-area
 * test.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Battle.Interfaces;
using Assets.Scripts.Scenes.Battle.Interfaces.BattleSnapshot;
using Assets.Scripts.Scenes.Battle.VisualEffects;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.Physics;
using Scenes.Battle.Skills;
using StormTypes.BasicTypes.Battle;
using StormTypes.BasicTypes.Battle.Events;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.Messages.FromClient.Battle;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Scenes.Battle.Skills
{
    public class BattleSkillsLogic : 
        MonoBehaviour,
        IEndDragHandler,
        IDragHandler,
        


        IStormCardEventListener,
        IBattleSnapshotPostListener,
        IBattleStartedListener



    {
        public HeroThing HeroThingPrefab;

        /// <summary>
        /// Compared against the components of a normalized vector, so only values from 0 to 1
        /// matter. A unit vector always has one component of at least about 0.707, so any value
        /// below that, including 0.3, lets every non-zero movement through. Only larger values
        /// filter out near-diagonal drags: with 0.8, a direction of (0.7, 0.7) fails and (0.9,
        /// 0.44) passes.
        /// </summary>
        public float StartDragTreshold = 0.3f;

        public GameObject OwnSkillSlots;
        public GameObject EnemySkillSlots;


        public GameObject OwnSkillPrefab;
        public GameObject EnemySkillPrefab;



        /// <summary>
        /// Set on every OnDrag from the pressed object and read by OnEndDrag; it is not cleared
        /// when the drag ends.
        /// </summary>
        BattleSkill dragginSkill;
        /// <summary>
        /// False until the first OnDrag of a gesture passes the threshold, so OnStartDragging fires
        /// once per gesture; OnEndDrag sets it back to false.
        /// </summary>
        public bool WantUse;

        /// <summary>
        /// The own-slots rect, cached in Start; it bounds the home area that cancels a drag.
        /// </summary>
        private RectTransform rect;

        /// <summary>
        /// Matches by battle id through IsEquals, which returns false for a skill that has no model
        /// yet.
        /// </summary>
        bool CardAlreadyOnTheField(StormBattleCardDto card)
        {
            return
                StormObjectLocator.EnumerateSceneSkills()
                    .Any(t => t.IsEquals(card.BattleId));
        }

        void AddCardToPlayerHands(StormBattleCardDto card)
        {
            if (CardAlreadyOnTheField(card))
            {
                return;
            }

            SpawnOwnSkill(card);
        }

        /// <summary>
        /// Runs for every pointer move during a drag, so each branch below can repeat many times
        /// per gesture.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {
            var touchObject = eventData.pointerPressRaycast.gameObject;

            if (touchObject != null)
            {
                // Searches upward from the pressed object, so a press on any child of a card finds
                // that card; a disabled component ignores the drag.
                dragginSkill = touchObject.GetComponentInParent<BattleSkill>();
                if (dragginSkill != null && dragginSkill.enabled)
                {
                    // A drag starts once the x or y component of its direction, either way,
                    // passes the threshold.
                    var dragDir = (eventData.position - eventData.pressPosition).normalized;
                    if (
                        (Mathf.Abs(dragDir.x) > StartDragTreshold || Mathf.Abs(dragDir.y) > StartDragTreshold) 
                       
                        )
                    {

                        if (WantUse == false)
                        {
                            dragginSkill.OnStartDragging(eventData);
                        }

                        var canBeUsed = dragginSkill.CanBeUsed();

                        // Over the slots, the card is marked as home. Outside them, a usable card
                        // leaves home, which shows its target highlights and pointer. An unusable
                        // card is reset instead, so it snaps back to its slot.
                        if (IsEventInHomeArea(eventData))
                        {
                            dragginSkill.OnEnterHomeArea();
                        }
                        else if (canBeUsed)
                        {
                            dragginSkill.OnLeaveHomeArea();
                        }
                        else
                        {

                            dragginSkill.ResetDragState();
                        }

                        // Set even for an unusable card, so OnStartDragging is not sent again
                        // while the same gesture continues.
                        WantUse = true;
                        if (canBeUsed)
                        {
                            dragginSkill.OnDragging(eventData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the enter camera and falls back to the press camera; a null camera is what
        /// RectTransformUtility expects for a screen-space overlay canvas.
        /// </summary>
        bool IsEventInHomeArea(PointerEventData eventData)
        {
            return RectTransformUtility.RectangleContainsScreenPoint(rect,
                eventData.position,
                eventData.enterEventCamera ?? eventData.pressEventCamera


                );
        }

        void Start()
        {
            rect = OwnSkillSlots.GetComponent<RectTransform>();
        }

        IEnumerable<BattleSkillBase> EnumerateUnitSkills(BattleEntityId unitId)
        {
			
            return StormObjectLocator.EnumerateSceneSkills()
                .Where(t => t.OwnerUnit == unitId);
        }

        /// <summary>
        /// Unit-wide event types are handled first, then card-specific ones. Each type is checked
        /// on its own, so only the branch whose type matches does any work.
        /// </summary>
        public IEnumerator OnCardEvent(BattleCardEvent ce)
        {

            if (ce.Type == BattleCardEvent.EventType.AllUnitCardsDisabled)
            {
                // ToList takes a snapshot before calling Disable on each matching skill.
                EnumerateUnitSkills(ce.Receiver)
                    .ToList()
                    .ForEach(t => t.Disable());
            }

            if (ce.Type == BattleCardEvent.EventType.AllUnitCardsEnabled)
            {
                EnumerateUnitSkills(ce.Receiver)
                    .ToList()
                    .ForEach(t => t.Enable());
            }

            if (ce.Type == BattleCardEvent.EventType.AllUnitCardsDisposed)
            {
                var unitSkills = 
                    StormObjectLocator.EnumerateSceneSkills()
                    .Where(t => t.OwnerUnit == ce.Receiver);

                // Each removal animation runs as its own coroutine and is not awaited, so all of
                // the unit's cards fade out together.
                foreach (var unitSkill in unitSkills)
                {
                    StartCoroutine(unitSkill.OnSkillRemoved());
                }
               
            }
            

            // Unit-wide events may arrive without a Card, so the card-specific branches run only
            // when one is present.
            if (ce.Card != null)
            {
                var myCard = Battle.IsMyBattleId(ce.Card.BattleId);
                var emitterUnit = StormObjectLocator.FindGameUnitOnScene(ce.Card.OwnerUnit);

                if (ce.Type == BattleCardEvent.EventType.CardFromDeckTaken)
                {
                    if (CardAlreadyOnTheField(ce.Card))
                    {
                        StormApiWrapper.LogEvent("CARD ON THE FIELD! " + ce.Card.ShortName);
                        // Ends the whole coroutine, so a duplicate draw spawns nothing.
                        yield break;
                    }
                    if (myCard)
                    {
                        SpawnOwnSkill(ce.Card);
                    }
                    else
                    {
                        SpawnEnemySkill(ce.Card);
                    }
                }
                if (ce.Type == BattleCardEvent.EventType.CardUsed)
                {
                    // The effect is parented to the emitting unit without keeping world position,
                    // so it sits at the unit's local origin, and it is removed after 2 seconds.
                    var heroThing = Instantiate(HeroThingPrefab);
                        heroThing.transform.SetParent(emitterUnit.transform, false);

                    heroThing.SetupFrom(ce.Card);
                    Destroy(heroThing.gameObject, 2f);
                    
                    // The used card's view is found by the event's emitter id, and its removal
                    // animation is awaited before the coroutine ends.
                    var usedCard = StormObjectLocator.FindSceneSkill(ce.Emitter);

                    if (usedCard != null)
                    {
                        yield return usedCard.OnSkillRemoved();
                    }
                }
                if (ce.Type == BattleCardEvent.EventType.CardRemoved)
                {
                    var removedCard = StormObjectLocator.FindSceneSkill(ce.Emitter);

                    if (removedCard != null)
                    {
                        yield return removedCard.OnSkillRemoved();
                    }
                }
            }
           
            yield return 0;
        }

        void SpawnOwnSkill(StormBattleCardDto dto)
        {
            BattleSkill.SpawnSmall(OwnSkillSlots, dto);
        }

        void SpawnEnemySkill(StormBattleCardDto dto)
        {
            BattleEnemySkill.SpawnSkill(EnemySkillSlots, dto);
        }

        /// <summary>
        /// Reconciles only the logged-in player's hand: existing views get the new model, and
        /// missing ones are spawned. Views whose cards have left the hand are not removed here.
        /// </summary>
        public IEnumerator OnAfterBattleSnapshot(BattleSnapshotDto info)
        {
            var me = info.FromUid(GameWorld.Instance.LoggedPlayerId).Me;
            var allCards = me.CardsInHands;

            foreach (var card in allCards)
            {

                var skill = StormObjectLocator.FindSceneSkill(card.BattleId);
                if (skill != null)
                {
                    skill.UpdateModelFrom(card);
                }
                else
                {
                    SpawnOwnSkill(card);
                }
            }

            yield break;
        }

        /// <summary>
        /// Fills both hands at battle start and skips any card already shown, so a replayed start
        /// adds nothing.
        /// </summary>
        public IEnumerator OnBattleStarted(BattleSnapshotDto battle)
        {
            var me = battle.FromUid(GameWorld.Instance.LoggedPlayerId).Me;
            var enemy = battle.FromUid(GameWorld.Instance.LoggedPlayerId).Enemy;
			
            foreach (var card in me.CardsInHands)
            {
                AddCardToPlayerHands(card);

            }

            foreach (var enemyCard in enemy.CardsInHands)
            {
                if (CardAlreadyOnTheField(enemyCard) == false)
                {
                    SpawnEnemySkill(enemyCard);
                }
            }
            yield break;
        }


        /// <summary>
        /// Clears WantUse first, so the next gesture starts a fresh drag. A release over the own
        /// slots cancels; elsewhere the card tries to resolve its use.
        /// </summary>
        public void OnEndDrag(PointerEventData eventData)
        {
            WantUse = false;
            if (dragginSkill == null)
                return;

            var inHomeArea = IsEventInHomeArea(eventData);
            if (inHomeArea)
            {
                dragginSkill.ResetDragState();
            }
            else
            {
                dragginSkill.OnDragFinished();
            }
        }
    }
}
