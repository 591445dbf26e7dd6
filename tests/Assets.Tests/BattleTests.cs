/*
 * Drives the battle scene end to end under xUnit: each test signs in, reaches a battle through the
 * server, builds by hand the scene objects and prefabs the battle scripts look up, sets their
 * serialized fields through reflection, then runs frames and checks both what the UI shows and
 * what messages the server received. BattleScene starts a tutorial battle and calls
 * BattleSceneObjects, which also stores the player's server session in a static field, so any test
 * that reads session must build the scene first. Extra UI a test needs is added afterwards with
 * Scene, With or Prefab, before the frames that would use it run. Results on the wire are read
 * from Game.Server.Received through LastMove, Count and Sent, usually against a count taken before
 * the action so earlier traffic is not mistaken for it.
 */
using System;
using System.Linq;
using System.Reflection;
using Assets.Data.Prefabs.Battle.Taunts;
using Assets.Scripts.GameEntities;
using Assets.Scripts.GameEntities.BattleEffects;
using Assets.Scripts.Scenes.Battle;
using Assets.Scripts.Scenes.Battle.Panels;
using Assets.Scripts.Scenes.Battle.SceneEffects;
using Assets.Scripts.Scenes.Battle.Skills;
using Assets.Scripts.Scenes.Battle.UnitsUi;
using Assets.Scripts.Scenes.Battle.VisualEffects;
using Assets.Scripts.Scenes.Battle.Windows;
using Assets.Scripts.Scenes.LoadingScreen;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shared.Windows.Skills;
using Assets.Scripts.Scenes.Tutorials;
using Assets.Scripts.Shared.Tooltips;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using Data.Prefabs.Battle.Taunts;
using global::Scenes.Battle;
using global::Scenes.Battle.Panels;
using global::Scenes.Battle.Skills;
using StormServer;
using StormTypes.BasicTypes;
using StormTypes.BasicTypes.Battle.Effects;
using StormTypes.BasicTypes.Battle.Events;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Inventory;
using StormTypes.Entities.Characters;
using StormTypes.Messages.Bidirectional.Battle;
using StormTypes.Messages.FromClient.Battle;
using StormTypes.Messages.FromServer.Basic;
using StormTypes.Messages.FromServer.Battle;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Assets.Tests.Game;
using Battle = Assets.Scripts.Scenes.Battle.Battle;
using Obj = UnityEngine.Object;

namespace Assets.Tests
{
    /// <summary>
    /// The tests keep no instance state; what they share is the static session, which
    /// BattleSceneObjects overwrites each time it runs.
    /// </summary>
    public class BattleTests
    {
        /// <summary>
        /// The signed-in player's connection on the stand-in server.
        /// </summary>
        private static ServerSession session;

        /// <summary>
        /// Returns the component already on the object when there is one, so repeated calls with
        /// one type share one instance: in the taunt test the three Add&lt;Animator&gt;(hud) calls
        /// all give the same Animator.
        /// </summary>
        private static T Add<T>(GameObject go) where T : Component
        {
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        /// <summary>
        /// The component with its serialized fields set as the scene or prefab holds them: name, value pairs.
        /// </summary>
        private static T With<T>(GameObject go, params object[] fields) where T : Component
        {
            return Set(Add<T>(go), fields);
        }

        /// <summary>
        /// Takes fields as alternating name and value, e.g. ("Pivot", obj, "HealthBar", bar) sets
        /// two fields; an odd count fails at fields[i + 1] with an index error, because the last
        /// name has no value.
        /// </summary>
        private static T Set<T>(T c, params object[] fields)
        {
            for (var i = 0; i < fields.Length; i += 2)
            {
                // The lookup uses the runtime type rather than T, so when AddInternal hands back a
                // plain Component, the fields of the concrete script, such as HangingEffect's
                // spriteRenderer, are still found.
                Game.Field(c.GetType(), (string)fields[i]).SetValue(c, fields[i + 1]);
            }
            // Returning the component lets With and the tests pass it straight into another field
            // list.
            return c;
        }

        /// <summary>
        /// A scene object holding the component, its fields set before Awake as Unity loads them.
        /// </summary>
        private static T Scene<T>(GameObject parent, string name, params object[] fields) where T : Component
        {
            var go = Child(parent, name);
            // Unity holds back Awake for a component added to an inactive object until the object
            // is activated, so deactivating first lets Awake see the fields written next, as it
            // would in a loaded scene.
            go.SetActive(false);
            var c = With<T>(go, fields);
            // Activation is the point where Awake runs on the new component.
            go.SetActive(true);
            return c;
        }

        /// <summary>
        /// A Text on a named child, the form most label fields take in these scenes.
        /// </summary>
        private static Text Text(GameObject parent, string name)
        {
            return Add<Text>(Child(parent, name));
        }

        /// <summary>
        /// Registers the prefab for one character and fills its GameUnit with pivots made from
        /// named children and an Animator on the prefab's root.
        /// </summary>
        private static void UnitPrefab(StormCharacter character)
        {
            var p = RegisterUnit(character).gameObject;
            With<GameUnit>(p, "Pivot", Child(p, "Pivot"), "Head", Child(p, "Head"), "BoomPivot", Child(p, "Boom"),
                "BubblePivot", Child(p, "Bubble"), "BuffsPivot", Child(p, "Buffs"), "animator", Add<Animator>(p));
            Add<BoxCollider2D>(p);
        }

        /// <summary>
        /// The battle scene for a tutorial battle the fight button has started, the scene before it
        /// handing on all the server sent.
        /// </summary>
        private static GameObject BattleScene()
        {
            var world = Game.SignIn();
            world.Tutorial.StartNextTutorialBattle();
            // Waits until the client is in battle and counts the player's first picked unit as its
            // own, so FieldState and its battle ids exist before BattleSceneObjects reads them.
            Assert.True(Game.Frames(() => world.Battle.IsInBattle && Battle.IsMyBattleId(world.Battle.ActiveBattle.FieldState.Player.PickedUnits[0].BattleId)));
            // The condition never holds and the result is ignored; the extra frames let the
            // previous scene finish before its world object is switched off.
            Game.Frames(() => false, 10);
            // FindGameObjectWithTag returns only active objects, so deactivating the old GameWorld
            // makes later lookups of that tag find the Battle object made at the end of
            // BattleSceneObjects.
            GameObject.FindGameObjectWithTag("GameWorld").SetActive(false);
            return BattleSceneObjects();
        }

        /// <summary>
        /// The battle scene as it holds its objects, with the prefabs it instantiates, for the active battle.
        /// </summary>
        private static GameObject BattleSceneObjects()
        {
            // Overwritten on every build, so a test always talks to the session of its own
            // sign-in.
            session = Game.Session();
            var field = GameWorld.Instance.Battle.ActiveBattle.FieldState;
            // One unit prefab per picked unit on both sides; the tutorial battle has three units,
            // as the first test asserts.
            field.Player.PickedUnits.Concat(field.Player2.PickedUnits).ToList().ForEach(u => UnitPrefab(u.Character));
            var ui = Prefab("UnitUiLayer");
            // The health bar sits on the same prefab root as UnitUiLayer, which then holds it in
            // its HealthBar field.
            var bar = With<HealthBar>(ui, "Pivot", Child(ui, "Bar"), "UnitName", Text(ui, "Name"), "DamageValue", Text(ui, "Damage"),
                "ShieldValue", Text(ui, "Shield"), "HealthValue", Text(ui, "Hp"), "HealthSlider", Add<Slider>(Child(ui, "Slider")), "ShieldRoot", Child(ui, "ShieldRoot"));
            // The effect sprite list starts empty; TheServersEventsShow loads this prefab again
            // and gives it one sprite named Poison.
            With<UnitUiLayer>(ui, "Pivot", Child(ui, "Pivot"), "HealthBar", bar, "effectSprites", With<BattleEffectSprites>(ui, "effectSprites", new Sprite[0]),
                "EffectsOnRoot", Child(ui, "Effects"));
            var highlights = Prefab("UnitHighlights");
            With<UnitHighlightsLayer>(highlights, "Pivot", Child(highlights, "Pivot"), "Moveable", Child(highlights, "Moveable"),
                "UnitSelectionSprite", Add<SpriteRenderer>(Child(highlights, "Selection")), "SelectionShadow", Add<SpriteRenderer>(Child(highlights, "Shadow")),
                "AttackPivot", Child(highlights, "Attack"));
            Add<Animator>(Prefab("EffectBoomForTakeAHit")).gameObject.AddComponent<BoomEffect>();
            var card = Prefab("BattleSkill");
            Add<Animator>(card);
            // TappingACardOrAUnitShowsItsInformation later adds a SkillInfoWindow to this prefab
            // through Resources.Load of the same prefab path.
            With<BattleSkill>(card, "Pivot", Child(card, "Pivot"), "SkillName", Text(card, "Name"), "SkillDescription", Text(card, "Description"),
                "SkillImage", Add<Image>(Child(card, "Image")), "ApText", Text(card, "Ap"));

            // The camera, both canvases and the root for unit UI layers are objects the battle
            // scripts find by tag.
            new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            new GameObject("MainCanvas") { tag = "MainCanvas" }.AddComponent<RectTransform>();
            new GameObject("OverlayCanvas") { tag = "OverlayCanvas" }.AddComponent<RectTransform>();
            new GameObject("UnitUiLayer") { tag = "UnitUiLayer" };
            // Each respawn gets a child per SlotType name, each with a Place child, so every slot
            // has a position; the enemy side sits at EnemyAt and the player's at the origin.
            foreach (var side in new[] { "Player1Respawn", "Player2Respawn" })
            {
                var respawn = new GameObject(side) { tag = side };
                respawn.transform.position = side == "Player2Respawn" ? EnemyAt : Vector3.zero;
                Array.ForEach(Enum.GetNames(typeof(SlotType)), slot => Child(Child(respawn, slot), "Place"));
            }
            // The player's back row stands behind the front row.
            GameObject.FindGameObjectWithTag("Player1Respawn").transform.Find("BackRow").localPosition = new Vector3(-2, 0);
            var hud = new GameObject("Hud");
            // UseEnemyId is true here, and the first test expects this label to read Player2's
            // PlayerName.
            Scene<SetupBattlePlayerNames>(hud, "EnemyName", "UseEnemyId", true);
            With<ActionPointUpdater>(hud, "ApText", Text(hud, "Ap"));
            var feathers = Child(hud, "Feathers");
            // The feathers appear as children of FeatherRoot: the first test counts ten of them,
            // one per action point of 10/10, and the drag test counts those with InUse set.
            With<FeatherLogic>(hud, "FeatherRoot", feathers, "FeatherPrefab", Add<Animator>(EngineLoop.NewPrefab("Feather")).gameObject);
            var hand = Child(hud, "Hand");
            // Own cards go under Hand, the enemy's under EnemyHand; the drag test gets this
            // BattleSkillsLogic from the hud that this method returns.
            With<BattleSkillsLogic>(hud, "OwnSkillSlots", hand, "EnemySkillSlots", Child(hud, "EnemyHand"));
            // A hand 800 wide centred at x 400 spans x 0 to 800 when its pivot is centred: the
            // drag test's press at (600, 108) then lies inside it and its release at (1284, 108)
            // outside.
            Add<RectTransform>(hand).sizeDelta = new Vector2(800, 200);
            hand.transform.position = new Vector3(400, 100);

            // The new battle root takes the GameWorld tag that BattleScene freed; tests read its
            // TouchControl to see when input is disabled at the battle's end.
            var battle = new GameObject("Battle") { tag = "GameWorld" };
            With<UiPointerDrawer>(battle, "referenceObject", EngineLoop.NewPrefab("Arrow"));
            Add<TouchControl>(battle);
            // Battle is added after every object it may look up by tag or name already exists.
            Add<Battle>(battle);
            // The hud is returned because the tests hang their extra panels and buttons on it.
            return hud;
        }

        /// <summary>
        /// Where the enemy stands, seen at screen point (1284, 108) by the scene's camera.
        /// </summary>
        private static readonly Vector3 EnemyAt = new Vector3(3, -4);

        private static BattleMove LastMove()
        {
            // Null until a BattleMove has been received, which is why the waits check LastMove()
            // != null before reading its fields.
            return Game.Server.Received.OfType<BattleMove>().LastOrDefault();
        }

        private static int Count<T>()
        {
            // Counts across the whole received log, so tests take a count first and compare
            // against it.
            return Game.Server.Received.OfType<T>().Count();
        }

        [Fact]
        public void BattleStartShowsBothSidesAndAnswersEachChain()
        {
            var hud = BattleScene();
            var button = Scene<Button>(hud, "EndTurn");
            var turn = Add<Animator>(button.gameObject);
            // The click is wired as a persistent listener to EndTurnButton.Click, whose
            // EndTurnAnimator is the Animator the test reads triggers from.
            button.onClick.AddPersistentListener(With<EndTurnButton>(button.gameObject, "EndTurnAnimator", turn).Click);
            // Baseline of ReadyToProceed messages already sent during sign-in and the battle
            // start.
            var ready = Count<ReadyToProceed>();
            var field = session.Battle.Field;

            // The client answers the starting state with another ReadyToProceed and deals its
            // cards into the hand.
            Assert.True(Game.Frames(() => Count<ReadyToProceed>() > ready && StormObjectLocator.EnumerateSceneSkills().Any()));
            // Three units, two of them the player's and one the enemy's, each with its own UI
            // layer.
            Assert.Equal(3, StormObjectLocator.EnumerateSceneUnits().Count);
            Assert.Equal(3, Obj.FindObjectsOfType<UnitUiLayer>().Length);
            Assert.Equal(field.Player.CardsInHands.Count, StormObjectLocator.EnumerateSceneSkills().Count);
            Assert.Equal(field.Player2.PlayerName, hud.transform.Find("EnemyName").GetComponent<Text>().text);
            Assert.True(Game.Frames(() => hud.transform.Find("Ap").GetComponent<Text>().text == "10/10"));
            Assert.Equal(10, hud.transform.Find("Feathers").childCount);
            // ToYour on the end-turn Animator marks the start of the player's turn.
            Assert.True(Game.Frames(() => turn.IsTriggerSet("ToYour")));

            // The bot passes at once: the next turn is the player's again.
            Tap(button);
            // Set by the tap itself, before any frame runs.
            Assert.True(turn.IsTriggerSet("ToEnemy"));
            // After the bot's pass the client sets ToYour again, and ToEnemy is no longer set.
            Assert.True(Game.Frames(() => turn.IsTriggerSet("ToYour") && !turn.IsTriggerSet("ToEnemy")));

            // The whole field state is sent back as an event chain with no events.
            session.Send(new BattleEventChain { FieldState = field });
            // The threshold is one above the earlier check, so only an answer to the chain just
            // sent can pass it.
            Assert.True(Game.Frames(() => Count<ReadyToProceed>() > ready + 1));
        }

        [Fact]
        public void DraggingCardsOutOfTheHandUsesThemOnTheirTarget()
        {
            var logic = BattleScene().GetComponent<BattleSkillsLogic>();
            // At least two cards are needed because the loop drags the first two.
            Assert.True(Game.Frames(() => Battle.NoMovesAwaitingResponse && StormObjectLocator.EnumerateSceneSkills().Count > 1));
            EngineLoop.RunFrame();
            var cards = StormObjectLocator.EnumerateSceneSkills();
            var enemy = StormObjectLocator.EnumerateSceneUnits().Single(u => u.IsEnemyUnit);
            // With Owner as its target, the second card's move must go out with an empty receiver
            // even though it is dragged onto the enemy, as checked after the loop.
            cards[1].DomainModel.Target = CardTarget.Owner;

            // Reverse drags cards[1] first and cards[0] last, so LastMove afterwards is cards[0]'s
            // move, aimed at the enemy.
            foreach (var card in cards.Take(2).Reverse())
            {
                // Straight to the right, from the hand to the enemy.
                var drag = new PointerEventData(null) { pressPosition = new Vector2(600, 108), position = new Vector2(1284, 108), pointerPressRaycast = new RaycastResult { gameObject = card.Pivot } };
                Input.mousePosition = drag.position;
                // The press lands on the card's Pivot inside the hand, and the pointer ends over
                // the enemy at EnemyAt's screen point.
                logic.OnDrag(drag);
                // The feathers the card costs are marked while it is dragged.
                Assert.Equal(card.Cost, logic.transform.Find("Feathers").GetComponentsInChildren<Animator>().Count(f => f.GetBool("InUse")));
                logic.OnEndDrag(drag);
                // Each card's move is awaited before the next card is dragged, so the two moves
                // arrive in order.
                Assert.True(Game.Until(() => LastMove() != null && LastMove().Emitter == card.BattleId));
            }

            Assert.True(LastMove().Receiver == enemy.BattleId);
            // Single also requires that cards[1] was sent exactly once.
            Assert.True(Game.Server.Received.OfType<BattleMove>().Single(m => m.Emitter == cards[1].BattleId).Receiver.IsEmpty());
            // The field states that answer the moves, played up to the battle's end, leave the used card out of the hand.
            Assert.True(Game.Frames(() => GameObject.FindGameObjectWithTag("GameWorld").GetComponent<TouchControl>().Disabled));
            Assert.DoesNotContain(StormObjectLocator.EnumerateSceneSkills(), s => s.BattleId == cards[1].BattleId);
        }

        [Fact]
        public void AnEnemyCardUsedAtItsHeroShowsThereBeforeItGoes()
        {
            BattleScene();
            // The enemy skill prefab has to exist before the enemy card event arrives.
            var prefab = Prefab("EnemySkill");
            With<BattleEnemySkill>(prefab, "Pivot", Child(prefab, "Pivot"), "animator", Add<Animator>(prefab));
            var field = session.Battle.Field;
            var foe = field.Player2.PickedUnits[0].BattleId;
            var anchor = field.Player.PickedUnits[0].CardsInHands[0].Anchor;
            // The card reuses the anchor of one of the player's cards; its id is built from
            // Player2's id, that anchor and the suffix "1", and its owner is the first enemy unit.
            var card = new StormBattleCardDto { Anchor = anchor, Cost = 1, OwnerUnit = foe, BattleId = BattleEntityId.SetupFrom(field.Player2.PlayerId, GameEntityId.FromString(anchor.ToString()), "1") };
            // A single CardFromDeckTaken event puts the card into the enemy's hand, shown as a
            // BattleEnemySkill.
            session.Send(new BattleEventChain { Events = { new BattleEvent { CardEvent = new BattleCardEvent { Type = BattleCardEvent.EventType.CardFromDeckTaken, Card = card } } } });
            Assert.True(Game.Frames(() => Obj.FindObjectOfType<BattleEnemySkill>() != null));

            // The use is reported at the enemy unit's HeadPosition.
            Obj.FindObjectOfType<BattleEnemySkill>().OnSkillWasUsed(StormObjectLocator.FindGameUnitOnScene(foe).HeadPosition);
            // The card shows over the hero, watched, on the main canvas.
            Assert.Contains(GameObject.FindGameObjectWithTag("MainCanvas").GetComponentsInChildren<BattleSkill>(),
                s => s.BattleId == card.BattleId && s.animator.GetBool(BattleSkill.BattleSkillAnimations.IsWatching));
        }

        [Fact]
        public void DraggingAUnitOntoAnEnemyAttacksIt()
        {
            BattleScene();
            Assert.True(Game.Frames(() => Battle.NoMovesAwaitingResponse));
            var units = StormObjectLocator.EnumerateSceneUnits();
            // The drag below starts on this front unit at (960, 540) and ends over the enemy at
            // (1284, 108).
            var mine = units.Single(u => u.IsFriendlyUnit && u.BattleModel.SlotType == SlotType.FrontRow);
            var enemy = units.Single(u => u.IsEnemyUnit);

            Input.mousePosition = new Vector3(960, 540);
            // The button goes down over the unit, and a frame passes so the press is seen before
            // the pointer moves.
            Input.SetMouseButton(0, true);
            EngineLoop.RunFrame();
            Input.mousePosition = new Vector3(1284, 108);
            // This frame, with the pointer over the enemy, marks the enemy as the target.
            EngineLoop.RunFrame();
            // The target is tinted orange, in Color's 0..1 channels.
            Assert.Equal(new Color(1f, 142f / 255f, 0f), enemy.Pivot.GetComponentInChildren<UnitHighlightsLayer>().UnitSelectionSprite.color);
            Input.SetMouseButton(0, false);
            // Releasing over the enemy sends the attack as a BattleMove from the front unit.
            EngineLoop.RunFrame();

            Assert.True(Game.Until(() => LastMove() != null && LastMove().Emitter == mine.BattleId));
            Assert.True(LastMove().Receiver == enemy.BattleId);
        }

        /// <summary>
        /// The tutorial's hints and the end-turn button they watch, as the tutorial scenes hold them.
        /// </summary>
        private static T Tooltips<T>(GameObject hud) where T : BaseBattleTooltips
        {
            // Needs a hud that BattleSceneObjects has built: Find("Hand") would otherwise return
            // null and reading gameObject would throw.
            var button = Scene<Button>(hud, "EndTurn");
            button.onClick.AddPersistentListener(With<EndTurnButton>(button.gameObject, "EndTurnAnimator", Add<Animator>(button.gameObject)).Click);
            var skills = hud.transform.Find("Hand").gameObject;
            var vendor = Child(hud, "Vendor");
            var hand = Child(hud, "Hand");
            var bubble = EngineLoop.NewPrefab("Bubble");
            // Set before Awake: SkillLogic is the hud holding BattleSkillsLogic, SkillZone the
            // hand, and EndTurnPivot the button whose taps the tutorial checks.
            return Scene<T>(hud, "Tooltips", "EndTurnPivot", button.gameObject, "EndTurnCheckPoint", Child(button.gameObject, "CheckPoint"), "SkillLogic", hud, "SkillZone", skills,
                "BubbleTextPrefab", With<TextValueHelper>(bubble, "text", Text(bubble, "Text")).gameObject,
                "Vendor", With<VendorTooltips>(vendor, "Pivot", Child(vendor, "Pivot"), "VendorText", Text(vendor, "Text"), "animator", Add<Animator>(vendor)),
                "Tooltips", With<HandTooltip>(hand, "Pivot", Child(hand, "Pivot"), "Animator", Add<Animator>(hand), "DragToolTip", new DragTooltipData(), "ClickToolTipData", new ClickToolTipData()));
        }

        [Fact]
        public void TheBearTutorialHasTheFrontUnitAttackFirst()
        {
            var map = WorldMapTests.Map();
            // Length of the received log before the fight, the baseline for every Sent call below.
            var sent = Game.Server.Received.Length;
            BearBattleTooltips tutorial = null;
            LoadingScreen();
            // The factory runs when the client loads the TutorialBear scene, because the battle
            // exists only once the fight has started.
            EngineLoop.RegisterScene("TutorialBear", () => tutorial = Tooltips<BearBattleTooltips>(BattleSceneObjects()));
            map.SearchAndFight();
            // A longer limit of 600, as the route passes through the world map, the loading screen
            // and the intro.
            Assert.True(Game.Frames(() => tutorial != null && StormObjectLocator.EnumerateSceneUnits().Count == 3, 600));
            var units = StormObjectLocator.EnumerateSceneUnits();
            var front = units.Single(u => u.IsFriendlyUnit && u.BattleModel.SlotType == SlotType.FrontRow);
            var back = units.Single(u => u.IsFriendlyUnit && u.BattleModel.SlotType == SlotType.BackRow);
            var bear = units.Single(u => u.IsEnemyUnit);

            // The intro's last words are the front unit's; then the scene is ready and the first turn comes.
            var asYouSay = TooltipTranslations.GetText(TooltipTranslations.BubbleStates.AsYouSay);
            // The null check covers a bubble that has no Text yet.
            Assert.True(Game.Frames(() => front.BubblePivot.GetComponentInChildren<Text>()?.text == asYouSay, 600));
            Assert.True(Game.Frames(() => Battle.IsMyTurn && Sent<ReadyToProceed>(sent).Any()));
            var hand = tutorial.Tooltips.DragToolTip;
            Assert.True(Game.Frames(() => hand.IsActive && hand.DragFrom.ObjectToAffect == front.gameObject && hand.DragTo.ObjectToAffect == bear.gameObject));

            // Ending the turn now is refused with the vendor's YouCanStillAttack line.
            Tap(tutorial.EndTurnPivot.GetComponent<Button>());
            Assert.Equal(TooltipTranslations.GetText(TooltipTranslations.BubbleStates.YouCanStillAttack), tutorial.Vendor.VendorText.text);

            // The front unit, where the scene's camera centres, attacks the bear: the hint moves on to the back unit.
            Input.mousePosition = new Vector3(960, 540);
            Input.SetMouseButton(0, true);
            EngineLoop.RunFrame();
            Input.mousePosition = new Vector3(1284, 108);
            EngineLoop.RunFrame();
            Input.SetMouseButton(0, false);
            Assert.True(Game.Frames(() => hand.DragFrom.ObjectToAffect == back.gameObject && hand.DragTo.ObjectToAffect == bear.gameObject));
            Assert.Contains(Sent<BattleMove>(sent), m => m.Emitter == front.BattleId && m.Receiver == bear.BattleId);
            // No move since the fight began may end the turn: the refused tap sent none.
            Assert.DoesNotContain(Sent<BattleMove>(sent), m => m.EndTurn);
        }

        [Fact]
        public void TheTutorialRefusesToEndTheTurnWhileAMoveRemains()
        {
            var tutorial = Tooltips<RobberBattleTooltips>(BattleScene());
            var button = tutorial.EndTurnPivot.GetComponent<Button>();
            Assert.True(Game.Frames(() => Battle.NoMovesAwaitingResponse));
            // Baseline for the last check, which must find exactly one new move.
            var ends = Count<BattleMove>();

            Tap(button);
            // Refused, because the player's units can still act.
            Assert.Equal(TooltipTranslations.GetText(TooltipTranslations.BubbleStates.YouCanStillAttack), tutorial.Vendor.VendorText.text);

            var me = session.Battle.Field.Player;
            // With every unit's turns and every card's use taken away on the server's state and
            // the state resent, no move remains, so the tutorial lets the turn end.
            me.PickedUnits.ForEach(u => u.TurnsLeft = 0);
            me.CardsInHands.ForEach(c => c.Useable = false);
            session.Send(session.Battle.Field);
            // Waits until the client holds the new state before tapping again.
            Assert.True(Game.Frames(() => Battle.ActiveBattlePlayer.PickedUnits[0].TurnsLeft == 0));
            Tap(button);
            Assert.True(Game.Until(() => Count<BattleMove>() > ends));
            Assert.True(LastMove().EndTurn);
            // Exactly one new move: the refused tap sent nothing.
            Assert.Equal(ends + 1, Count<BattleMove>());
        }

        [Fact]
        public void SurrenderFromTheSettingsWindowReachesTheServer()
        {
            var hud = BattleScene();
            Assert.True(Game.Frames(() => Battle.IsInBattle));
            var window = Scene<GameSettingsWindow>(hud, "Settings");
            // The Surrender component is given the settings window as its window field.
            var surrender = Scene<Surrender>(window.gameObject, "Surrender", "window", window);
            EngineLoop.RunFrame();
            Assert.True(surrender.gameObject.activeSelf);

            surrender.OnSurrenderClick();
            Assert.True(Game.Until(() => LastMove() != null && LastMove().Surrender));
            EngineLoop.RunFrame();
            // Unity's == is true for a destroyed object, so this checks the window was destroyed
            // once the surrender had gone out.
            Assert.True(window == null);
        }

        [Fact]
        public void ATauntGoesToTheServerAndTheOpponentsShows()
        {
            var hud = BattleScene();
            var mine = Scene<DisplayBattleTaunts>(hud, "MyTaunt", "animator", Add<Animator>(hud), "TauntText", Text(hud, "MyTauntText"));
            var theirs = Scene<DisplayBattleTaunts>(hud, "EnemyTaunt", "animator", Add<Animator>(hud), "TauntText", Text(hud, "EnemyTauntText"), "IsEnemyTaunt", true);
            // All three scripts share one Animator on the hud, since Add returns the existing one.
            var panel = Scene<TauntSelectionPanel>(hud, "Taunts", "animator", Add<Animator>(hud), "playerTaunts", mine);
            Assert.True(Game.Frames(() => Battle.IsInBattle));

            panel.TauntHello();
            // The player's own taunt shows at once, before any frame runs.
            Assert.Equal(BattleTaunt.Greetings.ToLocalizedString(), mine.TauntText.text);
            Assert.True(Game.Until(() => Game.Server.Received.OfType<BattleActivity>().LastOrDefault()?.Taunt == BattleTaunt.Greetings));

            // The server sends the opponent's taunt to this client.
            session.Send(BattleActivity.FromTaunt(BattleTaunt.Threat));
            Assert.True(Game.Frames(() => theirs.TauntText.text == BattleTaunt.Threat.ToLocalizedString()));
        }

        [Fact]
        public void TappingACardOrAUnitShowsItsInformation()
        {
            var hud = BattleScene();
            var slot = EngineLoop.NewPrefab("EffectSlot");
            // The prefabs nest: slot into panel, panel into info window, info window into the
            // BattleSkill prefab.
            With<EffectSlot>(slot, "EffectIcon", Add<Image>(slot), "EffectDescription", Text(slot, "Description"), "sprites", With<BattleEffectSprites>(slot, "effectSprites", new Sprite[0]));
            var panel = EngineLoop.NewPrefab("EffectsPanel");
            With<EffectsPanel>(panel, "EffectSlotPrefab", slot, "EffectSlotRoot", Child(panel, "Slots"), "NoEffectsMarker", Child(panel, "None"));
            var info = EngineLoop.NewPrefab("SkillInfoWindow");
            With<SkillInfoWindow>(info, "ApCost", Text(info, "Ap"), "InfoButton", Child(info, "Info"), "Skillcon", Add<Image>(info), "SkillName", Text(info, "Name"),
                "SkillDescription", Text(info, "Description"), "EffectsPanel", panel.GetComponent<EffectsPanel>());
            // Setting the field on the loaded BattleSkill prefab gives the info window to every
            // card instantiated after this.
            With<BattleSkill>(Resources.Load<GameObject>(PrefabList.PathOf("BattleSkill")), "SkillInfoWindow", info);
            Scene<DisplayBattleEffectsPanel>(hud, "Effects", "EffectsPanel", panel);
            var enemy = session.Battle.Field.Player2.PickedUnits[0];
            // Poison goes on the server's copy of the enemy, and the whole field is sent.
            enemy.EffectsOn.Add(new BattleEffectDto { BattleId = enemy.BattleId, EffectType = BattleEffectType.Poison });
            session.Send(session.Battle.Field);
            Assert.True(Game.Frames(() => StormObjectLocator.EnumerateSceneUnits().Any(u => u.IsEnemyUnit && u.BattleModel.EffectsOn.Any())));
            var card = StormObjectLocator.EnumerateSceneSkills().First();

            ((IPointerClickHandler)card.GetComponent<ObservablePointerClickTrigger>()).OnPointerClick(Tap());
            // The trigger's subject emits only if the card has subscribed to
            // OnPointerClickAsObservable, so the window showing the skill's name shows the card
            // listens for clicks.
            Assert.Equal(card.DomainModel.ShortName, Obj.FindObjectOfType<SkillInfoWindow>().transform.Find("Name").GetComponent<Text>().text);

            StormObjectLocator.EnumerateSceneUnits().Single(u => u.IsEnemyUnit).SendMessage("OnMouseUpAsButton");
            // The panel that lists effects is the one whose None marker is off; Single requires
            // exactly one such panel.
            var shown = Obj.FindObjectsOfType<EffectsPanel>().Single(p => p.transform.Find("None").gameObject.activeSelf == false);
            Assert.Contains(enemy.EffectsOn[0].Name, shown.GetComponentInChildren<EffectSlot>().GetComponentInChildren<Text>().text);
        }

        private static Component AddInternal(GameObject go, string type)
        {
            // Looks the type up by its full name in the assembly that holds Battle, so a component
            // the tests name only as a string can be added.
            return go.AddComponent(typeof(Battle).Assembly.GetType(type));
        }

        [Fact]
        public void TheServersEventsShow()
        {
            var hud = BattleScene();
            var damage = Prefab("DamageText");
            With<HealthChangedText>(damage, "HealthText", Text(damage, "Text"), "Animator", Add<Animator>(damage));
            Prefab("Poison");
            var icon = Prefab("HangingEffect");
            // HangingEffect is added by name, and its spriteRenderer is set on the concrete type
            // through Set.
            Set(AddInternal(icon, "Assets.Scripts.Scenes.Battle.UnitsUi.HangingEffect"), "spriteRenderer", Add<SpriteRenderer>(icon));
            // One sprite named Poison replaces the UnitUiLayer prefab's empty list.
            With<BattleEffectSprites>(Resources.Load<GameObject>(PrefabList.PathOf("UnitUiLayer")), "effectSprites", new[] { new Sprite { name = "Poison" } });
            var enemyState = Scene<EnemyConnectionState>(hud, "EnemyState", "OnlineState", new Sprite(), "OfflineState", new Sprite());
            var hurry = Scene<BattleHurryUpNotificator>(hud, "HurryUp", "HurryUpAnimator", Add<Animator>(hud), "TimeLeft", Text(hud, "TimeLeft"), "HurryUpText", Text(hud, "HurryText"));
            var yourTurn = Child(hud, "YourTurn");
            Set(AddInternal(yourTurn, "Assets.Scripts.Scenes.Battle.ShowYourTurnText"), "Pivot", Child(yourTurn, "Pivot"));
            Assert.True(Game.Frames(() => Obj.FindObjectsOfType<UnitUiLayer>().Length == 3));
            var field = session.Battle.Field;
            var me = field.Player.PickedUnits[0].BattleId;
            var foe = field.Player2.PickedUnits[0].BattleId;
            // The same poison id, built from Player2's id, "Poison" and the suffix "1", is used
            // both to add the effect and to remove it.
            var poison = BattleEntityId.SetupFrom(field.Player2.PlayerId, GameEntityId.FromString("Poison"), "1");

            // The foe's health falls from 100 to 40 (NewValue 40 after a Delta of -60), the action
            // points become 7 of 10, shown as "7/10", and poison appears on the foe.
            session.Send(new BattleEventChain { Events = {
                new BattleEvent { ValueEvent = new BattleValueChangeEvent { Type = ValueChangeType.UnitHealthChanged, Receiver = foe, NewValue = 40, Delta = -60 } },
                new BattleEvent { ValueEvent = new BattleValueChangeEvent { Type = ValueChangeType.ActionPointsChanged, Emitter = me, NewValue = 7, MaxValue = 10 } },
                new BattleEvent { EffectEvent = BattleEffectEvent.EffectApear(BattleEffectType.Poison, 1, poison, foe) } } });
            // The opponent's offline status comes as a message of its own, outside the chain.
            session.Send(StormPlayerStatusChanged.FromOffline(field.Player2.PlayerId));
            // Looked up afresh on each call, matching the layer by the foe's battle id.
            var layer = new Func<UnitUiLayer>(() => Obj.FindObjectsOfType<UnitUiLayer>().Single(l => l.BattleIdMatches(foe)));
            var hasIcon = new Func<bool>(() => layer().transform.Find("Effects/Poison") != null);
            Assert.True(Game.Frames(() => hasIcon() && hud.transform.Find("Ap").GetComponent<Text>().text == "7/10" && enemyState.GetComponent<Image>().sprite == enemyState.OfflineState));
            // The bar is lowered a few points a frame down to the new health.
            Assert.True(Game.Frames(() => layer().GetComponent<HealthBar>().HealthValue.text == "40"));
            Assert.Equal("30", hurry.TimeLeft.text);
            Assert.True(yourTurn.transform.Find("Pivot").gameObject.activeSelf);

            // Removal uses the id the effect appeared with.
            session.Send(new BattleEventChain { Events = { new BattleEvent { EffectEvent = BattleEffectEvent.EffectDisapear(BattleEffectType.Poison, 1, poison, foe) } } });
            Assert.True(Game.Frames(() => !hasIcon()));
        }

        [Fact]
        public void APermanentEffectStaysOnTheUnitUntilItsRemoveEvent()
        {
            BattleScene();
            Prefab("MaskedEffect");
            Prefab("ClosedFromArrows");
            var enemy = session.Battle.Field.Player2;
            var masked = BattleEntityId.SetupFrom(enemy.PlayerId, GameEntityId.FromString("MaskedEffect"), "1");
            // Two distinct ids, suffixes "1" and "2", so each effect can be removed on its own.
            var closed = BattleEntityId.SetupFrom(enemy.PlayerId, GameEntityId.FromString("ClosedFromArrows"), "2");
            // The battle the server sent holds the enemy masked already.
            GameWorld.Instance.Battle.ActiveBattle.FieldState.Player2.PickedUnits[0].EffectsOn.Add(new BattleEffectDto { BattleId = masked, EffectType = BattleEffectType.Masked });
            // Waits until the unit UI layers exist.
            Assert.True(Game.Frames(() => Obj.FindObjectsOfType<UnitUiLayer>().Length == 3));
            var foe = enemy.PickedUnits[0].BattleId;
            var buffs = StormObjectLocator.FindGameUnitOnScene(foe).BuffsPivot;
            // At the start only the masked effect hangs under the foe's buffs.
            Assert.Single(buffs.GetComponentsInChildren<BattleEntity>());

            session.Send(new BattleEventChain { Events = { new BattleEvent { EffectEvent = BattleEffectEvent.EffectApear(BattleEffectType.ClosedFromArrows, 1, closed, foe) } } });
            Assert.True(Game.Frames(() => buffs.GetComponentsInChildren<BattleEntity>().Length == 2));

            // Both removals come in one chain, and the count only drops to zero once the masked
            // effect's own remove event has come.
            session.Send(new BattleEventChain { Events = {
                new BattleEvent { EffectEvent = BattleEffectEvent.EffectDisapear(BattleEffectType.ClosedFromArrows, 1, closed, foe) },
                new BattleEvent { EffectEvent = BattleEffectEvent.EffectDisapear(BattleEffectType.Masked, 1, masked, foe) } } });
            Assert.True(Game.Frames(() => buffs.GetComponentsInChildren<BattleEntity>().Length == 0));
        }

        [Fact]
        public void TheBattlesEndOpensItsWindowAndATapLeavesTheScene()
        {
            var hud = BattleScene();
            var loose = Prefab("LooseWindow");
            With<BattleLooseWindow>(loose, "Rank", Text(loose, "Rank"));
            Prefab("FullScreenShadow");
            Scene<ApiWindowManager>(hud, "Windows");
            // Cleared so the final wait can pass only on a load requested in this test.
            AsyncLevelLoader.SceneToLoad = null;
            Assert.True(Game.Frames(() => Battle.NoMovesAwaitingResponse));

            GameWorld.Instance.Battle.NotifySurrender();
            Assert.True(Game.Frames(() => Obj.FindObjectOfType<BattleLooseWindow>() != null && GameObject.FindGameObjectWithTag("GameWorld").GetComponent<TouchControl>().Disabled));
            // Twenty frames with no tap: the scene must not load on its own.
            Game.Frames(() => false, 20);
            Assert.Null(AsyncLevelLoader.SceneToLoad);

            // A tap on the window is what starts the load of the world map.
            Obj.FindObjectOfType<BattleLooseWindow>().OnPointerClick(Tap());
            Assert.True(Game.Frames(() => AsyncLevelLoader.SceneToLoad == "WorldMap"));
        }
    }
}
