/*
 * Tests of the player block against the loopback server, each run in a fresh signed-in Game. Each
 * test either sends a request through the block and waits for the server's push or receipt with
 * Game.Await or Loopback.Until, or pushes messages from the server's session of the player. It
 * then checks the events raised and the state the block keeps.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

using StormApi.EventProcessing;

using StormTypes.BasicTypes.Rating;
using StormTypes.BasicTypes.Reward;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;
using StormTypes.Entities.Units;
using StormTypes.Messages.FromClient.Player.Units.Inventory;
using StormTypes.Messages.FromServer.Basic;
using StormTypes.Messages.FromServer.Player;
using StormTypes.Messages.FromServer.RateUs;

using Xunit;

namespace StormApi.Tests
{
    public class PlayerApiTests
    {
        [Fact]
        public void DressedItemsReplaceTheirType()
        {
            using (var g = new Game())
            {
                // The fur boots go in the same slot as the berserker's ordinary footwear, and the
                // last assertion shows the old boots are gone after the swap.
                var dress = new DressUpItem { Character = StormCharacter.AzgarBerserker, ItemsToDress = new List<StormItem> { StormItem.AzgarBerserkerG1FurBoots } };
                // Waits for the player push that follows the request, so the unit is read only
                // after that push has arrived.
                g.Await<StormPlayerDto>(h => g.Player.OnStormPlayerInfo += h, () => g.Player.NotifyDressUpItem(dress));
                var berserker = g.Player.GetUnitBy(StormCharacter.AzgarBerserker);
                Assert.Contains(StormItem.AzgarBerserkerG1FurBoots, berserker.PickedItemsIds);
                Assert.DoesNotContain(StormItem.AzgarBerserkerG0OrdinaryFootwear, berserker.PickedItemsIds);
            }
        }

        [Fact]
        public void UpgradingAnItemOfACharacterWithoutAUnitSwapsItAndSendsTheRequest()
        {
            using (var g = new Game())
            {
                // The bow is added by hand to the local list of available items, because the
                // bowgirl has no unit for the upgrade to act on.
                g.Player.PlayerInfo.AvailableItemsIds.Add(StormItem.AttarianBowgirlG3RecurveBow);
                g.Player.NotifyItemUpgradeRequest(ItemUpgradeRequest.Upgrade(StormItem.AttarianBowgirlG3RecurveBow));
                // Checked without waiting: the swap to the next-level item happens inside the call
                // itself. Only the request's arrival at the server is polled below.
                Assert.Contains(StormItem.AttarianBowgirlG3RecurveBow.GetNextLevelItem(), g.Player.PlayerInfo.AvailableItemsIds);
                Assert.True(Loopback.Until(() => g.Loop.Server.Received.OfType<ItemUpgradeRequest>().Any()));
            }
        }

        [Fact]
        public void ServerPushesRaiseThePlayerEvents()
        {
            using (var g = new Game())
            {
                // One queue takes all seven handlers, so the wait below counts to seven across
                // every event type together.
                var raised = new ConcurrentQueue<object>();
                g.Player.OnNewItemsReceived += (s, e) => raised.Enqueue(e);
                g.Player.OnCommonRewardReceived += (s, e) => raised.Enqueue(e);
                g.Player.OnNewUnitEnabled += (s, e) => raised.Enqueue(e);
                g.Player.OnTextNotification += (s, e) => raised.Enqueue(e);
                g.Player.OnRateUsMessage += (s, e) => raised.Enqueue(e);
                g.Player.OnRatingUpdated += (s, e) => raised.Enqueue(e);
                g.Player.OnStormPlayerStatusChanged += (s, e) => raised.Enqueue(e);
                // Needs a first unit with at least two picked skills; the scroll reward below
                // credits 42 experience to the second one.
                var skill = g.Player.PlayerInfo.PickedUnits[0].PickedSkillIds[1];
                var reward = new WorldPointRewardDto { Coins = 7 };
                reward.ScrollReward.Add(new ScrollRewardDto { Skill = skill, ExpDelta = 42, ExpTotal = 42 });

                // Sent from the server's session of this player, which Game.Session finds through
                // the world's logged player id.
                g.Session.Send(new ItemsAwardDto());
                g.Session.Send(reward);
                g.Session.Send(new NewUnitEnabledDto { Unit = new StormUnitDto { Character = StormCharacter.TorionCrusher } });
                g.Session.Send(new TextNotificationDto { Message = "hello" });
                g.Session.Send(RateUsMessage.From());
                g.Session.Send(new CurrentRatingMessage { Value = 1234 });
                g.Session.Send(StormPlayerStatusChanged.FromOnline("someone"));

                // After the wait, the new unit, the rating and the skill experience show that the
                // block also folds the pushes into its own state.
                Assert.True(Loopback.Until(() => raised.Count == 7));
                Assert.NotNull(g.Player.GetUnitBy(StormCharacter.TorionCrusher));
                Assert.Equal(1234, g.Player.Rating.Value);
                PlayerApiBlock.SkillExperienceInfo info;
                Assert.True(g.Player.TryGetSkillExperienceInfo(skill, out info));
                Assert.Equal(42, info.CurrentExperience);
            }
        }
    }
}
