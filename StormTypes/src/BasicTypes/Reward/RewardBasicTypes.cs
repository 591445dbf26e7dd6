/*
 * Server-to-client reward messages: a world point or chest reward with coins, mushrooms, resource
 * and fragment quantities and scroll experience; a daily coin request counter compared against the
 * shared daily limit; item awards that pair a unit with an item; and a training summary listing
 * skill experience. ScrollRewardDto is the per-skill entry reused by both the world point reward
 * and the training summary. The ToString overrides only build readable text, using ToPrettyString
 * for the collections.
 */
using System.Collections.Generic;
using System.Linq;
using StormTypes.Messages.FromClient;
using StormTypes.Messages.FromClient.Battle;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Resources;
using StormTypes.BasicTypes.Shop;
using StormTypes.Entities;
using StormTypes.Entities.SkillShared;
using StormTypes.Entities.Units;
using StormTypes.Messages.FromServer;
using StormTypes.SharedFormulas.Rewards;
using ImmGate.Base.Extensions;
 
namespace StormTypes.BasicTypes.Reward
{
    /// <summary>
    /// This is the chest resource class, which transfers all the data of a coins, scrolls and crystals server reward.
    /// </summary>
    public class WorldPointRewardDto : StormServerMessage
    {
        public int Coins;

        public QuantityDictionary<StormResource> ResourceReward = new QuantityDictionary<StormResource>();

        public QuantityDictionary<ItemFragment> ItemFragments = new QuantityDictionary<ItemFragment>();

        public int Mushrooms;

        public List<ScrollRewardDto> ScrollReward = new List<ScrollRewardDto>();

        public bool ZeroAlpha;

        public ChestType Chest;

        /// <summary>
        /// True as soon as the dictionary holds any entry; the quantities stored in the entries are
        /// not inspected.
        /// </summary>
        public bool ContainResources
        {
            get { return ResourceReward.Any(); }
        }

        public bool ContainFragments
        {
            get { return ItemFragments.Any(); }
        }

        public override string ToString()
        {
            // Each part starts on a new line; ScrollReward, ZeroAlpha and Chest are left out of
            // this text.
            return string.Format("\nResources:{0}, \nItemFragments: {1}, \n{2}: {3}, \n{4}: {5}",
                ResourceReward.ToPrettyString(), ItemFragments.ToPrettyString(), "Coins", Coins, "Mushrooms",
                Mushrooms);
        }
    }

    public class RewardInfoDto : StormServerMessage
    {
        public int CoinRequestsForBattleToday;

        public override string ToString()
        {
            return string.Format("{0}: {1}", "CoinRequestsForBattleToday", CoinRequestsForBattleToday);
        }

        /// <summary>
        /// Uses &gt;= so reaching the limit already counts: with a limit of 3, counts of 3 and 4
        /// return true and 2 returns false.
        /// </summary>
        public bool MustConfirmThatNoMoreCoinsTodayCanBeReceived()
        {
            return CoinRequestsForBattleToday >= RewardSharedFormulas.MaxCoinIssuancesPerDay;
        }
    }

    public class ItemsAwardDto : StormServerMessage
    {
        public List<ItemAwardDto> Items = new List<ItemAwardDto>();
    }

    public class ItemAwardDto : StormServerMessage
    {
        public StormUnitDto Unit;
        public StormEntityDto Item;
    }


    public class TrainingSummaryMessage : StormServerMessage
    {
        public override string ToString()
        {
            return string.Format("{0}: {1}", "SkillExperience", SkillExperience.ToPrettyString());
        }
         
        public List<ScrollRewardDto> SkillExperience = new List<ScrollRewardDto>();
    }

    /// <summary>
    /// One skill's experience entry; ExpDelta and ExpTotal are separate fields, so the total is
    /// carried as sent rather than derived from the delta.
    /// </summary>
    public class ScrollRewardDto
    {
        public StormSkill Skill;
        public int ExpDelta;
        public int ExpTotal;

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}: {3}, {4}: {5}", "Skill", Skill, "ExpDelta", ExpDelta,
                "ExpTotal", ExpTotal);
        }
    }
}
