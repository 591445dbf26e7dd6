/*
 * Wraps a StormItem for transfer and reads every stat on demand from the shared item cache, so
 * only Anchor travels as data.
 */
using StormTypes.BasicTypes.Strings;

namespace StormTypes.Entities.Items
{
    public class StormItemDto : IHealthBonus, IAttackRate
    {
        public StormItem Anchor;

        public override string ToString()
        {
            return $"{Anchor}";
        }

        /// <summary>
        /// Each property calls ToSharedItem afresh, so an Anchor missing from the cache makes these
        /// getters throw.
        /// </summary>
        public int Level => Anchor.ToSharedItem().Level;
        public int AttackRate => Anchor.ToSharedItem().AttackRate;
        public int ArmorRate => 0;
        public int HealthBonus => Anchor.ToSharedItem().HealthBonus;
        public ItemType ItemType => Anchor.ToSharedItem().ItemType;
        public string ShortName => Translations.ToLocalizedName(Anchor);
        public Characters.StormCharacter Owner => Anchor.ToSharedItem().Owner;
        public bool CanBeWearOn(Characters.StormCharacter owner) => Anchor.ToSharedItem().Owner == owner;
    }
}
