using System;
using System.Collections.Generic;
using StormTypes.BasicTypes.Battle.Effects;
using StormTypes.BasicTypes.Misc;
using StormTypes.Entities;

namespace StormTypes.BasicTypes.Strings
{
    /// <summary>
    /// Static class which provide place where all battle effects will have its static definition
    /// You can think about it as Const Array of bunch of important strings related to Battle Effects
    /// </summary>
    public static class BattleEffectStrings
    {
        /// <summary>
        /// Cache map of effect definitions per global Effect ID
        /// Player never see this value this is only internal mechanics
        /// </summary>
        private static readonly Dictionary<BattleEffectType, EffectDescription> cache = new Dictionary<BattleEffectType, EffectDescription>();

        /// <summary>
        /// Each battle effect has modifyer
        /// This const is a placeholder replacement marker pattern for it
        /// </summary>
        private const string EffectModifier = "$EffectModifier";

        /// <summary>
        /// Every setup call below uses Dictionary.Add, so registering the same effect type twice
        /// throws while the type initializer runs and the whole class becomes unusable. Keep each
        /// effect type to exactly one setup call.
        /// </summary>
        static BattleEffectStrings()
        {
            // The call order only decides insertion order. Lookups go by key, so any order works,
            // as long as SetupFallBack runs somewhere in this list.
            SetupSuddenDeath();
            SetupFallBack();
            SetupHealthBuffed();
            SetupWound();
            SetupAttackBuffed();
            SetupStunned();
            SetupParry();
            SetupAttackDeBuffed();
            SetupStayAlive();
            SetupMasked();
            SetupSpeedBuffed();
            SetupSpeedDeBuffed();
            SetupPoisoned();
            SetupRiposte();
            SetupCrippled();
            SetupShieldFromArrows();
            SetupClosedFromArrows();
            SetupProvocate();
        }

        /// <summary>
        /// Each battle effect has simple modifyer value 
        /// That value can belong to different kind of related players or even no  player at all
        /// Role of this method is just format text, which you want to show to user
        /// to be conform to effect modificator value which is associated with it
        /// </summary>
        /// <param name="textBlock">Text which you want to render to user</param>
        /// <param name="e">Effect description dto</param>
        /// <returns>Formatted string for user using given context</returns>
        public static string FormatEffectValues(string textBlock, BattleEffectDto e)
        {
            // Every occurrence of the marker is replaced with the modifier's decimal text. For
            // example, "Lose $EffectModifier hp" with modifier 3 becomes "Lose 3 hp". Text without
            // the marker comes back unchanged.
            return textBlock.Replace(EffectModifier, e.EffectModifier.ToString());
        }

        /// <summary>
        /// Get effect description for given type
        /// </summary>
        /// <param name="type">Effect's Global ID</param>
        /// <returns>Effect description</returns>
        public static EffectDescription GetDescription(BattleEffectType type)
        {
            // An unregistered type falls back to the Invalid entry. That lookup throws
            // KeyNotFoundException only if SetupFallBack was never run.
            if (cache.ContainsKey(type)) return cache[type];
            return cache[BattleEffectType.Invalid];
        }

        /// <summary>
        /// Special effect which represend fallback status/value of whole system
        /// If by any reason effect will has no defintion , it will be rendered as incorrect effect
        /// onlt by this very reason - you have no way to wrongly initiate even this value
        /// </summary>
        private static void SetupFallBack()
        {
            // This entry is the target of every failed lookup in GetDescription, so it has to stay
            // registered under BattleEffectType.Invalid.
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.invalid.name"));
            effect.SetDescriptionTranslations(StringList.GetStringTable("effect.invalid.description"));
            cache.Add(BattleEffectType.Invalid, effect);
        }

        /// <summary>
        /// Set the unit to be unreachabale for targeting for enemy skill.
        /// </summary>
        private static void SetupMasked()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.masked.name"));
            effect.SetDescriptionTranslations(StringList.GetStringTable("effect.masked.description"));
            cache.Add(BattleEffectType.Masked, effect);
        }

        /// <summary>  
        /// In some situations enemy cards will add aggresion to target,
        /// and he/she would attack another target with aggression.
        /// </summary>
        private static void SetupProvocate()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.provocate.name"));
            effect.SetDescriptionTranslations(StringList.GetStringTable("effect.provocate.description"));
            cache.Add(BattleEffectType.Provocate, effect);
        }

        /// <summary>
        /// Set the unit to waste health at the end of each turn. 
        /// </summary>
        private static void SetupPoisoned()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.poison.name"));
            effect.SetDescriptionTranslations(StringList.GetStringTable("effect.poison.description"));
            // The battle description table is built with the same marker that FormatEffectValues
            // replaces later. Change both together.
            effect.SetBattleDescription(StringList.GetStringTable("effect.poison.battle.description", EffectModifier));
            cache.Add(BattleEffectType.Poison, effect);
        }

        /// <summary>
        /// Set the unit to be unable to attack.
        /// </summary>
        private static void SetupSpeedDeBuffed()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.speed.debuffed.name"));
            effect.SetDescriptionTranslations(StringList.GetStringTable("effect.speed.debuffed.description"));
            cache.Add(BattleEffectType.SpeedDebuffed, effect);
        }

        /// <summary>
        /// Set the unit to take damage from arrows.
        /// </summary>
        private static void SetupShieldFromArrows()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.shield.from.arrows.name"));
            effect.SetDescriptionTranslations(StringList.GetStringTable("effect.shield.from.arrows.description"));
            // This effect gets a battle description with the modifier marker. The
            // closed-from-arrows effect below has none, so its BattleDescription stays at the
            // LocalizableString default.
            effect.SetBattleDescription(StringList.GetStringTable("effect.shield.from.arrows.battle.description", EffectModifier));
            cache.Add(BattleEffectType.ShieldFromArrows, effect);
        }

        /// <summary>
        /// Set the unit to be protected from arrows.
        /// </summary>
        private static void SetupClosedFromArrows()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.closed.from.arrows.name"));
            effect.SetDescriptionTranslations(StringList.GetStringTable("effect.closed.from.arrows.description"));
            cache.Add(BattleEffectType.ClosedFromArrows, effect);
        }

        /// <summary>
        /// Set the unit to be able to attack twice per one turn.
        /// </summary>
        private static void SetupSpeedBuffed()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.speed.buffed.name"));
            effect.SetDescriptionTranslations(StringList.GetStringTable("effect.speed.buffed.description"));
            cache.Add(BattleEffectType.SpeedBuffed, effect);
        }

        /// <summary>
        /// Set the unit to stay alive after being wounded.
        /// </summary>
        private static void SetupStayAlive()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.stay.alive.name"));
            effect.SetDescriptionTranslations(StringList.GetStringTable("effect.stay.alive.description"));
            cache.Add(BattleEffectType.StayAlive, effect);
        }

        /// <summary>
        /// At the next end of turn mark setted unit to die from wound.
        /// </summary>
        private static void SetupSuddenDeath()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.sudden.death.name"));
            // No common description is set for sudden death, so Description stays at the default.
            // Only the name and battle text come from the tables.
            effect.SetBattleDescription(StringList.GetStringTable("effect.sudden.death.battle.description", EffectModifier));
            cache.Add(BattleEffectType.SuddenDeath, effect);
        }

        /// <summary>
        /// Set the unit to be unable to do anything.
        /// </summary>
        private static void SetupStunned()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.stunned.name"));
            effect.SetDescriptionTranslations(StringList.GetStringTable("effect.stunned.description"));
            cache.Add(BattleEffectType.Stunned, effect);
        }

        /// <summary> 
        /// At the end of this unit turn it's heal value will change on value.
        /// If heal value is less than zero (the amount of negative health more than current health)
        /// that chances becames equal to attacking with damage = rechangeValue-current unit's health;
        /// </summary>
        private static void SetupHealthBuffed()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.health.buffed.name"));
            // The description and battle keys extend the ".name" key rather than the bare effect
            // prefix, unlike the other effects. The string tables have to use these exact keys.
            effect.SetDescriptionTranslations(StringList.GetStringTable("effect.health.buffed.name.description"));
            effect.SetBattleDescription(StringList.GetStringTable("effect.health.buffed.name.battle.description", EffectModifier));
            cache.Add(BattleEffectType.HealthBuffed, effect);
        }

        /// <summary>
        /// At the beginning of next turn to this unit attack value will change on value.
        /// </summary>
        private static void SetupAttackDeBuffed()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.attack.debuffed.name"));
            // Like attack buffed, this effect sets only a name and a battle description, so its
            // Description stays at the default.
            effect.SetBattleDescription(StringList.GetStringTable("effect.attack.debuffed.battle.description", EffectModifier));
            cache.Add(BattleEffectType.AttackDebuffed, effect);
        }

        /// <summary>
        /// At the beginning of next turn to this unit attack value will change on value.
        /// </summary>
        private static void SetupAttackBuffed()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.attack.buffed.name"));
            effect.SetBattleDescription(StringList.GetStringTable("effect.attack.buffed.battle.description", EffectModifier));
            cache.Add(BattleEffectType.AttackBuffed, effect);
            
        }

        /// <summary>
        /// At the end of this unit next turn it's health value will change on value.
        /// </summary>
        private static void SetupWound()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.wound.name"));
            effect.SetDescriptionTranslations(StringList.GetStringTable("effect.wound.description"));
            effect.SetBattleDescription(StringList.GetStringTable("effect.wound.battle.description", EffectModifier));
            cache.Add(BattleEffectType.Wound, effect);
        }

        /// <summary>
        /// Set the unit to be able to parry next attack.
        /// </summary>
        private static void SetupParry()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.parry.name"));
            effect.SetDescriptionTranslations(StringList.GetStringTable("effect.parry.description"));
            cache.Add(BattleEffectType.Parry, effect);
        }

        /// <summary> 
        /// Set the ripost effect for unit.
        /// At end of the turn he receives damage, 
        /// which were taken by the attacking target during its turn.
        /// </summary>
        private static void SetupRiposte()
        {
            var effect = new EffectDescription();
            effect.SetNameTranslations(StringList.GetStringTable("effect.riposte.name"));
            effect.SetDescriptionTranslations(StringList.GetStringTable("effect.riposte.description"));
            effect.SetBattleDescription(StringList.GetStringTable("effect.riposte.battle.description", EffectModifier));
            cache.Add(BattleEffectType.Riposte, effect);
        }

        /// <summary>
        /// Decrease max heatlh and damage which unit deals at the same corraction factor.
        /// </summary>
        private static void SetupCrippled()
        {
            var effect = new EffectDescription();
            // The first letter of "rippled" in these keys is a non-ASCII character. A key retyped
            // with a plain 'c' will not match this lookup.
            effect.SetNameTranslations(StringList.GetStringTable("effect.ñrippled.name"));
            effect.SetDescriptionTranslations(StringList.GetStringTable("effect.ñrippled.description"));
            cache.Add(BattleEffectType.Crippled, effect);
        }
    }
     
}
