// Stands in for the game server: one player's state, kept in memory.
using System.Collections.Generic;
using System.Linq;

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
        /// A new player: one unit with its character's skills, a little of each resource, the first
        /// camp's points with the first open for research, the tutorial at its start.
        /// </summary>
        public PlayerState(string deviceId)
        {
            Id = "player-" + deviceId;
            Profile.PlayerName = "Player";
            var unit = new StormUnitDto { Character = StormCharacter.AzgarBerserker, BaseHealth = 100 };
            unit.AvailableSkills.AddRange(unit.Character.ToAvailableSkill()
                                              .Select(s => new StormCardDto { Anchor = s.Anchor, Level = 1, Cost = s.ApCost }));
            unit.PickedSkillIds.AddRange(unit.AvailableSkills.Take(CharactersSharedFormulas.MaxSkillsCanBePickedPerUnit).Select(s => s.Anchor));
            Profile.AvailableUnits.Add(unit);
            Profile.PickedUnitsIds.Add(unit.Character);

            Resources.Coins = 100;
            Resources.Mushrooms = 10;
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
        }

        /// <summary>
        /// What the server pushes after AuthSuccess, in this order.
        /// </summary>
        public IEnumerable<ProtocolMessageBase> InitialState()
        {
            return new ProtocolMessageBase[] { Profile, Resources, Map, RewardInfo, Tutorial, SkillExperience, Rating, Achieves, Quests, Shop, Training };
        }
    }
}
