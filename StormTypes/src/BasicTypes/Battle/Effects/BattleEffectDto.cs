/*
 * Carries one battle effect's identity, type, modifier and attached trigger, and builds its
 * display texts on demand. Each text property looks up the translation entry for EffectType and
 * passes one of that entry's fields, together with this object, to
 * BattleEffectStrings.FormatEffectValues. The texts are therefore recomputed on every read and
 * reflect any later change to the fields.
 */
using StormTypes.BasicTypes.Strings;
using StormTypes.Messages.FromClient.Battle;

namespace StormTypes.BasicTypes.Battle.Effects
{
    public sealed class BattleEffectDto
    {
        public BattleEntityId BattleId;
        public BattleEffectType EffectType;
        public int EffectModifier;
        public Triggers.StormTriggerDto AttachedTrigger;

        public string Description
        {
            get
            {
                var desc = Translations.GetBattleEffectDescription(EffectType);
                return BattleEffectStrings.FormatEffectValues(desc.Description, this);
            }
        }
        public string Name
        {
            get
            {
                var desc = Translations.GetBattleEffectDescription(EffectType);
                return BattleEffectStrings.FormatEffectValues(desc.Name, this);
            }
        }

        public string BattleDescription
        {
            get
            {
                var desc = Translations.GetBattleEffectDescription(EffectType);
                return BattleEffectStrings.FormatEffectValues(desc.BattleDescription, this);
            }
        }
    }
}
