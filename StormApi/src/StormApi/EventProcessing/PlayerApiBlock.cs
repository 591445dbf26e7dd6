/*
 * Mirrors the player's server state (profile, rating, skill experience) and sends player requests.
 * After the first StormPlayerDto, PlayerInfo and Rating are never replaced: later updates are
 * copied into the same objects, so references held by subscribers stay current. Skill improvement
 * and item upgrade change local state before sending: the level goes up and experience is
 * deducted, and item ids are swapped. Each skill experience change raises a per-skill event and
 * then a unit event for the owning unit, followed by the whole-table event. Most lookups read
 * PlayerInfo, so they need the first StormPlayerDto to have arrived (IsEmpty false).
 */
using System.Linq;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Rating;
using StormTypes.BasicTypes.Reward;
using StormTypes.BasicTypes.Skills;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Items;
using StormTypes.Entities.SkillShared;
using StormTypes.Entities.Units;
using StormTypes.Messages.Bidirectional;
using StormTypes.Messages.FromClient.Ladder;
using StormTypes.Messages.FromClient.Player;
using StormTypes.Messages.FromClient.Player.Units.Inventory;
using StormTypes.Messages.FromClient.RateUs;
using StormTypes.Messages.FromClient.SkillCollection;
using StormTypes.Messages.FromClient.World;
using StormTypes.Messages.FromServer.Basic;
using StormTypes.Messages.FromServer.Ladder;
using StormTypes.Messages.FromServer.Player;
using StormTypes.Messages.FromServer.RateUs;
using StormTypes.SharedFormulas.Skills;
using ImmGate.Base.Events;
using ImmGate.Base.Reflection;
using StormTypes.Entities.Characters;

namespace StormApi.EventProcessing
{
    public sealed class PlayerApiBlock : BaseApiBlock
    {
        /// <summary>
        /// Checks each unit's AvailableSkills in order and returns the first card whose Anchor
        /// matches; leaves card null and returns false when none does.
        /// </summary>
        public bool TryFindSkill(StormSkill skill, out StormCardDto card)
        {
            card = null;
            foreach (var stormUnitDto in PlayerInfo.AvailableUnits)
                foreach (var stormCardDto in stormUnitDto.AvailableSkills)
                    if (stormCardDto.Anchor == skill)
                    {
                        card = stormCardDto;
                        return true;
                    }

            return false;
        }

        #region Events

        public event ImmGateEventHandler<BasicMessage> OnBasicMessage;

        public event ImmGateEventHandler<StormPlayerDto> OnStormPlayerInfo;

        public event ImmGateEventHandler<StormUnitDto> OnUnitInfoUpdated;

        public event ImmGateEventHandler<StormPlayerStatusChanged> OnStormPlayerStatusChanged;

        public event ImmGateEventHandler<LadderStatus> OnLadderStatus;

        public event ImmGateEventHandler<CurrentRatingMessage> OnRatingUpdated;

        public event ImmGateEventHandler<WorldPointRewardDto> OnCommonRewardReceived;

        public event ImmGateEventHandler<SkillExperienceDto> OnSkillsExperienceTableUpdated;

        public event ImmGateEventHandler<StormSkill> OnSkillExperienceUpdated;

        public event ImmGateEventHandler<TextNotificationDto> OnTextNotification;

        public event ImmGateEventHandler<LadderSearchCanceled> OnLadderSearchCanceled;

        public event ImmGateEventHandler<LadderSearchStarted> OnLadderSearchStarted;

        public event ImmGateEventHandler<PlayerNameRequiredMessage> OnChangeNameRequired;

        public event ImmGateEventHandler<ItemsAwardDto> OnNewItemsReceived;

        public event ImmGateEventHandler<NewUnitEnabledDto> OnNewUnitEnabled;

        public event ImmGateEventHandler<RateUsMessage> OnRateUsMessage;

        #endregion Events

        public void NotifyNewPlayerName(SetupPlayerName pname)
        {
            client.SendMessageAsync(pname);
        }

        public bool IsEmpty() => PlayerInfo == null;

        public void NotifyReplaceSkill(SkillReplaceRequest srr)
        {
            client.SendMessageAsync(srr);
        }

        public void NotifyImproveSkill(SkillImproveRequest sir)
        {
            // The default StormSkill means no skill was picked, so nothing is sent.
            if (sir.SkillToImprove == default(StormSkill))
            {
                return;
            }

            // Sends the request only if the locally held card exists and has enough experience, so
            // a request the client sees as unaffordable never leaves it.
            var skill = PlayerInfo.AllAvailableSkills.FirstOrDefault(t => t.Anchor == sir.SkillToImprove);
            if (skill == null) return;
            var skillExperience = GetSkillExperienceInfo(skill);
            if (!skillExperience.IsEnoughExperienceToUpgrade) return;

            // Example: a level 2 card with 150 stored experience and a price of 100 passes the
            // check, is sent, becomes level 3 and leaves 50 experience.
            client.SendMessageAsync(sir);
            skill.Level++;
            SkillExperienceInformation.SkillExperience[sir.SkillToImprove] -= skillExperience.NextLevelExperience;
            // Raises the per-skill and owning-unit events first, then the whole-table event with
            // the changed table.
            DoOnSkillExperienceUpdated(sir.SkillToImprove);
            DoSkillsExperienceTableUpdated(SkillExperienceInformation);
        }

        public void NotifyNewPlayerPreferences(PlayerPreferencesDto preferences)
        {
            // The language is switched locally before the preferences are sent.
            Translations.SetNewLanguage(preferences.PreferedLanguage);
            client.SendMessageAsync(preferences);
        }

        public void NotifyLadderStartSearch()
        {
            client.SendMessageAsync(new LadderStartSearch());
        }
        
        public void NotifyDressUpItem(DressUpItem dressUpItem)
        {
            client.SendMessageAsync(dressUpItem);
        }

        public void NotifyLadderCancelSearch()
        {
            client.SendMessageAsync(new LadderCancelSearch());
        }


        public void NotifyItemUpgradeRequest(ItemUpgradeRequest request)
        {
            // A default result means there is no next level. Local lists are then untouched, as
            // they are when PlayerInfo is null, but the request is still sent.
            var upgradedItem = ItemToSharedItemBlock.GetNextLevelItem(request.item);
            if (upgradedItem != default(StormItem) && PlayerInfo != null)
            {
                PlayerInfo.AvailableItemsIds.Remove(request.item);
                PlayerInfo.AvailableItemsIds.Add(upgradedItem);
                // GetUnitBy returns null if the owner has no unit; then only the player's list changes.
                var unit = GetUnitBy(ItemToSharedItemBlock.ToSharedItem(request.item).Owner);
                if (unit != null)
                {
                    // Removes every copy of the old id on the owning unit before adding the
                    // upgraded one.
                    unit.PickedItemsIds.RemoveAll(t => t == request.item);
                    unit.PickedItemsIds.Add(upgradedItem);
                    DoUnitInfoUpdated(unit);
                }
                DoOnPlayerInfoUpdated();
            }

            client.SendMessageAsync(request);
        }

        public void NotifyReplaceCharacter(ReplaceCharacter ru)
        {
            client.SendMessageAsync(ru);
        }

        public void NotifySceneChanged(SceneChangedMessage scm)
        {
            client.SendMessageAsync(scm);
        }

        public void NotifyRateUsResult(RateUsResult rur)
        {
            client.SendMessageAsync(rur);
        }

        public StormUnitDto GetUnitBy(StormItemDto item)
        {
            // Finds the first unit whose Character equals the item's Owner, or null.
            return PlayerInfo.AvailableUnits.FirstOrDefault(t => t.Character == item.Owner);
        }

        public StormUnitDto GetUnitBy(SharedItemBlock item)
        {
            return PlayerInfo.AvailableUnits.FirstOrDefault(t => t.Character == item.Owner);
        }

        public StormUnitDto GetUnitBy(StormItem item)
        {
            // Converts the item to its shared block to learn its owner, then matches by Character.
            return GetUnitBy(ItemToSharedItemBlock.ToSharedItem(item));
        }

        public StormUnitDto GetUnitBy(StormCharacter character)
        {
            return PlayerInfo.AvailableUnits.FirstOrDefault(t => t.Character == character);
        }
        /// <summary>
        /// Null, so IsEmpty is true, until the server's first StormPlayerDto arrives.
        /// </summary>
        public StormPlayerDto PlayerInfo { get; private set; }

        /// <summary>
        /// Get-only, so this instance lives as long as the block; incoming ratings are copied into
        /// it rather than replacing it.
        /// </summary>
        public CurrentRatingMessage Rating { get; } = new CurrentRatingMessage();

        /// <summary>
        /// Starts empty. An incoming SkillExperienceDto replaces it whole, while scroll rewards and
        /// skill improvement change entries in place.
        /// </summary>
        private SkillExperienceDto SkillExperienceInformation { get; set; } = new SkillExperienceDto();


        public PlayerApiBlock(IPmbMessageEmitter messageEmitter, StormTypes.IStormMessageSender client)
            : base(messageEmitter, client)
        {
            RegisterType<TextNotificationDto>(x => { OnTextNotification?.Invoke(this, x); });
            RegisterType<PlayerNameRequiredMessage>(x => { OnChangeNameRequired?.Invoke(this, x); });
            RegisterType<ItemsAwardDto>(x => { OnNewItemsReceived?.Invoke(this, x); });
            RegisterType<StormPlayerDto>(HandlePlayerInfoUpdate);

            RegisterType<CurrentRatingMessage>(HandleRatingInfoUpdate);
            RegisterType<WorldPointRewardDto>(x =>
            {
                OnCommonRewardReceived?.Invoke(this, x);
                // The reward event is raised before the scrolls are applied, so its handlers still
                // see the old experience values.
                ProcessScrollReward(x.ScrollReward);
            });
            RegisterType<TrainingSummaryMessage>(x =>
            {
                // A training summary raises no event of its own; only its skill experience list is
                // applied.
                ProcessScrollReward(x.SkillExperience);
            });
            RegisterType<SkillExperienceDto>(DoSkillsExperienceTableUpdated);
            RegisterType<BasicMessage>(x => { OnBasicMessage?.Invoke(this, x); });
            RegisterType<StormPlayerStatusChanged>(x => { OnStormPlayerStatusChanged?.Invoke(this, x); });
            RegisterType<LadderStatus>(x => { OnLadderStatus?.Invoke(this, x); });
            RegisterType<LadderSearchCanceled>(x => { OnLadderSearchCanceled?.Invoke(this, x); });
            RegisterType<LadderSearchStarted>(x => { OnLadderSearchStarted?.Invoke(this, x); });
            RegisterType<NewUnitEnabledDto>(x =>
            {
                // Adds the unit only if no unit with the same Character exists, but raises
                // OnNewUnitEnabled either way.
                if(!UnitExists(x))
                    PlayerInfo.AvailableUnits.Add(x.Unit);
                OnNewUnitEnabled?.Invoke(this, x);
            });
            RegisterType<RateUsMessage>(x => { OnRateUsMessage?.Invoke(this, x); });
        }

        public bool TryGetSkillExperienceInfo(StormSkill skill, out SkillExperienceInfo info)
        {
            info = null;
            // Returns false when the player has no card for the skill. Otherwise
            // GetSkillExperienceInfo always builds an object, so the result is true.
            var card = PlayerInfo.AllAvailableSkills.FirstOrDefault(t => t.Anchor == skill);
            if (card == null) return false;
            info = GetSkillExperienceInfo(card);
            return info != null;
        }

        public SkillExperienceInfo GetSkillExperienceInfo(StormCardDto skill)
        {
            var exp = SkillExperienceInformation.SkillExperience;
            // The price depends only on the current level. Current experience is the table entry,
            // or 0 when the skill has none (a skill never rewarded shows 0).
            var price = SkillsSharedFormulas.CalculateNextLevelSkillUpgradePrice(skill.Level);
            return exp.ContainsKey(skill.Anchor)
                ? new SkillExperienceInfo(skill.Level, exp[skill.Anchor], price.ExperienceToUpgrade)
                : new SkillExperienceInfo(skill.Level, 0, price.ExperienceToUpgrade);
        }
        
        private void DoSkillsExperienceTableUpdated(SkillExperienceDto sed)
        {
            // Replaces the table reference before raising, so handlers reading through this block
            // see the new table.
            SkillExperienceInformation = sed;
            OnSkillsExperienceTableUpdated?.Invoke(this, sed);
        }

        private bool UnitExists(NewUnitEnabledDto x)
        {
            var unit = PlayerInfo.AvailableUnits.FirstOrDefault(t => t.Character == x.Unit.Character);
            return unit != null;
        }

        private void HandleRatingInfoUpdate(CurrentRatingMessage msg)
        {
            // Copies the message's members into the existing Rating, but the event passes the
            // incoming message, not Rating.
            Reflection.MapPropertiesWithFieldsTo(msg, Rating);
            DoOnRatingUpdated(msg);
        }

        private void HandlePlayerInfoUpdate(StormPlayerDto stormPlayerDto)
        {
            // The first message is kept as the instance itself; later ones are copied into it, so
            // PlayerInfo keeps the same reference from then on.
            if (PlayerInfo == null)
                PlayerInfo = stormPlayerDto;
            else
                Reflection.MapPropertiesWithFieldsTo(stormPlayerDto, PlayerInfo);
            DoOnPlayerInfoUpdated();
        }

        private void DoOnPlayerInfoUpdated()
        {
            OnStormPlayerInfo?.Invoke(this, PlayerInfo);
        }

        private void DoOnRatingUpdated(CurrentRatingMessage e)
        {
            OnRatingUpdated?.Invoke(this, e);
        }

        private void ProcessScrollReward(System.Collections.Generic.List<ScrollRewardDto> scrolls)
        {
            // An empty list raises nothing, not even the table event.
            if (scrolls.Any())
            {
                foreach (var sc in scrolls)
                {
                    // Each reward's ExpTotal is written with Set, not added to the stored value,
                    // and each skill raises its own events before the single table event.
                    SkillExperienceInformation.SkillExperience.Set(sc.Skill, sc.ExpTotal);
                    DoOnSkillExperienceUpdated(sc.Skill);
                }

                DoSkillsExperienceTableUpdated(SkillExperienceInformation);
            }
        }

        private void DoOnSkillExperienceUpdated(StormSkill skill)
        {
            OnSkillExperienceUpdated?.Invoke(this, skill);
            // Maps the skill to its owner character and then to that character's unit; when no
            // unit matches, only the skill event fires, because DoUnitInfoUpdated ignores null.
            DoUnitInfoUpdated(GetUnitBy(SkillToCharacter.ToSharedSkill(skill).Owner));
        }

        private void DoUnitInfoUpdated(StormUnitDto unit)
        {
            if (unit != null) OnUnitInfoUpdated?.Invoke(this, unit);
        }

        /// <summary>
        /// Immutable snapshot of a skill's level, current experience and experience needed for the
        /// next level.
        /// </summary>
        public sealed class SkillExperienceInfo
        {
            public readonly int NextLevelExperience;

            public readonly int CurrentExperience;

            public readonly int CurrentLevel;

            /// <summary>
            /// True when the level is below the maximum and current experience is at least the
            /// requirement. Example: level 2 with 100 of 100 is true, but 99 of 100 is false.
            /// </summary>
            public bool IsEnoughExperienceToUpgrade => CurrentLevel < SkillsSharedFormulas.MaxAvailableSkillLevel && !(CurrentExperience < NextLevelExperience);

            public SkillExperienceInfo(int skillLevel, int currentExperience, int nextLevelExperience)
            {
                CurrentLevel = skillLevel;
                CurrentExperience = currentExperience;
                NextLevelExperience = nextLevelExperience;
            }
        }
    }
}
