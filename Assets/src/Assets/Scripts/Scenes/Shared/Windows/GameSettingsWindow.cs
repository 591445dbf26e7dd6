/*
 * Settings panel for volume, language and notifications. ShowModal, called on a launcher instance,
 * puts SettingsPrefab on the overlay through ApiWindowManager, loads saved settings and fills the
 * new instance's controls. The new instance's own handlers then react to those controls. Volume
 * changes go straight to StormAudioEngine and the notifications toggle to GameSettings. Choosing a
 * different language asks for confirmation, then stores it, tells the server and reconnects.
 * Settings are saved when the object is destroyed.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.AudioEngine;
using Assets.ThirdParty.Zenlenia.Unity.Localization;
using Assets.Scripts.Scenes.Shared.Windows.Shared;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Messages.Bidirectional;
using StormTypes.Messages.FromServer.Tutorial;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows
{
    public class GameSettingsWindow : MonoBehaviour
    {
        public GameObject SettingsPrefab;

        GameObject window;

        GameObject parent;

        public Slider SoundSlider;

        public Slider MusicSlider;

        public Toggle English;

        public Toggle Russian;

        public Toggle French;

        public Toggle Notifications;

        public void ShowModal() {

            // A launcher with no prefab assigned does nothing.
            if (SettingsPrefab != null) {
                window = ApiWindowManager.PrefabToOverlayScreen(SettingsPrefab);

                // Loaded before the controls below read their values.
                Assets.Scripts.Shared.GameSettings.LoadSettings();


                // The controls are filled on the new instance, not on this launcher's own fields.
                var settingsWindow = window.GetComponent<GameSettingsWindow>();
                settingsWindow.SoundSlider.value = StormAudioEngine.SoundVolume;
                settingsWindow.MusicSlider.value = StormAudioEngine.MusicVolume;

                // One toggle per supported language; only the one matching the current language is
                // switched on.
                settingsWindow.English.isOn = TextLocalization.CurrentLanguage == SystemLanguage.English;
                settingsWindow.Russian.isOn = TextLocalization.CurrentLanguage == SystemLanguage.Russian;
                settingsWindow.French.isOn = TextLocalization.CurrentLanguage == SystemLanguage.French;

                settingsWindow.Notifications.isOn = Assets.Scripts.Shared.GameSettings.Notifications;

                window.SetActive(true);
            }
        }

        public void OnMusicSliderChanges(float sliderValue)
        {
            StormAudioEngine.MusicVolume = sliderValue;
        }

        public void OnSoundSliderChanges(float sliderValue)
        {
            StormAudioEngine.SoundVolume = sliderValue;
        }

        public void OnEnglishLanguageChanged(bool selected)
        {
            // Only a toggle turning on acts; turning one off does nothing.
            if (selected)
            {

                SetupNewLanguage(SystemLanguage.English, StormSystemLanguage.English);

            }
        }

        /// <summary>
        /// Choosing the language already set does nothing. Otherwise the Yes action stores it,
        /// sends it as PreferedLanguage and reconnects; no cancel action is passed, so No changes
        /// nothing.
        /// </summary>
        static void SetupNewLanguage(SystemLanguage systemLanguage, StormSystemLanguage stormLanguage)
        {
            if (Assets.Scripts.Shared.GameSettings.CurrentLanguage != systemLanguage)
            {
                ApiWindowManager.ShowDialog(Translations.CurrentActivityWillBeInterrupted, ConfirmationButtons.YesNo, () =>
                {
                    Assets.Scripts.Shared.GameSettings.SetLanguage(systemLanguage);
                    GameWorld.Instance.Player.NotifyNewPlayerPreferences(
                        new PlayerPreferencesDto() {PreferedLanguage = stormLanguage});
                    GameWorld.Instance.Reconnect();
                });
            }
        }

        public void OnRussianLanguageChanged(bool selected)
        {
            if (selected)
            {
                SetupNewLanguage(SystemLanguage.Russian, StormSystemLanguage.Russian);
            }
        }

        public void OnFrenchLanguageChanged(bool selected)
        {
            if (selected)
            {
                SetupNewLanguage(SystemLanguage.French, StormSystemLanguage.French);
            }
        }

        public void OnNotificationsChanged(Toggle _toggle)
        {
            Assets.Scripts.Shared.GameSettings.Notifications = _toggle.isOn;
        }

        /// <summary>
        /// Saves whenever this object is destroyed, including through Close.
        /// </summary>
        void OnDestroy()
        {
            Assets.Scripts.Shared.GameSettings.SaveSettings();
        }

        public void Close() {

            DestroyObject(gameObject);
        }
    }

}
