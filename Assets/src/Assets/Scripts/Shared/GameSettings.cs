/*
 * Keeps the player's options in PlayerPrefs and applies them: volumes go to the audio engine, the
 * language to both translation systems, and the notifications flag stays in a static field.
 * LoadSettings reads each stored value with a default. It then limits the language to English,
 * Russian or French, and ends by calling SetLanguage, which writes the language key back and
 * saves. SaveSettings stores the volumes and the flag but not the language, since SetLanguage
 * already saves it on every change.
 */
using Assets.Scripts.AudioEngine;
using System;
using StormTypes.BasicTypes.Map;
using StormTypes.BasicTypes.Misc;
using Assets.ThirdParty.Zenlenia.Unity.Localization;
using StormTypes.BasicTypes.Strings;
using UnityEngine;

namespace Assets.Scripts.Shared
{
    public static class GameSettings
    {
		public static bool Notifications = true;

        public static void SaveSettings()
        {
			PlayerPrefs.SetFloat("SoundVolume", StormAudioEngine.SoundVolume);
			PlayerPrefs.SetFloat("MusicVolume", StormAudioEngine.MusicVolume);
			// Stored as 1 or 0 because PlayerPrefs has no bool type; LoadSettings turns it back
			// with Convert.ToBoolean.
			PlayerPrefs.SetInt("Notifications", Convert.ToInt32(Notifications));
			PlayerPrefs.Save();
        }

        public static void SetLanguage(SystemLanguage systemLanguage)
        {
            Translations.SetNewLanguage(systemLanguage.ToStormLanguage());
            TextLocalization.SetLanguage(systemLanguage);

            // The Unity enum's integer is stored, and LoadSettings casts it back, so this key
            // depends on SystemLanguage's numeric values.
            PlayerPrefs.SetInt("Language", (int) systemLanguage);
            PlayerPrefs.Save();
        }

        public static void LoadSettings()
        {
            SetSoundVolume(PlayerPrefs.GetFloat("SoundVolume", 1.0f));
            SetMusicVolume(PlayerPrefs.GetFloat("MusicVolume", 1.0f));

            // With no saved key, the device language is the starting point.
            var savedLanguage = PlayerPrefs.GetInt("Language", (int) Application.systemLanguage);

            var langValue = (SystemLanguage)savedLanguage;

            // Example: a saved or device language of German becomes English here, and SetLanguage
            // below then overwrites the stored key with English.
            if (langValue != SystemLanguage.English && langValue != SystemLanguage.Russian && langValue != SystemLanguage.French)
            {
                langValue = SystemLanguage.English;
            }
            
			// With no key, Notifications keeps its current value, which is true at startup.
			if (PlayerPrefs.HasKey("Notifications"))
            {
                Notifications = Convert.ToBoolean(PlayerPrefs.GetInt("Notifications"));
            }

            SetLanguage(langValue);
        }

        public static void SetMusicVolume(float sliderValue)
        {
            StormAudioEngine.MusicVolume = sliderValue;
        }

        public static void SetSoundVolume(float sliderValue)
        {
            StormAudioEngine.SoundVolume = sliderValue;
        }

        public static WorldCity CentrateOnCity = WorldCity.Blackwold;

        public static SystemLanguage CurrentLanguage
        {
            get { return TextLocalization.CurrentLanguage; }
        }

        /// <summary>
        /// The game's language of the same name; a language the game has no texts in is Unknown.
        /// </summary>
        public static StormSystemLanguage ToStormLanguage(this SystemLanguage language)
        {
            StormSystemLanguage result;
            return Enum.TryParse(language.ToString(), out result) ? result : StormSystemLanguage.Unknown;
        }
    }
}
