using UnityEngine;

namespace Assets.ThirdParty.Zenlenia.Unity.Localization
{
    /// <summary>
    /// The language the game shows its texts in; English until SetLanguage is called.
    /// </summary>
    public static class TextLocalization
    {
        private static SystemLanguage currentLanguage = SystemLanguage.English;

        public static SystemLanguage CurrentLanguage
        {
            get { return currentLanguage; }
        }

        public static void SetLanguage(SystemLanguage language)
        {
            currentLanguage = language;
        }
    }
}
