// Stands in for the game server: one player's state, kept in memory.
using System.Collections.Generic;
using System.Linq;

using StormTypes;
using StormTypes.BasicTypes.Inventory;
using StormTypes.BasicTypes.Map;
using StormTypes.BasicTypes.Quests;
using StormTypes.BasicTypes.Rating;
using StormTypes.BasicTypes.Resources;
using StormTypes.BasicTypes.Reward;
using StormTypes.BasicTypes.Skills;
using StormTypes.BasicTypes.Training;
using StormTypes.BasicTypes.WorldMap;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.Entities.Achieves;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;
using StormTypes.Entities.DailyQuests;
using StormTypes.Entities.Shop;
using StormTypes.Entities.SkillShared;
using StormTypes.Entities.Units;
using StormTypes.Messages;
using StormTypes.Messages.FromServer.Player;
using StormTypes.Messages.FromServer.Resources;
using StormTypes.Messages.FromServer.Tutorial;
using StormTypes.Messages.FromServer.World;
using StormTypes.SharedFormulas.Characters;
using StormTypes.SharedFormulas.Items;

namespace StormServer
{
    /// <summary>
    /// The player as the server's messages describe it; handlers change these objects and send
    /// them again.
    /// </summary>
    public sealed class PlayerState
    {
        public readonly string Id;
        public readonly StormPlayerDto Profile = new StormPlayerDto();
        public readonly ResourcesSnapshotDto Resources = new ResourcesSnapshotDto();
        public readonly MapSnapshotDto Map = new MapSnapshotDto();
        public readonly RewardInfoDto RewardInfo = new RewardInfoDto();
        public readonly TutorialSnapshotDto Tutorial = new TutorialSnapshotDto();
        public readonly SkillExperienceDto SkillExperience = new SkillExperienceDto();
        public readonly CurrentRatingMessage Rating = new CurrentRatingMessage();
        public readonly AchievesDto Achieves = new AchievesDto();
        public readonly ActiveQuestsDto Quests = new ActiveQuestsDto();
        public readonly ShopDto Shop = new ShopDto { ShopDaily = new ShopDailyDto() };
        public readonly TrainingTimer Training = new TrainingTimer();

        /// <summary>
        /// A new player: no name yet, two picked units, one in each row, each with its character's
        /// skills and first-tier items, a spare item, a little of each resource and of the first
        /// skill's experience, the first camp's points with the first open for research, the
        /// tutorial at its start, a daily shop and one achievement to claim.
        /// </summary>
        public PlayerState(string deviceId)
        {
            Id = "player-" + deviceId;
            Profile.PlayerName = string.Empty;
            foreach (var character in new[] { StormCharacter.AzgarBerserker, StormCharacter.AzgarSlinger })
            {
                var unit = NewUnit(character, character == StormCharacter.AzgarBerserker ? SlotType.FrontRow : SlotType.BackRow);
                Profile.AvailableUnits.Add(unit);
                Profile.AvailableItemsIds.AddRange(unit.PickedItemsIds);
                Profile.PickedUnitsIds.Add(character);
            }
            Profile.AvailableItemsIds.Add(StormItem.AzgarBerserkerG1FurBoots);
            SkillExperience.SkillExperience.Set(Profile.AvailableUnits[0].PickedSkillIds[0], 10);

            Resources.Coins = 1000;
            Resources.Mushrooms = 100;
            Resources.AvailableResources.Set(StormResource.Cloth, 5);
            Resources.AvailableResources.Set(StormResource.Leather, 5);
            Resources.AvailableResources.Set(StormResource.Iron, 5);

            Map.CurrentCity = WorldCity.IntroCamp;
            for (var i = 1; i <= 4; i++)
            {
                Map.WorldPoints.Add(new WorldPointDto { City = WorldCity.IntroCamp, Index = i, State = i == 1 ? WorldPointState.ReadyForResearch : WorldPointState.Closed });
            }

            Tutorial.TutorialState = TutorialState.BearBattleReady;
            Rating.Value = 1000;
            Quests.QuestList.Add(new QuestInfoDto { Anchor = StormDailyQuest.StillThere, Title = "StillThere", Progress = new QuestProgress { Max = 3 } });
            Shop.ShopDaily.Resources.Add(new DailyShopItemDto { Resource = StormResource.Iron, Amount = 5, Price = 50 });
            Shop.ShopDaily.DailyItemFragment = ItemFragment.Axe;
            Shop.ShopDaily.DailyFragmentCount = 2;
            Shop.ShopDaily.DailyFragmentPrice = 100;
            Shop.AllowedFragments.Add(ItemFragment.Axe);
            Achieves.AchievesList.Add(new AchieveDto { Type = StormAchieve.Fighter, Process = 1, AchieveLevelLevel = new AchieveLevel { Level = 1, RequirementValue = 1, Coins = 50,
                Resource = new QuantityDictionary<StormResource>(), Fragments = new QuantityDictionary<ItemFragment>() } });
        }

        public StormUnitDto Unit(StormCharacter character)
        {
            return Profile.AvailableUnits.FirstOrDefault(u => u.Character == character);
        }

        /// <summary>
        /// Takes the price when the player has all of it; false leaves everything as it was.
        /// </summary>
        public bool TryPay(int coins, int mushrooms = 0, QuantityDictionary<StormResource> resources = null, ItemFragment fragment = ItemFragment.Invalid, int fragments = 0)
        {
            resources = resources ?? new QuantityDictionary<StormResource>();
            if (Resources.Coins < coins || Resources.Mushrooms < mushrooms || resources.Any(r => !Resources.AvailableResources.HasEnoughQuantity(r.Key, r.Value))
                || (fragments > 0 && !Resources.AvailableFragments.HasEnoughQuantity(fragment, fragments)))
            {
                return false;
            }
            Resources.Coins -= coins;
            Resources.Mushrooms -= mushrooms;
            foreach (var r in resources)
            {
                Resources.AvailableResources.Increase(r.Key, -r.Value);
            }
            if (fragments > 0)
            {
                Resources.AvailableFragments.Increase(fragment, -fragments);
            }
            return true;
        }

        private static StormUnitDto NewUnit(StormCharacter character, SlotType row)
        {
            var unit = new StormUnitDto { Character = character, BaseHealth = 100, SlotType = row };
            unit.AvailableSkills.AddRange(character.ToAvailableSkill().Select(s => new StormCardDto { Anchor = s.Anchor, Level = 1, Cost = s.ApCost }));
            unit.PickedSkillIds.AddRange(unit.AvailableSkills.Take(CharactersSharedFormulas.MaxSkillsCanBePickedPerUnit).Select(s => s.Anchor));
            unit.PickedItemsIds.AddRange(character.ToAvailableItems().Where(i => i.Level == ItemsSharedFormulas.ItemMinPossibleLevel).Select(i => i.Anchor));
            return unit;
        }

        /// <summary>
        /// What the server pushes after AuthSuccess, in this order; a player without a name is then
        /// asked for one.
        /// </summary>
        public IEnumerable<ProtocolMessageBase> InitialState()
        {
            var state = new List<ProtocolMessageBase> { Profile, Resources, Map, RewardInfo, Tutorial, SkillExperience, Rating, Achieves, Quests, Shop, Training };
            if (string.IsNullOrEmpty(Profile.PlayerName))
            {
                state.Add(PlayerNameRequiredMessage.Create());
            }
            return state;
        }
    }
}
