/*
 * Abstract base for game entities. Each instance gets a GameEntityId derived from its runtime
 * type. Its short name and description are kept as LocalizableString values, and their current
 * Value backs ShortName and Description. Subclasses call RegisterVisibleName and
 * RegisterDescription to add text per language, and the implicit conversion lets an entity stand
 * wherever a GameEntityId is expected.
 */
using StormTypes.BasicTypes;
using StormTypes.BasicTypes.Misc;

namespace StormTypes.Entities.Base
{
    public abstract class StormEntity : IStormEntity, IDynamicRuntimeObject, ILocalizableEntity, ILocalizable
    {
        public string Description => LocalizedDescription.Value;

        public string ShortName => LocalizedShortName.Value;

        public LocalizableString LocalizedShortName { get; set; } = new LocalizableString();

        public LocalizableString LocalizedDescription { get; set; } = new LocalizableString();

        /// <summary>
        /// Setup GameEntityId by the runtime type.
        /// </summary>
        protected StormEntity()
        {
            this.uid = GameEntityId.FromType(GetType());

            // ShortName's Value starts empty, so this fills it with the type name, e.g. "Archer"
            // for a class named Archer; a later English name only reaches Value through
            // SetDesiredLanguage.
            RegisterVisibleName(GetType().Name, StormSystemLanguage.English);

            // The description Value stays empty after this, so the first non-empty English
            // RegisterDescription from a subclass sets Description.
            RegisterDescription(string.Empty, StormSystemLanguage.English);
        }

        public virtual void OnCreated()
        {
        }

        protected void RegisterVisibleName(string value, StormSystemLanguage language = StormSystemLanguage.English)
        {
            this.LocalizedShortName.SetAssociation(value, language);
        }

        protected void RegisterDescription(string value, StormSystemLanguage language = StormSystemLanguage.English)
        {
            this.LocalizedDescription.SetAssociation(value, language);
        }

        /// <summary>
        /// Converts an entity to its GameEntityId.
        /// </summary>
        public static implicit operator GameEntityId(StormEntity d)
        {
            // A null entity throws NullReferenceException here.
            return d.uid;
        }

        public GameEntityId uid { get; protected set; }

        public override string ToString()
        {
            return $"ID: {this.uid.UniqueId} VisibleName:{ShortName}";
        }
    }
}
