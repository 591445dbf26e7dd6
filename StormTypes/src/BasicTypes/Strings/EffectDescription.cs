/*
 * Holds the name, general description and battle description of one effect as three
 * LocalizableString values. Each is filled either from a whole language table or from one string
 * per language, and read back through the properties in the language chosen by UseLanguage.
 * BattleEffectStrings builds one instance per effect type in its static constructor and hands out
 * that cached instance.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.Entities;

namespace StormTypes.BasicTypes.Strings
{
    /// <summary>
    /// Class represent skill description for one ui 
    /// </summary>
    public class EffectDescription
    {
        /// <summary>
        /// Effect name
        /// </summary>
        private readonly LocalizableString name = new LocalizableString();

        /// <summary> 
        /// Battle effect description
        /// </summary>
        private readonly LocalizableString battleDescription = new LocalizableString();

        /// <summary>
        /// Common effect sescription
        /// </summary>
        private readonly LocalizableString description = new LocalizableString();

        /// <summary>
        /// Sets the same language on all three strings so they stay consistent; since
        /// GetDescription returns a shared cached instance, this changes the language for every
        /// caller holding it.
        /// </summary>
        public void UseLanguage(StormSystemLanguage language)
        { 
            name.SetDesiredLanguage(language);
            battleDescription.SetDesiredLanguage(language);
            description.SetDesiredLanguage(language);
        }
        /// <summary>
        /// Effect name
        /// </summary>
        public string Name
        { 
            get
            {
                return name.Value; 
            }
        }

        /// <summary>
        /// Common description
        /// </summary>
        public string Description
        {
            get
            {
                return description.Value; 
            }
        }

        /// <summary>
        /// Battle description
        /// </summary>
        public string BattleDescription
        {
            // Some effects never receive a battle description (Masked) and some no common
            // description (SuddenDeath, AttackBuffed); what Value returns then is up to
            // LocalizableString.
            get
            {
                return battleDescription.Value;
                 
            }
        }

        /// <summary>
        /// The Add methods set one string for one language, defaulting to English, whereas the Set
        /// methods hand over a complete table.
        /// </summary>
        public void AddBattleDescription(string newDescription, StormSystemLanguage language = StormSystemLanguage.English)
        {
            battleDescription.SetAssociation(newDescription, language);
        }

        public void SetNameTranslations(LanguageToStringTable langTable)
        {
            name.SetTranslations(langTable);
        }
        public void SetDescriptionTranslations(LanguageToStringTable langTable)
        {
            description.SetTranslations(langTable);
        }
        /// <summary>
        /// BattleEffectStrings passes tables requested with the $EffectModifier marker here, so the
        /// text may need FormatEffectValues before display.
        /// </summary>
        public void SetBattleDescription(LanguageToStringTable langTable)
        {
            battleDescription.SetTranslations(langTable);
        }

        public void AddName(string newName, StormSystemLanguage language = StormSystemLanguage.English)
        {
            name.SetAssociation(newName, language);
        }
        public void AddDescription(string newDescription, StormSystemLanguage language = StormSystemLanguage.English)
        {
            description.SetAssociation(newDescription, language);
        }
    }
   
}
