/*
 * Maps each tutorial speech bubble state to a localization text code and looks up its text in the
 * current language. The static constructor fills the table once, before the class is first used,
 * and GetText reads from it. Every state in the enum is registered, each under "tutor." followed
 * by its own name.
 */
using System.Collections.Generic;
using Assets.ThirdParty.Zenlenia.Unity.Localization;
using StormTypes.Entities;
using UnityEngine;

namespace Assets.Scripts.Shared.Tooltips
{
    public static class TooltipTranslations
    {
        /// <summary>
        /// A new state also needs a registration in the static constructor; otherwise GetText
        /// throws for it at the dictionary lookup.
        /// </summary>
        public enum BubbleStates
        {
            WhoIsThis,
            DidYouHear,
            YouCanStillAttack,
            YouCanStillUseSkill,
            ItsCaveBear,
            WalletOrLife,
            BetterCheckYours,
            LetsUseEaseSkill,
            BerserkerInRage,
            Woaw,
            RageEffectReady,
            NewSkillReady,
            TapToReadText,
            CanHitTwoTargetsAtSameTimeNow,
            AttackOfEnemiesNowNotTerrible,
            SwitchTurn,
            TwiceThinkBeforeUseIt,
            NotEnoughActionPoints,
            DamnedBandits,
            WeAreNotTheBandits,
            ShutUpToTheBattle,
            AsYouSay
        }

        /// <summary>
        /// Keyed by state and holding text codes rather than texts, so the language is chosen only
        /// when GetText runs.
        /// </summary>
        private static readonly Dictionary<BubbleStates, string> values;

        static TooltipTranslations()
        {
            values = new Dictionary<BubbleStates, string>();

            RegisterTranslation(BubbleStates.DidYouHear, "tutor.DidYouHear");
            RegisterTranslation(BubbleStates.WalletOrLife, "tutor.WalletOrLife");
            RegisterTranslation(BubbleStates.BetterCheckYours, "tutor.BetterCheckYours");
            RegisterTranslation(BubbleStates.Woaw, "tutor.Woaw");
            RegisterTranslation(BubbleStates.LetsUseEaseSkill, "tutor.LetsUseEaseSkill");
            RegisterTranslation(BubbleStates.WhoIsThis, "tutor.WhoIsThis");

            RegisterTranslation(BubbleStates.BerserkerInRage, "tutor.BerserkerInRage");
            RegisterTranslation(BubbleStates.YouCanStillAttack, "tutor.YouCanStillAttack");
            RegisterTranslation(BubbleStates.ItsCaveBear, "tutor.ItsCaveBear");
            RegisterTranslation(BubbleStates.NewSkillReady, "tutor.NewSkillReady");
            RegisterTranslation(BubbleStates.RageEffectReady, "tutor.RageEffectReady");
            RegisterTranslation(BubbleStates.TapToReadText, "tutor.TapToReadText");
            RegisterTranslation(BubbleStates.CanHitTwoTargetsAtSameTimeNow, "tutor.CanHitTwoTargetsAtSameTimeNow");
            RegisterTranslation(BubbleStates.AttackOfEnemiesNowNotTerrible, "tutor.AttackOfEnemiesNowNotTerrible");
            RegisterTranslation(BubbleStates.YouCanStillUseSkill, "tutor.YouCanStillUseSkill");
            RegisterTranslation(BubbleStates.SwitchTurn, "tutor.SwitchTurn");
            RegisterTranslation(BubbleStates.TwiceThinkBeforeUseIt, "tutor.TwiceThinkBeforeUseIt");
            RegisterTranslation(BubbleStates.NotEnoughActionPoints, "tutor.NotEnoughActionPoints");
            RegisterTranslation(BubbleStates.DamnedBandits,"tutor.DamnedBandits");
            RegisterTranslation(BubbleStates.WeAreNotTheBandits, "tutor.WeAreNotTheBandits");
            RegisterTranslation(BubbleStates.ShutUpToTheBattle, "tutor.ShutUpToTheBattle");
            RegisterTranslation(BubbleStates.AsYouSay, "tutor.AsYouSay");
        }

        public static string GetText(BubbleStates state)
        {
            // TextLocalization's language is turned into the game's own language by name; a
            // language with no same-named game language becomes Unknown.
            var lang = TextLocalization.CurrentLanguage.ToStormLanguage();
            // For example, Woaw looks up "tutor.Woaw" in StringList for that language.
            return StringList.GetString(values[state], lang);
        }

        public static void RegisterTranslation(BubbleStates state, string englishText, string russianText)
        {
        }

        public static void RegisterTranslation(BubbleStates state, string textCode)
        {
            // The indexer overwrites, so registering a state twice keeps the last code.
            values[state] = textCode;
        }
    }
}
