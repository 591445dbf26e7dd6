/*
 * Describes a battle activity as an urgent message: who emitted it, and whether a card activity
 * started, card activities finished or a player sent a taunt. Factory methods build each case.
 * TauntExtensions turns a BattleTaunt into display text, using entries from Translations for most
 * taunts.
 */
using System;
using StormTypes.BasicTypes;
using StormTypes.Messages.FromClient;
using StormTypes.Messages.FromServer;
using StormTypes.Messages.FromClient.Battle;

namespace StormTypes.Messages.Bidirectional.Battle
{
    public class BattleActivity : StormUrgentMessage
    {
        public enum ActivityType
        {
            CardActivityStarted,
            CardActivitiesDone,
            PlayerTaunt,
        }
        public static BattleActivity From(ActivityType activityType, BattleEntityId emitter) { return new BattleActivity() { Emitter = emitter, Type = activityType }; }

        /// <summary>
        /// Taunts carry the no-entity emitter, whose empty PlayerId makes IsEmpty true so it prints
        /// as "Empty"; Taunt is set only here.
        /// </summary>
        public static BattleActivity FromTaunt(BattleTaunt taunt) { return new BattleActivity() { Emitter = BattleEntityId.SetupFromNoEntity(), Type = ActivityType.PlayerTaunt, Taunt = taunt}; }

        /// <summary>
        /// All fields keep their defaults: Type is CardActivityStarted as the zero-valued member,
        /// and Emitter is a default BattleEntityId with null strings, which also counts as empty.
        /// </summary>
        public static BattleActivity Empty() { return new BattleActivity(); }

        public BattleTaunt Taunt;
        public BattleEntityId Emitter;
        public ActivityType Type;

        public override string ToString()
        {
            // Taunt is not included in this text.
            return $"Emitter: {Emitter}, Type: {Type}";
        }
    }

    public static class TauntExtensions
    {
        public static string ToLocalizedString(this BattleTaunt battleTaunt)
        {
            switch (battleTaunt)
            {
                // Dots maps to a fixed ellipsis rather than a translated string.
                case BattleTaunt.Dots:
                {
                    return "...";
                }
                case BattleTaunt.Greetings:
                {
                    return BasicTypes.Strings.Translations.TauntGreetings;
                }
                case BattleTaunt.ThankYou:
                {
                    return BasicTypes.Strings.Translations.TauntThankYou;
                }
                case BattleTaunt.Threat:
                {
                    return BasicTypes.Strings.Translations.TauntThreat;
                }
                case BattleTaunt.Incredible:
                {
                    return BasicTypes.Strings.Translations.TauntIncredible;
                }
                case BattleTaunt.Whoops:
                {
                    return BasicTypes.Strings.Translations.TauntWhoops;
                }
                case BattleTaunt.WellPlayed:
                {
                    return BasicTypes.Strings.Translations.TauntWellPlayed;
                }
                default:
                {
                    // A taunt without a case, including an undefined numeric value, falls back to
                    // its enum name or number.
                    return battleTaunt.ToString();
                }
            }
        }
    }
}
