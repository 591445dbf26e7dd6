/*
 * Serves as the entry point for localized text. A static current language, set through
 * SetNewLanguage, is read at call time by most members, so a change applies to all later lookups
 * without rebuilding anything. Skills and items are resolved through their shared definitions,
 * characters through CharacterStrings, and fixed interface texts through StringList keys. Skill
 * and item names and descriptions return "Translation Missing" when the shared definition is
 * absent or yields null or empty text.
 */
using StormTypes.BasicTypes.Battle.Effects;
using StormTypes.BasicTypes.Battle.Triggers;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Resources;
using StormTypes.Entities;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;
using StormTypes.Entities.SkillShared;

namespace StormTypes.BasicTypes.Strings
{
	public static class Translations
	{
		private const string MissingTranslation = "Translation Missing";
		/// <summary>
		/// This field is public and mutable, and because it is static, one value is shared by every
		/// caller in the process.
		/// </summary>
		public static StormSystemLanguage language = StormSystemLanguage.English;

		public static string ToLocalizedName(this StormSkill s)
		{
			// The skill may be null here. The ?. operator then turns that into a null name, which
			// the next line reports as MissingTranslation.
			var skill = SkillToCharacter.ToSharedSkill(s);
			var translatedName = skill?.GetVisibleName(language);
			return string.IsNullOrEmpty(translatedName) ? MissingTranslation : translatedName;
		}

		public static string ToLocalizedName(this StormItem s)
		{
			var item = ItemToSharedItemBlock.ToSharedItem(s);
			var translatedName = item?.GetVisibleName(language);
			return string.IsNullOrEmpty(translatedName) ? MissingTranslation : translatedName;
		}

		/// <summary>
		/// Requires ToSharedSkill to return a definition. There is no null-conditional here as in
		/// the other methods, so a null result throws NullReferenceException.
		/// </summary>
		public static StormCharacter Owner(this StormSkill s)
		{
			return SkillToCharacter.ToSharedSkill(s).Owner;
		}

		/// <summary>
		/// Wraps the level in a DataForSkillDescription with only SkillLevel set; all other fields
		/// keep their defaults.
		/// </summary>
		public static string ToLocalizedDescription(this StormSkill s, int skillLevel)
		{
			return ToLocalizedDescription(s, new DataForSkillDescription {SkillLevel = skillLevel});
		}

		public static string ToLocalizedDescription(this StormSkill s,
			DataForSkillDescription d)
		{
			var skill = SkillToCharacter.ToSharedSkill(s);
			var translatedName = skill?.FormatDescription(d, language);
			return string.IsNullOrEmpty(translatedName) ? MissingTranslation : translatedName;
		}

		public static string ToLocalizedString(this StormCharacter c, StormSystemLanguage desiredLanguage)
		{
			// A new dictionary is built on each call, so every character lookup runs all thirteen
			// StringList lookups. Characters that are not in the table return their enum name.
			var unitTranslations = CharacterStrings.UnitTranslations(desiredLanguage);
			var tr = unitTranslations;
			if (tr.ContainsKey(c))
				return tr[c];
			if (unitTranslations.ContainsKey(c))
				return unitTranslations[c];
			return c.ToString();
		}

		public static string ToLocalizedString(this StormCharacter c)
		{
			return ToLocalizedString(c, language);
		}

		public static EffectDescription GetBattleEffectDescription(BattleEffectType type)
		{
			var desc = BattleEffectStrings.GetDescription(type);
			desc.UseLanguage(language);
			return desc;
		}

		public static void SetNewLanguage(StormSystemLanguage newLanguage)
		{
			language = newLanguage;
		}

		/// <summary>
		/// Invalid, None and Never produce an empty string, and PlayerTurnStarted produces duration
		/// text. Any other type is shown raw as the enum name, a space and the modifier; for
		/// example, modifier 2 gives "&lt;TypeName&gt; 2".
		/// </summary>
		public static string GetTriggerDescription(StormTriggerDto trigger)
		{
			switch (trigger.TriggerType)
			{
				case BattleTriggerType.Invalid:
					return string.Empty;
				case BattleTriggerType.PlayerTurnStarted:
					return FormatUntilTurnEnds(trigger);
				case BattleTriggerType.None:
					return string.Empty;
				case BattleTriggerType.Never:
					return string.Empty;
				default:
					return string.Concat(trigger.TriggerType, " ", trigger.TriggerModifier);
			}
		}

		private static string FormatUntilTurnEnds(StormTriggerDto trigger)
		{
			// The modifier counts turns: 0 selects "this.turn" and 1 selects "for.1.turn". Any
			// other value, negative ones included, is passed as the single format argument into
			// the "for.n.turns" pattern, so 3 is inserted as 3.
			switch (trigger.TriggerModifier)
			{
				case 0:
					return StringList.GetString("this.turn", language);
				case 1:
					return StringList.GetString("for.1.turn", language);
				default:
					return string.Format(StringList.GetString("for.n.turns", language), trigger.TriggerModifier);
			}
		}
		/// <summary>
		/// Each property below looks up its key with the current language on every read, so the
		/// values follow SetNewLanguage without any caching.
		/// </summary>
		public static string NotEnoughGoldGoToShopToBuy => StringList.GetString("NotEnoughGoldGoToShopToBuy", language);
		public static string NotEnoughMushroomsGoToShopToBuy =>
			StringList.GetString("not.enough.mushrooms.go.to.shop.to.buy", language);
		public static string GoToMarket => StringList.GetString("go.to.market", language);
		public static string BoostForMushrooms => StringList.GetString("boost.for.mushrooms", language);
		public static string ConfirmExchangeRequest => StringList.GetString("confirm.exchange.request", language);
		public static string Level => StringList.GetString("level", language);
		public static string SocialAccountLogoutDetected =>
			StringList.GetString("social.account.logout.detected", language);
		public static string SocialAccountEntranceDetected =>
			StringList.GetString("social.account.entrance.detected", language);
		public static string UseControlPanelToAttachGameCenter =>
			StringList.GetString("use.control.panel.to.attach.game.center", language);
		public static string CurrentActivityWillBeInterrupted =>
			StringList.GetString("current.activity.will.be.interrupted", language);
		public static string MaxLevelEquipment => StringList.GetString("max.level.equipment", language);
		public static string CharacterLevelTtooLow => StringList.GetString("character.level.too.low", language);
		public static string ServerOnMaintenance => StringList.GetString("server.on.maintenance", language);
		public static string LoadingAvailableProfiles => StringList.GetString("loading.available.profiles", language);
		public static string InitializingGameObjects => StringList.GetString("initializing.game.objects", language);
		public static string GameIsOffline => StringList.GetString("game.is.offline", language);
		public static string GameUpdateRequired => StringList.GetString("game.update.required", language);
		public static string LoadingInProgress => StringList.GetString("loading.in.progress", language);
		public static string RetrievingProfileInformation =>
			StringList.GetString("retrieving.profile.information", language);
		public static string TauntGreetings => StringList.GetString("taunt.greetings", language);
		public static string TauntThreat => StringList.GetString("taunt.threat", language);
		public static string TauntWellPlayed => StringList.GetString("taunt.well.played", language);
		public static string TauntThankYou => StringList.GetString("taunt.thank.you", language);
		public static string TauntIncredible => StringList.GetString("tauntIncredible", language);
		public static string TauntWhoops => StringList.GetString("taunt.whoops", language);
		/// <summary>
		/// Looks up any key directly with the current language, for texts that have no dedicated
		/// property.
		/// </summary>
		public static string GetTranslation(string code)
		{
			return StringList.GetString(code, language);
		}
	}
}
