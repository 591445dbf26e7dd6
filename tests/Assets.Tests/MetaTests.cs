/*
 * Drives the game's meta screens end to end against the test server. Tests start from a signed-in
 * world or a reset engine loop and build the scene objects and prefabs they need by hand. They
 * then send server messages through a session or call window methods directly, step frames or
 * seconds, and assert on what was shown, sent or saved. The helpers at the top build the shared
 * window scene, wait for a spawned window and pass taps through the event system. Client messages
 * are read from a baseline taken before the action, and most tests end by checking that nothing
 * logged an error or exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.RateUsPopUp;
using Assets.Scripts.AudioEngine;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes;
using Assets.Scripts.Scenes.Intro;
using Assets.Scripts.Scenes.LoadingScreen;
using Assets.Scripts.Scenes.Shared;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shared.Windows.Quests;
using Assets.Scripts.Scenes.Shared.Windows.Shared;
using Assets.Scripts.Scenes.Tutorials;
using Assets.Scripts.Scenes.Tutorials.Shadow;
using Assets.Scripts.Shared;
using Assets.Scripts.Shared.InfoLayer;
using Assets.Scripts.Shared.InfoLayer.Player;
using Assets.Scripts.Shared.Tooltips;
using Assets.ThirdParty.Zenlenia.Unity.Localization;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormServer;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Quests;
using StormTypes.BasicTypes.Rating;
using StormTypes.BasicTypes.Reward;
using StormTypes.Entities;
using StormTypes.Entities.Achieves;
using StormTypes.Entities.Characters;
using StormTypes.Entities.DailyQuests;
using StormTypes.Entities.Shop;
using StormTypes.Entities.Units;
using StormTypes.Messages.Bidirectional;
using StormTypes.Messages.FromClient;
using StormTypes.Messages.FromClient.Achieves;
using StormTypes.Messages.FromClient.Player;
using StormTypes.Messages.FromClient.RateUs;
using StormTypes.Messages.FromServer.Basic;
using StormTypes.Messages.FromServer.Player;
using StormTypes.Messages.FromServer.RateUs;
using StormTypes.Messages.FromServer.Tutorial;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Assets.Tests.Game;
using Object = UnityEngine.Object;

namespace Assets.Tests
{
    /// <summary>
    /// Achievements, quests, settings, rate-us, player name, info layer, intro, tutorials and the
    /// server's windows.
    /// </summary>
    public class MetaTests
    {
        /// <summary>
        /// The canvases windows go on, the shadow full-screen pop-ups get and the scene's window manager.
        /// </summary>
        private static void WindowsScene()
        {
            new GameObject("MainCanvas", typeof(RectTransform)) { tag = "MainCanvas" };
            new GameObject("OverlayCanvas", typeof(RectTransform)) { tag = "OverlayCanvas" };
            Prefab<Image>(PrefabName.FullScreenShadow);
            new GameObject("Windows").AddComponent<ApiWindowManager>();
        }

        /// <summary>
        /// Nothing on the path logged an error or an exception.
        /// </summary>
        private static void NoErrors()
        {
            Assert.DoesNotContain(EngineLoop.LogEntries, e => e.Type == LogType.Error || e.Type == LogType.Exception);
        }

        private static T Window<T>() where T : Object
        {
            // The lambda writes found on every check, so after the wait it holds the object that
            // ended it; if the wait gives up, the assertion fails first.
            T found = null;
            Assert.True(Game.Frames(() => (found = Object.FindObjectOfType<T>()) != null));
            return found;
        }

        /// <summary>
        /// A tap on the object, handed as the event system does to it or the nearest parent that handles clicks.
        /// </summary>
        private static void Click(GameObject hit)
        {
            // The press raycast is filled with the hit object, so a handler that reads where the
            // press landed sees the object the click was sent to.
            ExecuteEvents.ExecuteHierarchy(hit, new PointerEventData(EventSystem.current) { pointerPressRaycast = new RaycastResult { gameObject = hit } }, ExecuteEvents.pointerClickHandler);
        }

        private static void TapOutside(BasicWindow window)
        {
            // A tap outside a window is a click on its child named ClickZone; a window without
            // that child makes Find return null and this line throw.
            Click(window.transform.Find("ClickZone").gameObject);
        }

        private static ConfirmationWindow ConfirmPrefab()
        {
            // Registers the confirmation dialog prefab with the animator and the four texts it
            // fills; tests whose flow can open a confirmation call this first.
            var confirm = Prefab<ConfirmationWindow>(PrefabName.ConfirmWindow);
            Part<Animator>(confirm, "animator");
            Parts<Text>(confirm, "confirmationText", "OkButtonText", "YesButtonText", "CancelButtonText");
            return confirm;
        }

        [Fact]
        public void ServerEventsOpenTheirWindowsOneAtATime()
        {
            var world = SignedIn();
            WindowsScene();
            ConfirmPrefab();
            // Prefabs for the notification, item drop and new unit windows are registered with the
            // parts each window fills.
            Part<Text>(Prefab<PlayerNotificationWindow>(PrefabName.PlayerNotificationWindow), "Text");
            var dropped = Prefab<ItemDroppedWindow>(PrefabName.ItemDropped);
            Part<Animator>(dropped, "Animator");
            Part<Image>(dropped, "ItemImage");
            Parts<RectTransform>(dropped, "UnitSlot");
            Part<Text>(dropped, "ItemName");
            var newUnit = Prefab<NewUnitsAvailableWindow>(PrefabName.NewUnitAvailable);
            Part<Text>(newUnit, "UnitName");
            Parts<RectTransform>(newUnit, "UnitPlace");
            // The registered unit lets the new unit window place a model, which is checked for
            // below.
            RegisterUnit(StormCharacter.AzgarSlinger);

            // Four events go out at once, each with its own window: a visible basic message, a
            // text notification, an item award and a newly enabled unit.
            var session = Session();
            session.Send(BasicMessage.FromBasicType(BasicMessageType.VisibleMessage, "Hello"));
            session.Send(new TextNotificationDto { Message = "News" });
            var award = new ItemsAwardDto();
            award.Items.Add(new ItemAwardDto { Item = new StormEntityDto { ShortName = "Axe" } });
            session.Send(award);
            session.Send(new NewUnitEnabledDto { Unit = new StormUnitDto { Character = StormCharacter.AzgarSlinger } });

            var dialog = Window<ConfirmationWindow>();
            Assert.Equal("Hello", Get<Text>(dialog, "confirmationText").text);
            // Twenty frames pass with the dialog still open, and events stay paused with no
            // notification on screen, which shows windows come one at a time.
            EngineLoop.RunFrames(20);
            Assert.True(StormApiWrapper.ApiEventsPaused);
            Assert.Null(Object.FindObjectOfType<PlayerNotificationWindow>());

            dialog.OkClick();
            var notification = Window<PlayerNotificationWindow>();
            Assert.Equal("News", Get<Text>(notification, "Text").text);
            // A click on the notification's own text must leave it open; only the tap on its
            // ClickZone below closes it.
            Click(Get<Text>(notification, "Text").gameObject);
            EngineLoop.RunFrame();
            // Assert.True with != goes through Unity's equality, which treats a destroyed object
            // as null; Assert.NotNull would not see a destroyed window.
            Assert.True(notification != null);
            TapOutside(notification);
            var item = Window<ItemDroppedWindow>();
            Assert.Equal("Axe", Get<Text>(item, "ItemName").text);
            // Clicking the item window itself moves on to the next event, unlike the notification.
            item.OnPointerClick(null);
            var shown = Window<NewUnitsAvailableWindow>();
            Assert.NotNull(shown.GetComponentInChildren<GameUnit>());
            TapOutside(shown);
            // After the fourth window closes, server events must resume.
            Assert.True(Game.Frames(() => !StormApiWrapper.ApiEventsPaused));
            NoErrors();
        }
    
        [Fact]
        public void NewPlayerIsAskedForANameAndAnEmptyOneIsRefused()
        {
            Game.SignIn();
            WindowsScene();
            Part<InputField>(Prefab<EnterPlayerNameWindow>(PrefabName.EnterPlayerNameWindow), "NameField");
            // Baseline count of messages the server has received; passing it to Sent limits the
            // checks to what this test's actions sent.
            var before = Game.Server.Received.Length;

            var window = Window<EnterPlayerNameWindow>();
            // The name window pauses server events while it waits for input.
            Assert.True(StormApiWrapper.ApiEventsPaused);
            Get<InputField>(window, "NameField").text = "  ";
            // A blank name is refused, so only one SetupPlayerName is expected below, carrying the
            // trimmed second entry "Hero".
            window.SetupNewPlayerName();
            Get<InputField>(window, "NameField").text = " Hero ";
            window.SetupNewPlayerName();

            Assert.True(Game.Until(() => Sent<SetupPlayerName>(before).Any()));
            Assert.Equal("Hero", Sent<SetupPlayerName>(before).Single().Name);
            // window == null uses Unity's equality and becomes true once the window is destroyed.
            Assert.True(Game.Frames(() => window == null && GameWorld.Instance.Player.PlayerInfo.PlayerName == "Hero"));
            NoErrors();
        }
    
        [Fact]
        public void AchievementIsListedClaimedAndItsCardRefreshed()
        {
            var world = SignedIn();
            // The achievement card and money reward prefabs are registered with the parts they
            // fill before the panel is created.
            var card = Prefab<AchievementSlot>(PrefabName.AchievementSlot);
            Parts<Text>(card, "Title", "Description", "ProgressText");
            Part<Animator>(card, "animator");
            Part<Slider>(card, "ProgressAchieve");
            Parts<RectTransform>(card, "RewardPivot", "RewardGroup");
            var reward = Prefab<RewadrSlot>(PrefabName.MoneyReward);
            Part<Text>(reward, "CountText");
            Part<Image>(reward, "Icon");
            var panel = new GameObject("Achievements").AddComponent<AchievePanel>();
            Part<RectTransform>(panel, "AchievePivot");
            var before = Game.Server.Received.Length;

            EngineLoop.RunFrame();
            var slot = panel.GetComponentInChildren<AchievementSlot>();
            // The listed achievement, Fighter as the request below shows, is complete at 1/1, so
            // the card offers a claim and a reward of 50.
            Assert.Equal("1/1", slot.ProgressText.text);
            Assert.True(Get<Animator>(slot, "animator").GetBool("Claim"));
            Assert.Equal("50", Get<Text>(slot.GetComponentInChildren<RewadrSlot>(), "CountText").text);
            // Claiming sends an improve request for Fighter, and the card's animator moves to
            // level 1.
            slot.ImproveAchieve();

            Assert.True(Game.Frames(() => Get<Animator>(slot, "animator").GetInteger("Level") == 1));
            Assert.Equal(StormAchieve.Fighter, Sent<AchieveImproveRequest>(before).Single().Achieve);
            NoErrors();
        }

        [Fact]
        public void QuestsAreListedTabsSwitchAndACompletedQuestShowsItsBannerForThreeSeconds()
        {
            var world = SignedIn();
            WindowsScene();
            var window = Prefab<QuestAndAchivementsWindow>(PrefabName.DailyQuestWindow);
            Part<Animator>(window, "animator");
            // The daily quest list is a component inside the combined window and needs its own
            // pivot.
            Part<RectTransform>(Part<DailyQuestsWindow>(window), "questsPivot");
            var element = Prefab<DailyQuestElement>(PrefabName.DailyQuestElement);
            Parts<Text>(element, "QuestTitle", "ProgressValue", "QuestDescription");
            Parts<RectTransform>(element, "CompletedPivot");
            Parts<Text>(Prefab<DailyQuestCompleted>(PrefabName.DailyQuestCompleted), "QuestTitle", "QuestDescription");

            Object.FindObjectOfType<ApiWindowManager>().ShowDailyQuestsWindow();
            var shown = Window<QuestAndAchivementsWindow>();
            var quest = Window<DailyQuestElement>();
            // StillThere is listed for the signed-in player at 0 of 3, with its completed marker
            // hidden.
            Assert.Equal("StillThere", quest.QuestTitle.text);
            Assert.Equal("0 / 3", quest.ProgressValue.text);
            Assert.False(quest.CompletedPivot.activeSelf);
            // Passing true switches to the achievements tab, which the animator shows through
            // AchivementsPanelOpen.
            shown.onBtnClickParam(true);
            Assert.True(Get<Animator>(shown, "animator").GetBool("AchivementsPanelOpen"));

            Session().Send(new QuestCompletedDto { Title = "Done", Anchor = StormDailyQuest.StillThere });
            Assert.Equal("Done", Window<DailyQuestCompleted>().QuestTitle.text);
            // The banner must still exist at 2.9 seconds and be gone by 3.1, so it stays for three
            // seconds.
            EngineLoop.RunSeconds(2.9f);
            Assert.NotNull(Object.FindObjectOfType<DailyQuestCompleted>());
            EngineLoop.RunSeconds(0.2f);
            Assert.Null(Object.FindObjectOfType<DailyQuestCompleted>());
            // The banner must not leave server events paused behind it.
            Assert.False(StormApiWrapper.ApiEventsPaused);
            NoErrors();
        }

        [Fact]
        public void SettingsAreSavedAndRestoredAndAConfirmedLanguageReconnects()
        {
            var world = SignedIn();
            WindowsScene();
            ConfirmPrefab();
            // The controls are wired on the prefab itself; ShowModal below spawns a copy from it.
            var prefab = EngineLoop.NewPrefab("Settings").AddComponent<GameSettingsWindow>();
            Parts<Slider>(prefab, "SoundSlider", "MusicSlider");
            Parts<Toggle>(prefab, "English", "Russian", "French", "Notifications");
            prefab.SoundSlider.onValueChanged.AddPersistentListener(prefab.OnSoundSliderChanges);
            prefab.MusicSlider.onValueChanged.AddPersistentListener(prefab.OnMusicSliderChanges);
            prefab.English.onValueChanged.AddPersistentListener(prefab.OnEnglishLanguageChanged);
            prefab.Russian.onValueChanged.AddPersistentListener(prefab.OnRussianLanguageChanged);
            // A second GameSettingsWindow acts as the button that opens the prefab, so two
            // instances exist once the copy is shown.
            var launcher = new GameObject("SettingsButton").AddComponent<GameSettingsWindow>();
            launcher.SettingsPrefab = prefab.gameObject;
            var before = Game.Server.Received.Length;
            try
            {
                launcher.ShowModal();
                // Single picks the spawned copy by leaving out the launcher, and fails if more
                // than one copy appeared.
                var settings = Object.FindObjectsOfType<GameSettingsWindow>().Single(w => w != launcher);
                // English is the starting language, so switching the Russian toggle is a change
                // that needs confirming.
                Assert.True(settings.English.isOn);
                settings.SoundSlider.value = 0.25f;
                settings.MusicSlider.value = 0.5f;
                // Notifications has no listener on the prefab, so the copy's toggle is wired here
                // before it is switched off.
                settings.Notifications.onValueChanged.AddListener(on => settings.OnNotificationsChanged(settings.Notifications));
                settings.Notifications.isOn = false;
                settings.Russian.isOn = true;
                // Confirming the language change makes the client reconnect: it sends its
                // preferences and a new TokenData, both carrying Russian.
                Window<ConfirmationWindow>().OkClick();

                Assert.True(Game.Until(() => Sent<TokenData>(before).Any()));
                Assert.Equal(StormSystemLanguage.Russian, Sent<PlayerPreferencesDto>(before).Single().PreferedLanguage);
                Assert.Equal(StormSystemLanguage.Russian, Sent<TokenData>(before).Single().DeviceLanguage);
                Assert.True(Game.Until(() => world.IsLoggedIn));
                settings.Close();
                EngineLoop.RunFrame();
                // The in-memory values are overwritten so the asserts after LoadSettings pass only
                // if the saved values are read back.
                StormAudioEngine.SoundVolume = StormAudioEngine.MusicVolume = 1;
                GameSettings.Notifications = true;
                TextLocalization.SetLanguage(SystemLanguage.English);

                GameSettings.LoadSettings();
                Assert.Equal(0.25f, StormAudioEngine.SoundVolume);
                Assert.Equal(0.5f, StormAudioEngine.MusicVolume);
                Assert.False(GameSettings.Notifications);
                Assert.Equal(SystemLanguage.Russian, GameSettings.CurrentLanguage);
                NoErrors();
            }
            finally
            {
                // Audio, notifications and language are static, so they are restored even when an
                // assert fails and do not leak into other tests.
                StormAudioEngine.SoundVolume = StormAudioEngine.MusicVolume = 1;
                GameSettings.Notifications = true;
                GameSettings.SetLanguage(SystemLanguage.English);
            }
        }

        [Fact]
        public void SigningInToThePlatformAtLaunchAsksForNoReconnect()
        {
            EngineLoop.Reset();
            WindowsScene();
            ConfirmPrefab();
            // Points the saved server port setting at the test server before reconnecting.
            PlayerPrefs.SetInt(GameWorld.ServerPortSetting, Game.Server.Port);
            // Unity tells the scene's scripts at launch that the application is not paused.
            new GameObject("Social").AddComponent<SocialNetworkStatusMonitoring>().SendMessage("OnApplicationPause", false);

            GameWorld.Instance.Reconnect();

            Assert.True(Game.Until(() => GameWorld.Instance.IsLoggedIn));
            // 3.5 seconds after login no confirmation dialog may be open, so resuming at launch
            // must not prompt for a reconnect.
            EngineLoop.RunSeconds(3.5f);
            Assert.Null(Object.FindObjectOfType<ConfirmationWindow>());
        }

        [Fact]
        public void RateUsAnswersReachTheServerAndRatedOpensTheStore()
        {
            var world = SignedIn();
            WindowsScene();
            var before = Game.Server.Received.Length;
            // Store openings and native pop-ups are counted relative to these values, not from
            // zero.
            var stores = AppNative.StoreOpenCount;
            var popUps = AppNative.ShownPopUps.Count;
            // Each RateUsResult sent since the baseline, reduced to its NeverShow flag, in send
            // order.
            Func<bool[]> answers = () => Sent<RateUsResult>(before).Select(r => r.NeverShow).ToArray();

            Session().Send(RateUsMessage.From());
            Assert.True(Game.Frames(() => AppNative.ShownPopUps.Count == popUps + 1));
            // Rated must send NeverShow true and open the store; Remind then sends false and opens
            // nothing, giving { true, false } and a single store opening.
            AStormNative.TestOnlyAnswerRateUsPopUp(MessageState.Rated);
            Assert.True(Game.Until(() => answers().Length == 1));
            Session().Send(RateUsMessage.From());
            Assert.True(Game.Frames(() => AppNative.ShownPopUps.Count == popUps + 2));
            AStormNative.TestOnlyAnswerRateUsPopUp(MessageState.Remind);

            Assert.True(Game.Until(() => answers().Length == 2));
            Assert.Equal(new[] { true, false }, answers());
            Assert.Equal(stores + 1, AppNative.StoreOpenCount);
        }

        [Fact]
        public void InfoLayerShowsWhatTheWorldHoldsAndFollowsItsEvents()
        {
            var world = SignedIn();
            var layer = new GameObject("InfoLayer").transform;
            // The layer stays inactive while its parts are attached, because Unity runs Awake and
            // OnEnable on an inactive object only once it is activated, so the components start
            // with their fields set.
            layer.gameObject.SetActive(false);
            var money = Part<MoneyInfo>(layer);
            Parts<Text>(money, "CopperCoins", "Crystals");
            var coinsAnimator = Part<Animator>(money, "animator");
            var received = Part<Text>(money, "ReceivedCoins");
            var rating = Part<DisplayCurrentRating>(layer);
            Parts<Text>(rating, "RatingCurrentValue");
            var name = Part<DisplayPlayerName>(layer);
            Parts<Text>(name, "PlayerNameText");
            var connection = Part<DisplayConnectionState>(layer);
            connection.OnlineState = Sprite.Create(null, new Rect(), Vector2.zero);
            connection.OfflineState = Sprite.Create(null, new Rect(), Vector2.zero);
            var offline = Part<EnableObjectOnDisconnect>(layer);
            Parts<RectTransform>(offline, "Object");
            var battery = Part<BatteryInfo>(layer);
            // The full battery sprite reuses the online sprite; only its identity is compared.
            battery.FullLevelImage = connection.OnlineState;

            layer.gameObject.SetActive(true);
            EngineLoop.RunFrame();
            // Coins, crystals and rating as the signed-in world holds them.
            Assert.Equal(new[] { "1000", "100", "1000" }, new[] { money.CopperCoins.text, money.Crystals.text, rating.RatingCurrentValue.text });
            Assert.Same(connection.OnlineState, connection.GetComponent<Image>().sprite);
            Assert.False(offline.Object.activeSelf);
            Assert.Same(battery.FullLevelImage, battery.GetComponent<Image>().sprite);

            var session = Session();
            // From(50, 1050) is a gain of 50 to a total of 1050, shown as +50 in ReceivedCoins and
            // 1050 in CopperCoins, with the CoinsReceived trigger set.
            session.Send(CoinsChangedMessage.From(50, 1050));
            session.Send(new CurrentRatingMessage { Value = 1020 });
            world.Player.NotifyNewPlayerName(SetupPlayerName.From("Hero"));
            Assert.True(Game.Frames(() => name.PlayerNameText.text == "Hero"));
            Assert.Equal(new[] { "1050", "+50", "1020" }, new[] { money.CopperCoins.text, received.text, rating.RatingCurrentValue.text });
            Assert.True(coinsAnimator.IsTriggerSet("CoinsReceived"));

            // Closing the session drops the connection: the offline object appears and the
            // indicator switches to the offline sprite.
            session.Close();
            Assert.True(Game.Frames(() => offline.Object.activeSelf));
            Assert.Same(connection.OfflineState, connection.GetComponent<Image>().sprite);
            NoErrors();
        }

        [Fact]
        public void IntroSecondTapLoadsTheBearTutorialThroughTheLoadingScreen()
        {
            SignedIn();
            LoadingScreen();
            EngineLoop.RegisterScene("TutorialBear", null);
            var intro = new GameObject("Intro").AddComponent<IntroScene>();
            Parts<RectTransform>(intro, "SkipIntro");
            Part<SceneProxyManager>(intro, "SceneManager");

            EngineLoop.RunFrame();
            // The skip control is hidden until the first tap. That tap only reveals it and leaves
            // the active scene unchanged after a frame; only the second tap loads TutorialBear.
            Assert.False(intro.SkipIntro.activeSelf);
            intro.OnPointerClick(null);
            Assert.True(intro.SkipIntro.activeSelf);
            EngineLoop.RunFrame();
            Assert.Equal("", SceneManager.GetActiveScene().name);
            intro.OnPointerClick(null);

            Assert.True(Game.Frames(() => SceneManager.GetActiveScene().name == "TutorialBear"));
            NoErrors();
        }

        [Fact]
        public void TheLoadingScreenLoadsTheSceneAskedForAfterItDroppedOneOffline()
        {
            var world = SignedIn();
            LoadingScreen();
            EngineLoop.RegisterScene("WorldMap", null);
            EngineLoop.RegisterScene("GroupCamp", null);
            Session().Close();
            // The world goes offline before the first request.
            Assert.True(Game.Frames(() => !world.IsOnline));
            AsyncLevelLoader.LoadSceneUsingLoadingScreen("WorldMap");
            // While offline, the loader stays on the loading screen and drops the WorldMap request
            // instead of keeping it pending.
            Assert.True(Game.Frames(() => SceneManager.GetActiveScene().name == AsyncLevelLoader.LoadingScreenSceneName && AsyncLevelLoader.SceneToLoad == ""));

            world.Reconnect();
            Assert.True(Game.Until(() => world.IsLoggedIn));
            AsyncLevelLoader.LoadSceneUsingLoadingScreen("GroupCamp");

            // The test waits until the loading screen is left, then checks the name, which shows
            // GroupCamp was loaded and not the dropped WorldMap.
            Assert.True(Game.Frames(() => SceneManager.GetActiveScene().name != AsyncLevelLoader.LoadingScreenSceneName));
            Assert.Equal("GroupCamp", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void ShadowTutorialFollowsTheTutorialStateAndLetsTapsThrough()
        {
            var world = SignedIn();
            WindowsScene();
            Part<Text>(Prefab<PlayerNotificationWindow>(PrefabName.PlayerNotificationWindow), "Text");
            new GameObject("EventSystem").AddComponent<EventSystem>();
            var tapped = 0;
            var button = new GameObject("Button", typeof(RectTransform)).AddComponent<Image>();
            button.gameObject.AddComponent<Button>().onClick.AddListener(() => tapped++);
            var layer = new GameObject("TutorialLayer", typeof(RectTransform));
            // The layer is enabled only after both tutorials, their animators and their shadows
            // are set up, so they start with every field in place.
            layer.SetActive(false);
            var tutorial = layer.AddComponent<WorldMapTutorial>();
            var animator = Part<Animator>(tutorial, "animator");
            animator.Play("Idle");
            var shadow = Part<RaycastThroughUi>(tutorial, "throughUiCaster");
            shadow.gameObject.AddComponent<Image>();
            var camp = Part<GroupCampTutorial>(layer.transform);
            var campAnimator = Part<Animator>(camp, "animator");
            campAnimator.Play("Idle");
            Part<RaycastThroughUi>(camp, "throughUiCaster");
            layer.SetActive(true);

            // The world map tutorial fires a trigger named after the tutorial's current state, and
            // the camp tutorial on the same layer fires SelectBerserker.
            Assert.True(Game.Frames(() => animator.IsTriggerSet(world.Tutorial.CurrentState.ToString())));
            Assert.True(campAnimator.IsTriggerSet(TutorialTriggers.SelectBerserker));
            // A tap on the shadow reaches the button behind it, so tapped becomes 1, and it also
            // sets the Tap trigger.
            shadow.OnPointerClick(Tap());
            Assert.Equal(1, tapped);
            Assert.True(animator.IsTriggerSet("Tap"));

            Session().Send(new TextNotificationDto { Message = "News" });
            // The snapshot arrives behind a notification, so the notification is dismissed before
            // the test waits for the Shadow1 trigger.
            Session().Send(new TutorialSnapshotDto { TutorialState = TutorialState.Shadow1 });
            TapOutside(Window<PlayerNotificationWindow>());
            Assert.True(Game.Frames(() => animator.IsTriggerSet(TutorialState.Shadow1.ToString())));
            NoErrors();
        }

        [Fact]
        public void AShadowTutorialShownAgainTakesEachTapOnce()
        {
            SignedIn();
            new GameObject("EventSystem").AddComponent<EventSystem>();
            var layer = new GameObject("TutorialLayer", typeof(RectTransform));
            layer.SetActive(false);
            var camp = layer.AddComponent<GroupCampTutorial>();
            Part<Animator>(camp, "animator").Play("Idle");
            var shadow = Part<RaycastThroughUi>(camp, "throughUiCaster");
            shadow.gameObject.AddComponent<Image>();
            // Enable, disable, enable shows the tutorial a second time; a single tap must still
            // log ProcessTap exactly once.
            layer.SetActive(true);
            layer.SetActive(false);
            layer.SetActive(true);

            shadow.OnPointerClick(Tap());

            Assert.Single(EngineLoop.LogEntries, e => e.Message == "ProcessTap");
        }

        [Fact]
        public void TooltipsShowTheirTexts()
        {
            EngineLoop.Reset();
            var hand = new GameObject("Hand").AddComponent<HandTooltip>();
            Parts<Animator>(hand, "Animator");
            Parts<RectTransform>(hand, "Pivot");
            var vendor = new GameObject("Vendor").AddComponent<VendorTooltips>();
            Parts<Animator>(vendor, "animator");
            Parts<Text>(vendor, "VendorText");
            Parts<RectTransform>(vendor, "Pivot");
            var target = new GameObject("Target");
            target.transform.position = new Vector3(5, 7, 0);

            EngineLoop.RunFrame();
            // The hand starts hidden. After ShowClickToolTip and two frames it sits on the target
            // at (5, 7, 0) with ShowUp set.
            Assert.True(hand.Hidden);
            hand.ShowClickToolTip(target, TipDirection.HandShowUp);
            EngineLoop.RunFrames(2);
            Assert.False(hand.Hidden);
            Assert.Equal(target.transform.position, hand.transform.position);
            Assert.True(hand.Animator.GetBool(HandTooltip.Animations.ShowUp));

            // The vendor bubble hides at once, and when handed the DidYouHear text it shows the
            // English string for that key.
            vendor.Hide();
            Assert.True(vendor.Hidden);
            vendor.ShowText(TooltipTranslations.GetText(TooltipTranslations.BubbleStates.DidYouHear));
            Assert.False(vendor.Hidden);
            Assert.Equal(StringList.GetString("tutor.DidYouHear", StormSystemLanguage.English), vendor.VendorText.text);

            // A drag from a unit in the world to a card on the canvas: the hand starts at the unit's screen point.
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            // Camera.main finds the camera through its MainCamera tag. The card is a canvas object
            // at (400, 100), and after 1.8 seconds the hand has moved from its start to the card.
            var card = new GameObject("Card", typeof(RectTransform));
            card.transform.position = new Vector3(400, 100);
            hand.ShowDragTooltip(TooltipDragData.FromWorldObject(target), TooltipDragData.FromCanvasObject(card));
            EngineLoop.RunFrame();
            Assert.Equal(new Vector2(1500, 1296), (Vector2)hand.transform.position);
            EngineLoop.RunSeconds(1.8f);
            Assert.Equal(new Vector2(400, 100), (Vector2)hand.transform.position);
            NoErrors();
        }

        [Fact]
        public void TutorialOverlayTakesAButtonForItsStepAndGivesItBack()
        {
            EngineLoop.Reset();
            var overlay = new GameObject("TutorialOverlay", typeof(RectTransform)).AddComponent<TutorialOverlay>();
            var hand = Part<HandTooltip>(overlay, "tooltip");
            Parts<Animator>(hand, "Animator");
            Parts<RectTransform>(hand, "Pivot");
            var panel = new GameObject("Panel", typeof(RectTransform));
            var button = Child(panel, "Shop").AddComponent<Button>();
            var opened = 0;
            var stepDone = 0;
            button.onClick.AddListener(() => opened++);
            EngineLoop.RunFrame();

            // AppendToButton moves the button under the overlay. The first tap runs only the step
            // callback, giving { 1, 0 }, and hands the button back to the panel; after that, taps
            // reach its own onClick, giving { 1, 1 }.
            TutorialOverlay.AppendToButton(button.gameObject, () => stepDone++);
            Assert.Same(overlay.transform, button.transform.parent);
            Tap(button);
            Assert.Equal(new[] { 1, 0 }, new[] { stepDone, opened });
            Assert.Same(panel.transform, button.transform.parent);
            Tap(button);
            Assert.Equal(new[] { 1, 1 }, new[] { stepDone, opened });
            NoErrors();
        }
    }
}
