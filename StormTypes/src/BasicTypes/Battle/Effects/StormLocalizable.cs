/*
 * Holds a short name and a description, each as a LocalizableString keyed by language. AddName and
 * AddDescription register a text for one language, English when none is given. UseLanguage then
 * selects the desired language on both strings, and ShortName and Description read the current
 * Value of each.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.Entities;
using StormTypes.Entities.Base;

namespace StormTypes.BasicTypes.Battle.Effects
{
    public class StormLocalizable : ILocalizable
    {
        public LocalizableString LocalizedShortName { get; } = new LocalizableString();
        public LocalizableString LocalizedDescription { get; } = new LocalizableString();

        /// <summary>
        /// Both strings are switched together so the name and the description never show in
        /// different languages.
        /// </summary>
        public void UseLanguage(StormSystemLanguage language)
        {
            LocalizedDescription.SetDesiredLanguage(language);
            LocalizedShortName.SetDesiredLanguage(language);
        }

        public string ShortName
        {
            get
            {
                return LocalizedShortName.Value;
            }
        }
        public string Description
        {
            get
            {
                return LocalizedDescription.Value;
            }
        }

        public void AddName(string name, StormSystemLanguage language = StormSystemLanguage.English)
        {
            LocalizedShortName.SetAssociation(name, language);
        }

        public void AddDescription(string description, StormSystemLanguage language = StormSystemLanguage.English)
        {
            LocalizedDescription.SetAssociation(description, language);
        }
    }
}
