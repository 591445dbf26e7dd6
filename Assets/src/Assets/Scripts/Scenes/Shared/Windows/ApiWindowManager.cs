/*
 * Central entry point for showing game windows and overlays. Window helpers build a BasicWindow
 * and pass it to ShowWindow, which records it in a shared static field and calls its Show.
 * Full-screen content instead goes under the object tagged OverlayCanvas, wrapped in its own zone
 * with a shadow. An instance subscribes to GameWorld player, quest, training and battle events in
 * Start and removes them in OnDisable, turning each server message into the matching window. The
 * class also drives the rate-us popup, overlay hiding, and the fight button's choice between a
 * tutorial battle and an opponent search.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Battle;
using Assets.Scripts.Scenes.Battle.Windows;
using Assets.Scripts.Scenes.GroupCamp;
using Assets.Scripts.Scenes.GroupCamp.Inventory;
using Assets.Scripts.Scenes.GroupCamp.SkillCollectionPanel;
using Assets.Scripts.Scenes.Shared.Windows.GroupCamp;
using Assets.Scripts.Scenes.Shared.Windows.Quests;
using Assets.Scripts.Scenes.Shared.Windows.Shared;
using Assets.Scripts.Scenes.Shared.Windows.WorldMap;
using Assets.Scripts.Scenes.Shop;
using Assets.Scripts.Shared;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using ImmGate.Base.Events;
using StormTypes.BasicTypes.Map;
using StormTypes.BasicTypes.Quests;
using StormTypes.BasicTypes.Reward;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Units;
using StormTypes.Messages.FromClient.RateUs;
using StormTypes.Messages.FromServer.Basic;
using StormTypes.Messages.FromServer.Battle;
using StormTypes.Messages.FromServer.Player;
using Assets.RateUsPopUp;
using StormTypes.Messages.FromServer.RateUs;
using StormTypes.Messages.FromServer.Tutorial;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Scenes.Shared.Windows
{
    public class ApiWindowManager : MonoBehaviour
    {

        /// <summary>
        /// Overlay canvas toggled by HideOverley and HideOverleyAndUpdateSkillWnd, both of which
        /// test it for null first; it is separate from the tag lookup in GetOverlayRoot.
        /// </summary>
        public static GameObject OverlayRoot;
        public static bool IsShowMaxPointsReachedConfirmWindow;

        private static UnityEngine.Events.UnityAction sn;

        /// <summary>
        /// Instantiates the prefab already fitted to the overlay canvas, then ShowAsFullScreen
        /// reparents it into a fresh zone above everything else there.
        /// </summary>
        public static GameObject PrefabToOverlayScreen(GameObject prefabToShow)
        {

            var instanceToShow = prefabToShow.InstantiateWithFitTo(GetOverlayRoot());

            return ShowAsFullScreen(instanceToShow);

        }

        /// <summary>
        /// Returns whatever GetComponent&lt;T&gt; finds on the placed instance.
        /// </summary>
        public static T InstantiateAsOverlayFullScreen<T>(GameObject objectToInstantiate)
        {
            var instance = InstantiateAsOverlayFullScreen(objectToInstantiate);
            return instance.GetComponent<T>();
        }

        /// <summary>
        /// Plain Instantiate with no parent; ShowAsFullScreen does all of the placement.
        /// </summary>
        public static GameObject InstantiateAsOverlayFullScreen(GameObject objectToInstantiate)
        {
            var instance = Instantiate(objectToInstantiate);
            ShowAsFullScreen(instance);
            return instance;
        }

        public static GameObject ShowAsFullScreen(GameObject objectToShow)
        {
            // The root is looked up by tag on each call; FindGameObjectWithTag only sees active
            // objects, so it finds nothing while the overlay is hidden.
            var root = GetOverlayRoot();

            // Each shown object gets its own zone, moved to last sibling, so the newest
            // full-screen item draws above earlier ones.
            var newZone = new GameObject("Zone_" + objectToShow.name).FitTo(root);
            newZone.transform.SetAsLastSibling();

            // The shadow goes into the zone first and the object is then made last sibling, so the
            // object draws over its shadow.
            var shadow = PrefabList.InstantiateUsingPrefabName(PrefabName.FullScreenShadow, newZone);

            // worldPositionStays false keeps the object's local layout instead of preserving its
            // world position.
            objectToShow.transform.SetParent(newZone.transform, false);
            objectToShow.transform.SetAsLastSibling();

            objectToShow.ResetPosition();

            return objectToShow;

        }

        private static BasicWindow ShopShopWindowInternal()
        {
            return ShowWindow(ShopScene.Create());
        }

        public void ShowShopWindow()
        {
            ShopShopWindowInternal();
        }

        public static ConfirmationWindow ShowNotEnoughCoinsWindow()
        {
            return
                ShowShopDialog(Translations.NotEnoughGoldGoToShopToBuy);
        }

        /// <summary>
        /// Ok-only dialog whose button is relabelled GoToMarket and opens the shop when clicked;
        /// both not-enough-currency windows share it.
        /// </summary>
        static ConfirmationWindow ShowShopDialog(string text)
        {
            return ShowDialog(text, ConfirmationButtons.Ok, new ConfirmationButtonOption() { ClickAction = () => ShopShopWindowInternal(), ButtonText = Translations.GoToMarket });
        }

        public static ConfirmationWindow ShowNotEnoughMushroomsWindow()
        {
            return
                ShowShopDialog(Translations.NotEnoughMushroomsGoToShopToBuy);
        }

        /// <summary>
        /// Last window passed to ShowWindow, overwritten on each call; the locals named wnd in
        /// ShowDialog and HideOverleyAndUpdateSkillWnd shadow it.
        /// </summary>
        static BasicWindow wnd = null;

        public static ConfirmationWindow ShowDialog(string text, ConfirmationButtons buttons, ConfirmationButtonOption okButtonOption = null, ConfirmationButtonOption cancelButtonOption = null)
        {
            var wnd = ConfirmationWindow.Create(text, buttons, okButtonOption, cancelButtonOption);
            ShowWindow(wnd);
            return wnd;
        }

        /// <summary>
        /// Wraps plain actions in button options with no custom text; ShowMessage comes through
        /// here with only an OK action.
        /// </summary>
        public static ConfirmationWindow ShowDialog(string text, ConfirmationButtons buttons, UnityAction okAction = null, UnityAction cancelAction = null)
        {
            return
                ShowDialog(text, buttons, new ConfirmationButtonOption() { ClickAction = okAction },
                    new ConfirmationButtonOption() { ClickAction = cancelAction });
        }

        public static ConfirmationWindow ShowMessage(string text, UnityEngine.Events.UnityAction buttonAction = null)
        {
            return
                ShowDialog(text, ConfirmationButtons.Ok, buttonAction);
        }

        /// <summary>
        /// Removes the same ten handlers that Start adds, so a disabled manager no longer opens
        /// windows for server messages.
        /// </summary>
        public void OnDisable()
        {
            var events = GameWorld.Instance;
            events.Player.OnBasicMessage -= EventsOnBasicMessage;
            events.Quests.OnQuestCompleted -= QuestsOnOnQuestCompleted;
            events.Training.OnTrainingFinished -= TrainingOnOnTrainingFinished;
            events.Player.OnChangeNameRequired -= Player_OnChangeNameRequired;
            events.Player.OnCommonRewardReceived -= Player_OnCommonRewardReceived;
            events.Player.OnNewItemsReceived -= OnNewItemReceived;

            events.Player.OnNewUnitEnabled -= OnNewUnitEnabled;
            events.Battle.OnBattleFinishedInfo -= WhenBattleFinished;
            events.Player.OnTextNotification -= PlayerOnOnTextNotification;
            events.Player.OnRateUsMessage -= RateUsMessageShow;
        }

        /// <summary>
        /// Each handler subscribed here maps one message type to one window created from that
        /// message.
        /// </summary>
        public void Start()
        {
            var events = GameWorld.Instance;
            events.Training.OnTrainingFinished += TrainingOnOnTrainingFinished;
            events.Player.OnBasicMessage += EventsOnBasicMessage;
            events.Player.OnNewUnitEnabled += OnNewUnitEnabled;
            events.Battle.OnBattleFinishedInfo += WhenBattleFinished;
            events.Player.OnNewItemsReceived += OnNewItemReceived;
            events.Player.OnChangeNameRequired += Player_OnChangeNameRequired;
            events.Quests.OnQuestCompleted += QuestsOnOnQuestCompleted;
            events.Player.OnTextNotification += PlayerOnOnTextNotification;
            events.Player.OnCommonRewardReceived += Player_OnCommonRewardReceived;
            events.Player.OnRateUsMessage += RateUsMessageShow;
        }

        /// <summary>
        /// Shows the native rate-us popup with translated texts, then waits for the native
        /// completion event to learn the player's choice.
        /// </summary>
        private void RateUsMessageShow(object sender, RateUsMessage m)
        {



                var popup= AppNative.ShowRateUsPopUp(Translations.GetTranslation("raite.us.title"),
                                Translations.GetTranslation("raite.us.message"),
                                Translations.GetTranslation("raite.us.review"),
                                Translations.GetTranslation("raite.us.later"),
                                Translations.GetTranslation("raite.us.never"));
                             
        Debug.Log("show RateUsMessage "+ Translations.GetTranslation("raite.us.title"));

             // Subscribed after the popup is shown; the handler removes itself on its first call.
             AStormNative.onRateUSPopupComplete += raiseOnMessagePopupComplete;
        }

        private void raiseOnMessagePopupComplete(MessageState state)
        {
            // Removed before acting, so a single completion is handled once even if the native
            // event fires again later.
            AStormNative.onRateUSPopupComplete -= raiseOnMessagePopupComplete;

            // Rated and Declined both report true to the server, while Remind reports false; Rated
            // also opens the store. Any other state reports nothing, though the handler is already
            // removed.
            switch (state)
            {
                case MessageState.Rated:
                    AppNative.OpenStore();
                    GameWorld.Instance.Player.NotifyRateUsResult(RateUsResult.From(true));
                    break;
                case MessageState.Declined:
                    GameWorld.Instance.Player.NotifyRateUsResult(RateUsResult.From(true));
                    break;
                case MessageState.Remind:
                    GameWorld.Instance.Player.NotifyRateUsResult(RateUsResult.From(false));
                    break;
            }
        }

        private void Player_OnCommonRewardReceived(object sender, WorldPointRewardDto e)
        {

            ShowWindow(RewardWindow.Create(e));

        }

        void PlayerOnOnTextNotification(object sender, TextNotificationDto notification)
        {
            ShowWindow(PlayerNotificationWindow.Create(notification.Message));
        }

        public void ShowDailyQuestsWindow()
        {
            ShowWindow(QuestAndAchivementsWindow.Create());
        }



        /// <summary>
        /// Two-city form; the single-city overload below passes WorldCity.Invalid as cityTo.
        /// </summary>
        public static void ShowTawnInfoWindow(WorldCity cityFrom, WorldCity cityTo)
        {
            ShowWindow(TownsInfoWindow.Create(cityFrom, cityTo));
        }

        public static void ShowTawnInfoWindow()
        {
            ShowWindow(TownsInfoWindow.Create());
        }

        /// <summary>
        /// World-map variant of the town info window, opened by MapFlag clicks.
        /// </summary>
        public static void ShowMapTownInfo(WorldCity city)
        {
           ShowWindow(WorldMapTownInoWindow.Create(city));
        }


        /// <summary>
        /// Opens scrolled to the city, with no travel animation.
        /// </summary>
        public static void ShowTawnInfoWindow(WorldCity city)
        {
            ShowWindow(TownsInfoWindow.Create(city, WorldCity.Invalid));
        }

        private void QuestsOnOnQuestCompleted(object sender, QuestCompletedDto msg)
        {
            ShowWindow(DailyQuestCompleted.Create(msg));
        }

        private void TrainingOnOnTrainingFinished(object sender, TrainingSummaryMessage model)
        {
            ShowWindow(TrainingSummaryWindow.Create(model));
        }

        private void Player_OnChangeNameRequired(object sender, PlayerNameRequiredMessage e)
        {
            ShowWindow(EnterPlayerNameWindow.Create());
        }

        private void EventsOnBasicMessage(object sender, BasicMessage msg)
        {
            // Only VisibleMessage messages reach the player; other basic message types are ignored
            // here.
            if (msg.MessageType == BasicMessageType.VisibleMessage)
            {
                ShowMessage(msg.Message);
            }
        }

        private void OnNewItemReceived(object sender, ItemsAwardDto e)
        {
            ShowWindow(ItemDroppedWindow.From(e));
        }

        private void WhenBattleFinished(object sender, BattleFinishedMessage e)
        {
            ShowWindow(BattleFinishedWindow.From(e));
        }

        /// <summary>
        /// Show window and don't wait until it is closed.
        /// </summary>
        public static BasicWindow ShowWindow(BasicWindow basicWindow)
        {
            // Every window opened through these helpers replaces this shared reference before it
            // is shown.
            wnd = basicWindow;
            wnd.Show();
            return wnd;
        }

        /// <summary>
        /// Show window and don't wait until it is closed.
        /// </summary>
        public static BasicWindow ShowSplashAsFullScreen(BasicWindow wnd)
        {
            // Shows the window on its canvas, then deactivates OverlayRoot through
            // HideOverley(true), which resumes no API events.
            var basicWindow = ShowWindow(wnd);
            HideOverley(true);
            return basicWindow;
        }

        /// <summary>
        /// Unhiding reactivates OverlayRoot and refreshes the SkillsCollectionPanel under it for
        /// the character; unlike HideOverley(false), it does not resume API events. Hiding defers
        /// to HideOverley.
        /// </summary>
        public static void HideOverleyAndUpdateSkillWnd(bool hide, StormCharacter character)
        {
            if (!hide)
            {
                if (OverlayRoot)
                {
                    OverlayRoot.SetActive(true);
                    // Searched only after SetActive(true), since GetComponentInChildren skips
                    // inactive objects by default.
                    var wnd = OverlayRoot.GetComponentInChildren<SkillsCollectionPanel>();
                    wnd.ShowFor(character);
                }
            }
            else
            {
                HideOverley(hide);
            }
        }

        /// <summary>
        /// Hiding only deactivates the overlay; showing reactivates it and resumes API events even
        /// when OverlayRoot is null.
        /// </summary>
        public static void HideOverley(bool hide)
        {
            var overlay = OverlayRoot;

            if (hide)
            {
                if (overlay)
                {
                    overlay.SetActive(false);
                }
            }
            else
            {
                if (overlay)
                {
                    overlay.SetActive(true);
                    
                }
                StormApiWrapper.ResumeApiEvents();
            }
        }

        /// <summary>
        /// Scans all loaded objects, including inactive ones that the tag lookup in GetOverlayRoot
        /// cannot find, and returns the first one tagged OverlayCanvas, or null.
        /// </summary>
        private static GameObject GetHideOverlayRoot()
        {
            var allObj = Resources.FindObjectsOfTypeAll<GameObject>();

            foreach (var overlay in allObj)
            {
                if (overlay.tag == "OverlayCanvas")
                {
                    return overlay;
                }
            }
            return null;
        }

        private static GameObject GetOverlayRoot()
        {
            // Find Overlay canvas
            return GameObject.FindGameObjectWithTag("OverlayCanvas");
        }

        private void OnNewUnitEnabled(object sender, NewUnitEnabledDto e)
        {
            ShowWindow(NewUnitsAvailableWindow.From(e));
        }

        /// <summary>
        /// The prefab is placed on the overlay through PrefabToOverlayScreen, then ShowFor fills it
        /// for the character; Invalid is used when no character is given.
        /// </summary>
        public static void ShowSkillCollectionPanel(StormCharacter character = StormCharacter.Invalid)
        {
            SkillsCollectionPanel.Create(character);
            var panel = PrefabToOverlayScreen(PrefabList.GetPrefabByName(PrefabName.SkillCollectionPanel));

            panel.GetComponent<SkillsCollectionPanel>().ShowFor(character);
        }

        /// <summary>
        /// Placed with ShowAsFullScreen rather than ShowWindow, so this path does not call
        /// BasicWindow.Show.
        /// </summary>
        public static InAppPendingWindow ShowInAppPendingWindow()
        {
            var wnd = InAppPendingWindow.Create();
            ShowAsFullScreen(wnd.gameObject);
            return wnd;
        }

        /// <summary>
        /// Any tutorial state other than TakeFirstReward starts the next tutorial battle and
        /// returns; the opponent search starts only in TakeFirstReward.
        /// </summary>
        public void SearchAndFight()
        {
            if (GameWorld.Instance.Tutorial.CurrentState != TutorialState.TakeFirstReward)
            {
                GameWorld.Instance.Tutorial.StartNextTutorialBattle();
                return;
            }

            var map = GameWorld.Instance.WorldMap;

            // The no-more-coins condition is only logged, and the search starts either way.
            if (map.RewardInfo.MustConfirmThatNoMoreCoinsTodayCanBeReceived())
            {
              

                Debug.Log("NO MORE COINS TODAY!!");
            }

            Scenes.GroupCamp.FightButtonLogic.StartSearchOpponent();

        }

    }
}
