/*
 * Defines a level-3 Gloves item owned by AttarianBowgirl instead of AzgarBerserker, built the same
 * way from constant property initializers. The wide spacing in the declarations is layout only.
 */
namespace StormTypes.Entities.Items.All.BowGirl
{
    public sealed class AttarianBowgirlG3LeatherBracers : SharedItemBlock
    {
        public override int                          Level        { get; protected set; } = 3;
        public override int                          AttackRate   { get; protected set; } = 0;
        /// <summary>
        /// The 4 health here is 1 less than the AzgarBerserker level-3 bracers' 5, and it rises to
        /// 5 in this character's level-4 bracers.
        /// </summary>
        public override int                       HealthBonus    { get; protected set; } = 4;
        public override ItemType                        ItemType { get; protected set; } = ItemType.Gloves;
        public override Characters.StormCharacter           Owner { get; protected set; } = Characters.StormCharacter.AttarianBowgirl;
        public override StormItem                          Anchor { get; protected set; } = StormItem.AttarianBowgirlG3LeatherBracers;
        /// <summary>
        /// Looked up once per instance from this key when the object is constructed.
        /// </summary>
        protected override BasicTypes.Strings.LanguageToStringTable ShortName             { get; } = StringList.GetStringTable("attarian.bow.girl.G3.leather.bracers");
    }
}
