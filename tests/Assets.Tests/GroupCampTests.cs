using System;
using System.Linq;
using System.Reflection;
using Assets.Scripts.DressBuilders;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Battle.Panels;
using Assets.Scripts.Scenes.GroupCamp;
using Assets.Scripts.Scenes.GroupCamp.InfoList;
using Assets.Scripts.Scenes.GroupCamp.Inventory;
using Assets.Scripts.Scenes.GroupCamp.Inventory.Craft;
using Assets.Scripts.Scenes.GroupCamp.SkillCollectionPanel;
using Assets.Scripts.Scenes.GroupCamp.TrainingPanel;
using Assets.Scripts.Scenes.LoadingScreen;
using Assets.Scripts.Scenes.Shared;
using Assets.Scripts.Scenes.Shared.Messages;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shared.Windows.GroupCamp;
using Assets.Scripts.Scenes.Shared.Windows.Shared;
using Assets.Scripts.Scenes.Shared.Windows.Skills;
using Assets.Scripts.Scenes.Shared.Windows.WorldMap;
using Assets.Scripts.Scenes.WorldMap;
using Assets.Scripts.Scenes.WorldMap.Points;
using Assets.Scripts.Shared;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormServer;
using StormTypes.BasicTypes.Inventory;
using StormTypes.BasicTypes.Map;
using StormTypes.BasicTypes.Resources;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;
using StormTypes.Entities.Units;
using StormTypes.Messages;
using StormTypes.Messages.FromClient.Player.Units.Inventory;
using StormTypes.Messages.FromClient.SkillCollection;
using StormTypes.Messages.FromClient.Training;
using StormTypes.Messages.FromServer.World;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Assets.Tests.Game;

namespace Assets.Tests
{
    public class GroupCampTests
    {
        /// <summary>
        /// Count of server messages received when setup ended. Sent and NothingSent look only past
        /// it, so messages from sign-in and setup never satisfy or fail a check.
        /// </summary>
        private static int mark;

        /// <summary>
        /// The player signed in, the initial state pumped (the name request ends it), the canvases
        /// the windows look up, and the prefabs of the player's units and their items.
        /// </summary>
        private static GameWorld Camp()
        {
            var world = SignedIn();
            EngineLoop.ThrowExceptions = true;
            new GameObject("MainCanvas") { tag = "MainCanvas" }.AddComponent<RectTransform>();
            new GameObject("OverlayCanvas") { tag = "OverlayCanvas" }.AddComponent<RectTransform>();
            new GameObject("EventSystem").AddComponent<EventSystem>();
            Prefab(PrefabName.FullScreenShadow);
            Fill(Prefab<ConfirmationWindow>(PrefabName.ConfirmWindow));
            Fill(Prefab<NonBattleSkill>(PrefabName.NonBattleSkill));
            foreach (var unit in world.Player.PlayerInfo.AvailableUnits)
            {
                Fill(RegisterUnit(unit.Character));
                unit.PickedItemsIds.ForEach(RegisterItem);
            }
            // No unit holds this item at the start. It is what the upgraded footwear becomes, and
            // the craft test finds it in the boots slot.
            RegisterItem(StormItem.AzgarBerserkerG1FurBoots);
            // This must come last in setup. Anything sent before this point would count as sent by
            // the test.
            mark = Game.Server.Received.Length;
            return world;
        }

        private static T Sent<T>() where T : ProtocolMessageBase
        {
            Assert.True(Game.Until(() => Game.Server.Received.Skip(mark).OfType<T>().Any()));
            // If the test sent the type more than once, the newest message is returned.
            return Game.Server.Received.Skip(mark).OfType<T>().Last();
        }

        private static bool NothingSent<T>() where T : ProtocolMessageBase
        {
            // The absence of a message can't be awaited, so this allows 200 ms for one to arrive.
            // A message sent later than that goes unnoticed and the check still passes.
            System.Threading.Thread.Sleep(200);
            return !Game.Server.Received.Skip(mark).OfType<T>().Any();
        }

        private static T Find<T>() where T : UnityEngine.Object
        {
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        private static string DialogText() => Get<Text>(Find<ConfirmationWindow>(), "confirmationText").text;

        /// <summary>
        /// The player's coins gone, on the server and then on the client.
        /// </summary>
        private static void NoCoins(GameWorld world)
        {
            var session = Session();
            session.Player.Resources.Coins = 0;
            session.Send(session.Player.Resources);
            // The client is waited on, so the checks that follow see no coins on both sides.
            Assert.True(Game.Frames(() => world.Resources.Info.Coins == 0));
        }

        /// <summary>
        /// What the scene or prefab file holds for a component: its unset UI fields get child objects
        /// with the engine's component of that type, its events are made, as Unity does.
        /// </summary>
        private static T Fill<T>(T component) where T : Component
        {
            // This walks from the component's own type up to the first engine type. Fields
            // declared by Component, MonoBehaviour and the like are never touched.
            for (var t = component.GetType(); t != null && t.Assembly != typeof(Component).Assembly; t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only fields the engine would serialize are filled, that is public fields or
                    // those with [SerializeField]. Fields already set are kept. Value-type fields
                    // are never null, so they are always left alone.
                    if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) || f.GetValue(component) != null)
                        continue;
                    if (typeof(UnityEventBase).IsAssignableFrom(f.FieldType))
                        f.SetValue(component, Activator.CreateInstance(f.FieldType));
                    else if (f.FieldType == typeof(GameObject))
                        f.SetValue(component, Child(component.gameObject, f.Name));
                    else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.Assembly == typeof(Component).Assembly)
                        f.SetValue(component, Child(component.gameObject, f.Name).AddComponent(f.FieldType));
                }
            }
            return component;
        }

        /// <summary>
        /// An inactive object with the filled component, to be set up before it wakes.
        /// </summary>
        private static T Asleep<T>(string name) where T : Component
        {
            var go = new GameObject(name);
            go.AddComponent<RectTransform>();
            // The object is deactivated before the component is added, so Awake and OnEnable wait
            // until the test activates it after filling and setting fields.
            go.SetActive(false);
            return Fill(go.AddComponent<T>());
        }

        private static void RegisterItem(StormItem item)
        {
            var prefab = Prefab(item.ToString());
            // The builder type follows the item's type, and the upgrade test reads the new item
            // back through BaseBuilder.
            var builder = (BaseBuilder)prefab.AddComponent(DressHelper.BuilderTypeByItemType(item.ToSharedItem().ItemType));
            builder.Icon = Sprite.Create(null, new Rect(), Vector2.zero);
            var boots = builder as BootsBuilder;
            if (boots != null)
            {
                // The first test looks for a child named FrontFoot on the dressed Berserker.
                boots.FrontFoot = EngineLoop.NewPrefab("foot");
            }
        }

        /// <summary>
        /// The camp's inventory panel with a slot per item type and the unit change panel.
        /// </summary>
        private static InventoryPanel Inventory(GameObject craftWindow = null)
        {
            var item = Prefab(PrefabName.InventoryItem);
            item.AddComponent<Image>();
            item.AddComponent<InventoryItem>().CraftWindow = craftWindow;
            var panel = Asleep<InventoryPanel>("Inventory");
            foreach (var slot in new[] { "WeaponSlot", "ArmorSlot", "GloveSlot", "HelmetSlot", "BootsSlot" })
            {
                // Each slot name is both the child's name and the panel field it fills.
                Set(panel, slot, Fill(Child(panel.gameObject, slot).AddComponent<DressedItemSlot>()));
            }
            Set(panel, "unitInfoList", Fill(Child(panel.gameObject, "UnitInfo").AddComponent<BasicUnitInfoList>()));
            Set(panel, "itemInfoList", Fill(Child(panel.gameObject, "ItemInfo").AddComponent<BasicItemInfoList>()));
            Set(panel, "AudioProxiBtnChangeUnit", Child(panel.gameObject, "Audio").AddComponent<Assets.ThirdParty.Zenlenia.Unity.Audio.AudioProxy>());
            // Each face in the unit change panel carries a Toggle. The swap test taps the second
            // face's Toggle.
            var faces = Prefab("FaceSlot");
            faces.AddComponent<Toggle>();
            Fill(faces.AddComponent<BasicUnitInfoList>());
            panel.ChangeUnitLogic = Fill(Child(panel.gameObject, "ChangeUnit").AddComponent<ChangeUnitLogic>());
            panel.ChangeUnitLogic.FaceSlotPrefab = faces;
            // The face Toggles are placed under this object, which gets a ToggleGroup for them to
            // join.
            panel.ChangeUnitLogic.AvailableUnitSlots.AddComponent<ToggleGroup>();
            // The scene hands the shown unit to the unit change panel.
            panel.OnUnitPanelActivated.AddListener(panel.ChangeUnitLogic.RedrawSelectedUnitFace);
            panel.gameObject.SetActive(true);
            return panel;
        }

        /// <summary>
        /// The camp with the units spawned at the respawn point.
        /// </summary>
        private static GroupCamp GroupCampScene(params WorldCity[] backgrounds)
        {
            // The camp places units under this tagged object. Each row has a single Place, and a
            // unit's parent tells which placement it got.
            var respawn = new GameObject("Respawn") { tag = "Player1Respawn" };
            foreach (var name in new[] { "FrontRow", "BackRow" })
            {
                var row = new GameObject(name);
                row.transform.SetParent(respawn.transform);
                new GameObject("Place").transform.SetParent(row.transform);
            }
            // The chest sits under ChestPlace, and the first test checks that this parent is
            // active once the point holds a chest.
            var chest = Fill(Child(new GameObject("ChestPlace"), "Chest").AddComponent<LocalPointLogic>());
            Set(chest, "TimerText", Child(chest.gameObject, "T").AddComponent<TextMesh>());
            Set(chest, "TimerTextOutline", Child(chest.gameObject, "O").AddComponent<TextMesh>());
            var camp = Asleep<GroupCamp>("Camp");
            // A background prefab is named after its city, so the clone the camp adds for the
            // intro camp is "IntroCampBackground(Clone)". Only the intro camp's background is
            // expected among the camp's top children.
            camp.GroupCampInformation = backgrounds.Select(c => new GroupCampPointInformation { City = c, Background = EngineLoop.NewPrefab(c + "Background") }).ToArray();
            // The flag test expects this 3 to reach the animator's TownNumberIs.
            camp.FlagsInformation = new[] { new FlagInformation { City = WorldCity.IntroCamp, AnimatorParam = 3 } };
            camp.chests = new[] { chest };
            camp.gameObject.SetActive(true);
            // One frame runs so that whatever the camp does after waking has happened before the
            // test checks it.
            EngineLoop.RunFrame();
            return camp;
        }

        private static GameObject TownsWindowPrefab(params WorldCity[] cities)
        {
            Fill(Prefab<SkillSlot>(PrefabName.SkillSlot));
            var prefab = Prefab(PrefabName.TownsInfoWindow);
            var window = Fill(prefab.AddComponent<TownsInfoWindow>());
            // The window starts with no town info. Slots come only from the cities listed here,
            // one child of the content panel each, with the city set before Fill.
            window.townsList = new TownInfo[0];
            window.contentPanel = Child(prefab, "Content").AddComponent<RectTransform>();
            foreach (var city in cities)
            {
                var slot = Child(window.contentPanel.gameObject, city.ToString()).AddComponent<TownSlot>();
                slot.city = city;
                Fill(slot);
                Set(slot, "skillGroup", Child(slot.gameObject, "Skills").AddComponent<HorizontalLayoutGroup>());
            }
            return prefab;
        }

        [Fact]
        public void CampShowsTheCitysBackgroundFlagDressedUnitsAndChestsAndAPromotionOpensTheTowns()
        {
            var world = Camp();
            var session = Session();
            // Point 0 is given chest 0 so the camp's single chest has a point to show.
            session.Player.Map.WorldPoints[0].ChestIndex = 0;
            session.Send(session.Player.Map);
            Assert.True(Game.Frames(() => world.WorldMap.Snapshot.WorldPoints[0].ChestIndex == 0));
            TownsWindowPrefab();

            var camp = GroupCampScene(WorldCity.IntroCamp, WorldCity.ForestCamp);

            Assert.Equal(new[] { "IntroCampBackground(Clone)" }, camp.gameObject.EnumerateTopChild().Select(c => c.name));
            Assert.Equal(3, camp.FlagAnimator.GetInteger("TownNumberIs"));
            Assert.True(camp.chests[0].transform.parent.gameObject.activeSelf);
            var unit = StormObjectLocator.FindGameUnitOnScene(StormCharacter.AzgarBerserker);
            Assert.Equal("Place", unit.transform.parent.name);
            Assert.Contains(unit.gameObject.EnumerateAllChild(), c => c.name == "FrontFoot");

            // Two promotions arrive with a new unit between them. The window must end up showing
            // only the last one.
            session.Send(WorldPromotionEvent.FromCity(WorldCity.WoodCuttersVillage));
            session.Send(new NewUnitEnabledDto { Unit = new StormUnitDto { Character = StormCharacter.Heatseeker } });
            session.Send(WorldPromotionEvent.FromCity(WorldCity.Green));
            Assert.True(Game.Frames(() => Find<TownsInfoWindow>() != null));
            // The extra frame gives the second promotion time to open a second window if it were
            // going to. Only one may exist, and it carries the last city's trigger.
            EngineLoop.RunFrame();
            Assert.Single(UnityEngine.Object.FindObjectsOfType<TownsInfoWindow>());
            Assert.Contains("UpTo" + (int)WorldCity.Green, Find<TownsInfoWindow>().animator.ActiveTriggers);
        }

        [Fact]
        public void AUnitWithoutARowStandsInTheCampOutsideTheRows()
        {
            var world = Camp();
            var session = Session();
            session.Player.Unit(StormCharacter.AzgarSlinger).SlotType = SlotType.Incorrect;
            session.Send(session.Player.Profile);
            Assert.True(Game.Frames(() => world.Player.GetUnitBy(StormCharacter.AzgarSlinger).SlotType == SlotType.Incorrect));

            GroupCampScene(WorldCity.IntroCamp);

            Assert.Null(StormObjectLocator.FindGameUnitOnScene(StormCharacter.AzgarSlinger).transform.parent);
            Assert.Equal("Place", StormObjectLocator.FindGameUnitOnScene(StormCharacter.AzgarBerserker).transform.parent.name);
        }

        [Fact]
        public void SwappingTheUnitTellsTheServerAndTheCampShowsTheNewUnit()
        {
            Camp();
            GroupCampScene(WorldCity.IntroCamp);
            var panel = Inventory();
            var berserker = StormObjectLocator.FindGameUnitOnScene(StormCharacter.AzgarBerserker);
            var place = berserker.transform.parent;
            panel.ShowPanelFor(berserker);

            panel.ChangeUnitLogic.OnChangeUnitButtonClicked();
            var faces = panel.ChangeUnitLogic.AvailableUnitSlots.GetComponentsInChildren<BasicUnitInfoList>();
            // There is one face per available unit. The second face is the Slinger, which the
            // request must name.
            Assert.Equal(2, faces.Length);
            faces[1].GetComponent<Toggle>().OnPointerClick(Tap());

            var request = Sent<ReplaceCharacter>();
            Assert.Equal(StormCharacter.AzgarBerserker, request.OldCharacter);
            Assert.Equal(StormCharacter.AzgarSlinger, request.NewCharacter);
            // The camp shows the new unit a frame after the request. The old place must then hold
            // only the Slinger.
            EngineLoop.RunFrame();
            Assert.Equal(new[] { StormCharacter.AzgarSlinger }, place.GetComponentsInChildren<GameUnit>().Select(u => u.Character).ToArray());
        }

        /// <summary>
        /// The upgrade window's prefab, with a material database for the resources.
        /// </summary>
        private static GameObject CraftWindowPrefab()
        {
            Fill(Prefab<NewItemCrafted>(PrefabName.NewItemCrafted));
            var prefab = EngineLoop.NewPrefab("CraftWindow");
            prefab.AddComponent<RectTransform>();
            var window = Fill(prefab.AddComponent<CraftWindowLogic>());
            window.OldItemSlot = Fill(Child(prefab, "Old").AddComponent<ItemUpgradeSlotLogic>());
            window.NewItemSlot = Fill(Child(prefab, "New").AddComponent<ItemUpgradeSlotLogic>());
            var materials = Child(prefab, "Materials").AddComponent<MaterialDatabase>();
            // There is one icon entry per resource with no sprite, so every material the upgrade
            // asks for can be looked up.
            Set(materials, "MaterialIcons", Enum.GetValues(typeof(StormResource)).Cast<StormResource>().Select(r => new ResourceIconMap { Resource = r }).ToList());
            // There are three material slots, and the upgrade test reads the quantity text of all
            // three.
            Set(window, "MaterialSlots", Enumerable.Range(0, 3).Select(i =>
            {
                var slot = Fill(Child(prefab, "Slot" + i).AddComponent<MaterialSlotLogic>());
                Set(slot, "materialDatabase", materials);
                return slot;
            }).ToArray());
            return prefab;
        }

        private static DressedItemSlot BootsOnShow()
        {
            GroupCampScene(WorldCity.IntroCamp);
            var panel = Inventory(CraftWindowPrefab());
            panel.ShowPanelFor(StormObjectLocator.FindGameUnitOnScene(StormCharacter.AzgarBerserker));
            Get<Button>(panel.BootsSlot, "UpgradeButton").OnPointerClick(Tap());
            return panel.BootsSlot;
        }

        [Fact]
        public void UpgradingAnItemShowsItsPriceSendsTheRequestAndShowsTheCraftedItem()
        {
            Camp();
            var boots = BootsOnShow();
            var window = Find<CraftWindowLogic>();

            Assert.Equal("160", window.PriceText.text);
            Assert.Equal(new[] { "5/2", "5/1", "5/3" }, Get<MaterialSlotLogic[]>(window, "MaterialSlots").Select(m => Get<Text>(m, "MaterialQuantity").text));
            window.UpgradeCurrentItem();

            Assert.Equal(StormItem.AzgarBerserkerG0OrdinaryFootwear, Sent<ItemUpgradeRequest>().item);
            // The crafted item's window shows the new item's localized name before the craft
            // window closes.
            Assert.Equal(StormItem.AzgarBerserkerG1FurBoots.ToLocalizedName(), Find<NewItemCrafted>().Title.text);
            EngineLoop.RunFrame();
            // The craft window is gone a frame after the upgrade.
            Assert.Null(Find<CraftWindowLogic>());
            Assert.Equal(StormItem.AzgarBerserkerG1FurBoots, boots.SlotForItem.GetComponentInChildren<BaseBuilder>().DomainModel);
        }

        [Fact]
        public void AUnitShownAgainReloadsItsItemsOncePerUpdate()
        {
            Camp();
            GroupCampScene(WorldCity.IntroCamp);
            var panel = Inventory(CraftWindowPrefab());
            var berserker = StormObjectLocator.FindGameUnitOnScene(StormCharacter.AzgarBerserker);
            panel.ShowPanelFor(berserker);
            // The unit is shown twice before counting starts. The count must come out the same as
            // for a single showing.
            panel.ShowPanelFor(berserker);
            var loads = 0;
            panel.OnItemLoadIntoSlot.AddListener((slot, item) => loads++);

            Get<Button>(panel.BootsSlot, "UpgradeButton").OnPointerClick(Tap());
            Find<CraftWindowLogic>().UpgradeCurrentItem();

            Assert.True(Game.Frames(() => loads > 1));
            // Further frames let any duplicate loads arrive before the count is compared.
            EngineLoop.RunFrames(10);
            // Loads are counted after one upgrade, one per picked item plus one. For example, a
            // unit with 5 picked items gives 6.
            Assert.Equal(1 + berserker.NonBattleModel.PickedItems.Count, loads);
        }

        [Fact]
        public void UpgradingAnItemWithoutTheCoinsOffersTheShopAndSendsNothing()
        {
            var world = Camp();
            NoCoins(world);
            BootsOnShow();

            Find<CraftWindowLogic>().UpgradeCurrentItem();

            Assert.Equal(Translations.NotEnoughGoldGoToShopToBuy, DialogText());
            Assert.True(NothingSent<ItemUpgradeRequest>());
        }

        [Fact]
        public void TappingAUnitBringsTheCameraToIt()
        {
            Camp();
            GroupCampScene(WorldCity.IntroCamp);
            var unit = StormObjectLocator.FindGameUnitOnScene(StormCharacter.AzgarBerserker);
            // The tracker is expected to move to the unit's place, not to the origin.
            unit.transform.parent.position = new Vector3(10, 4, 0);
            var tracker = Asleep<CameraTracker>("Camera");
            tracker.gameObject.AddComponent<Camera>();
            GameObject focused = null;
            tracker.OnObjectGotAFocus.AddListener(go => focused = go);
            tracker.gameObject.SetActive(true);

            unit.OnPointerClick(Tap());

            Assert.True(Game.Frames(() => focused != null, 60));
            Assert.Same(unit.gameObject, CameraTracker.ObjectInFocus);
            // Only x and y are compared, since the camera keeps its own z.
            Assert.Equal(new Vector2(10, 4), (Vector2)tracker.transform.position);
            Assert.Equal(tracker.ZoomOrthographicSize, tracker.GetComponent<Camera>().orthographicSize);

            // The tracker is switched off for a frame and back on. Focus must still move to the
            // next unit tapped.
            tracker.enabled = false;
            EngineLoop.RunFrame();
            tracker.enabled = true;
            var slinger = StormObjectLocator.FindGameUnitOnScene(StormCharacter.AzgarSlinger);
            slinger.OnPointerClick(Tap());
            Assert.True(Game.Frames(() => CameraTracker.ObjectInFocus == slinger.gameObject, 60));
        }

        /// <summary>
        /// The skills collection opened from the inventory for the Berserker, its picked skills to
        /// the right of the screen, and the skill window its cards open.
        /// </summary>
        private static SkillsCollectionPanel SkillsCollection()
        {
            GroupCampScene(WorldCity.IntroCamp);
            var inventory = Inventory();
            inventory.ShowPanelFor(StormObjectLocator.FindGameUnitOnScene(StormCharacter.AzgarBerserker));
            var info = Prefab(PrefabName.CollectionSkillInfoWindow);
            var effects = Fill(Child(info, "Effects").AddComponent<EffectsPanel>());
            Set(effects, "EffectSlotPrefab", Fill(EngineLoop.NewPrefab("EffectSlot").AddComponent<EffectSlot>()).gameObject);
            Set(Fill(info.AddComponent<SkillInfoWindow>()), "EffectsPanel", effects);
            Fill(info.AddComponent<UpgradeableSkill>());
            Fill(info.AddComponent<SkillExperienceInformation>());
            Fill(Prefab<LevelUpSkill>(PrefabName.LevelUpSkill));
            var prefab = Prefab(PrefabName.SkillCollectionPanel);
            prefab.AddComponent<RectTransform>();
            var panel = Fill(prefab.AddComponent<SkillsCollectionPanel>());
            var card = EngineLoop.NewPrefab("Skill");
            card.AddComponent<RectTransform>();
            Fill(card.AddComponent<CollectionSkillLogic>());
            Set(panel, "SkillPrefab", card);
            var face = EngineLoop.NewPrefab("Face");
            Set(Fill(face.AddComponent<UnitInSkillCollectionLogic>()), "FaceSlot", Fill(Child(face, "Face").AddComponent<UnitFaceSlot>()));
            Set(panel, "FaceSlotPrefab", face);
            // The replace area starts hidden. Taking a skill must show it, and finishing the drop
            // must hide it again.
            Get<GameObject>(panel, "ReplacesSkillRoot").SetActive(false);
            // The drop in the skill replace test lands at this same point. The available skills
            // are moved well away so the drop can only fall among the picked ones.
            Get<GameObject>(panel, "PickedSkillsRoot").transform.localPosition = new Vector3(1000, 0);
            Get<GameObject>(panel, "AvailableSkillsRoot").transform.localPosition = new Vector3(0, -1000);

            inventory.ShowSkillCollectionPanel();
            return Find<SkillsCollectionPanel>();
        }

        private static CollectionSkillLogic[] Cards(SkillsCollectionPanel panel, string root) => Get<GameObject>(panel, root).GetComponentsInChildren<CollectionSkillLogic>();

        private static UpgradeableSkill OpenSkill(CollectionSkillLogic card)
        {
            card.OnPointerClick(Tap());
            return Find<UpgradeableSkill>();
        }

        [Fact]
        public void TakingASkillFromTheCollectionInPlaceOfAPickedOneTellsTheServerAndShowsTheNewPick()
        {
            Camp();
            var panel = SkillsCollection();
            var picked = Cards(panel, "PickedSkillsRoot");
            var taken = Cards(panel, "AvailableSkillsRoot").First().Model.Anchor;

            OpenSkill(Cards(panel, "AvailableSkillsRoot").First()).TakeThisSkill();
            Assert.True(Get<GameObject>(panel, "ReplacesSkillRoot").activeSelf);
            var drop = Tap();
            drop.position = new Vector2(1000, 0);
            panel.OnEndDrag(drop);

            var request = Sent<SkillReplaceRequest>();
            Assert.Equal(taken, request.ReplaceTo);
            Assert.False(picked.Single(c => c.Model.Anchor == taken).IsInCollection);
            Assert.Contains(Cards(panel, "AvailableSkillsRoot"), c => c.Model.Anchor == request.ReplaceFrom);
            Assert.False(Get<GameObject>(panel, "ReplacesSkillRoot").activeSelf);
        }

        [Fact]
        public void ImprovingASkillShowsTheLevelItReachesAndTellsTheServer()
        {
            var world = Camp();
            // Only the first picked skill gets experience. The second stays at 0, which the next
            // test relies on.
            Session().Player.SkillExperience.SkillExperience.Increase(world.Player.PlayerInfo.AvailableUnits[0].PickedSkillIds[0], 10);
            var panel = SkillsCollection();
            var card = Cards(panel, "PickedSkillsRoot").First(c => c.Model.Anchor == world.Player.PlayerInfo.AvailableUnits[0].PickedSkillIds[0]);
            var skill = OpenSkill(card);
            Assert.True(Get<Animator>(skill, "animator").GetBool("CanImpruve"));

            skill.Improve();

            Assert.Equal(card.Model.Anchor, Sent<SkillImproveRequest>().SkillToImprove);
            Assert.Equal("2", Get<Text>(Find<LevelUpSkill>(), "Level").text);
            Assert.Equal(2, card.Model.Level);
            Assert.True(Game.Frames(() => world.Resources.Info.Coins == 990));
            // A second improve goes from the level just reached, so the window shows 3.
            skill.Improve();
            Assert.Equal("3", Get<Text>(skill.GetComponent<SkillExperienceInformation>(), "Level").text);
        }

        [Fact]
        public void ASkillShortOfExperienceOrGoldShowsSoAndImprovingOffersTheShop()
        {
            var world = Camp();
            NoCoins(world);
            var panel = SkillsCollection();
            // The second picked skill has no experience and there are no coins, so both lacks show
            // at once.
            var card = Cards(panel, "PickedSkillsRoot").First(c => c.Model.Anchor == world.Player.PlayerInfo.AvailableUnits[0].PickedSkillIds[1]);
            var skill = OpenSkill(card);
            var animator = Get<Animator>(skill, "animator");
            Assert.False(animator.GetBool("CanImpruve"));
            Assert.True(animator.GetBool("NotEnoughGold"));
            Assert.Equal("0/5", Get<Text>(skill.GetComponent<SkillExperienceInformation>(), "Experience").text);

            skill.Improve();

            Assert.Equal(Translations.NotEnoughGoldGoToShopToBuy, DialogText());
            Assert.True(NothingSent<SkillImproveRequest>());
        }

        /// <summary>
        /// The camp's training panel and window manager, the training running for ten minutes.
        /// </summary>
        private static TrainingPanelLogic Training(GameWorld world, int mushrooms)
        {
            var session = Session();
            session.Player.Resources.Mushrooms = mushrooms;
            // 600 seconds is the ten minutes the timer shows at first.
            session.Player.Training.SecondsToFinishResearch = 600;
            session.Send(session.Player.Resources);
            session.Send(session.Player.Training);
            Fill(Prefab<SkillRewardWindow>(PrefabName.TrainingSummaryWindow));
            // The summary window is shown through this manager once the finish is confirmed.
            new GameObject("Windows").AddComponent<ApiWindowManager>();
            var panel = Asleep<TrainingPanelLogic>("Training");
            panel.gameObject.SetActive(true);
            // The timer leaves 00:00:00 only once the training state has arrived, so the panel is
            // waited on along with the mushrooms.
            Assert.True(Game.Frames(() => world.Resources.Info.Mushrooms == mushrooms && panel.TimerText.text != "00:00:00"));
            return panel;
        }

        [Fact]
        public void FinishingTrainingNowAfterConfirmingTellsTheServerAndShowsTheSummary()
        {
            var world = Camp();
            var panel = Training(world, 100);
            // A few seconds may pass before this check, so anything from 09:50 to 10:00 is
            // accepted.
            Assert.Matches("^00:(10:00|09:5[0-9])$", panel.TimerText.text);

            panel.DoEndTrainingClick();
            Find<ConfirmationWindow>().OkClick();

            Sent<TryFinishTraining>();
            Assert.True(Game.Frames(() => Find<SkillRewardWindow>() != null));
        }

        [Fact]
        public void FinishingTrainingNowWithoutTheMushroomsOffersTheShopAndSendsNothing()
        {
            var world = Camp();
            var panel = Training(world, 0);

            panel.DoEndTrainingClick();

            Assert.Equal(Translations.NotEnoughMushroomsGoToShopToBuy, DialogText());
            Assert.True(NothingSent<TryFinishTraining>());
        }

        [Fact]
        public void TheFlagOpensATownSlotPerCityAndATownLeadsToTheWorldMapThere()
        {
            Camp();
            TownsWindowPrefab(WorldCity.IntroCamp, WorldCity.ForestCamp);

            new GameObject("Flag").AddComponent<Flag>().OnPointerClick(Tap());
            EngineLoop.RunFrame();
            // The window's animator is expected to be off after the first frame when opened from
            // the flag.
            Assert.False(Find<TownsInfoWindow>().animator.enabled);

            var slots = Find<TownsInfoWindow>().GetComponentsInChildren<TownSlot>();
            Assert.Equal(new[] { "IntroCamp", "ForestCamp" }, slots.Select(t => Get<Text>(t, "title").text).ToArray());
            // A slot holds one skill slot per skill the shared formulas give its city.
            Assert.Equal(StormTypes.SharedFormulas.Skills.SkillsSharedFormulas.GetSkillsFromCity(WorldCity.ForestCamp).Count(), slots[1].GetComponentsInChildren<SkillSlot>().Length);
            slots[1].GoToWorldMap();
            // A town sends the player to the world map, centred on that town.
            Assert.Equal("WorldMap", AsyncLevelLoader.SceneToLoad);
            Assert.Equal(WorldCity.ForestCamp, GameSettings.CentrateOnCity);
        }

        [Fact]
        public void ATownSlotSetUpForATownMarksItsHeroOnlyWhenThePlayerOwnsIt()
        {
            var world = Camp();
            // The player owns this unit before the slot is set up. Of the two towns, only
            // MoonWood's ends up marked.
            Session().Send(new NewUnitEnabledDto { Unit = new StormUnitDto { Character = StormCharacter.Nehaliast } });
            Assert.True(Game.Frames(() => world.Player.GetUnitBy(StormCharacter.Nehaliast) != null));
            TownsWindowPrefab(WorldCity.IntroCamp);
            new GameObject("Flag").AddComponent<Flag>().OnPointerClick(Tap());
            var slot = Find<TownSlot>();
            // The slot's town info is replaced, so SetupFrom reads only these two cities.
            slot.townsInfo = new[] { WorldCity.KnightBarracks, WorldCity.MoonWood }.Select(c => new TownInfo { City = c }).ToArray();
            var animator = Get<Animator>(slot, "SlotAnimator");

            slot.SetupFrom(WorldCity.KnightBarracks);
            Assert.False(animator.GetBool("TakeHeroHere"));
            slot.SetupFrom(WorldCity.MoonWood);
            Assert.True(animator.GetBool("TakeHeroHere"));
        }
    }
}
