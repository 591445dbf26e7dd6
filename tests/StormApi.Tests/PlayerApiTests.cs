using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

using StormApi.EventProcessing;

using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Rating;
using StormTypes.BasicTypes.Reward;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;
using StormTypes.Entities.Units;
using StormTypes.Messages.Bidirectional;
using StormTypes.Messages.FromClient.Player;
using StormTypes.Messages.FromClient.Player.Units.Inventory;
using StormTypes.Messages.FromClient.RateUs;
using StormTypes.Messages.FromClient.SkillCollection;
using StormTypes.Messages.FromClient.World;
using StormTypes.Messages.FromServer.Basic;
using StormTypes.Messages.FromServer.Ladder;
using StormTypes.Messages.FromServer.Player;
using StormTypes.Messages.FromServer.RateUs;
using StormTypes.Messages.FromServer.Resources;

using Xunit;

namespace StormApi.Tests
{
    public class PlayerApiTests
    {
        [Fact]
        public void TheRequiredNameComesBackInThePlayer()
        {
            using (var g = new Game())
            {
                g.Await<StormPlayerDto>(h => g.Player.OnStormPlayerInfo += h, () => g.Player.NotifyNewPlayerName(SetupPlayerName.From("Hero")));

                Assert.Equal("Hero", g.Player.PlayerInfo.PlayerName);
            }
        }

        [Fact]
        public void ImprovingAndReplacingSkillsUpdatesThePlayer()
        {
            using (var g = new Game())
            {
                var unit = g.Player.PlayerInfo.PickedUnits.Single();
                var skill = unit.PickedSkillIds[0];
                var spare = unit.UnpickedSkills.First().Anchor;

                g.Await<ResourcesSnapshotDto>(h => g.Resources.OnResourcesUpdated += h, () => g.Player.NotifyImproveSkill(SkillImproveRequest.From(skill)));
                PlayerApiBlock.SkillExperienceInfo info;
                Assert.True(g.Player.TryGetSkillExperienceInfo(skill, out info));
                Assert.Equal(2, info.CurrentLevel);
                Assert.Equal(5, info.CurrentExperience);
                Assert.Equal(990, g.Resources.Info.Coins);

                g.Await<StormPlayerDto>(h => g.Player.OnStormPlayerInfo += h, () => g.Player.NotifyReplaceSkill(SkillReplaceRequest.From(skill, spare)));
                Assert.Equal(spare, g.Player.PlayerInfo.PickedUnits.Single().PickedSkillIds[0]);
            }
        }

        [Fact]
        public void LadderSearchStartsAndCancels()
        {
            using (var g = new Game())
            {
                var status = new ConcurrentQueue<LadderStatus>();
                g.Player.OnLadderStatus += (s, e) => status.Enqueue(e);

                g.Await<LadderSearchStarted>(h => g.Player.OnLadderSearchStarted += h, g.Player.NotifyLadderStartSearch);
                Assert.Equal(1, Assert.Single(status).RealPlayersInSearch);
                g.Await<LadderSearchCanceled>(h => g.Player.OnLadderSearchCanceled += h, g.Player.NotifyLadderCancelSearch);
            }
        }

        [Fact]
        public void ItemsAreUpgradedAndDressedAndUnitsSwapped()
        {
            using (var g = new Game())
            {
                g.Await<ResourcesSnapshotDto>(h => g.Resources.OnResourcesUpdated += h,
                                                 () => g.Player.NotifyItemUpgradeRequest(ItemUpgradeRequest.Upgrade(StormItem.AzgarBerserkerG0OrdinaryBandage)));
                var berserker = g.Player.GetUnitBy(StormCharacter.AzgarBerserker);
                Assert.Contains(StormItem.AzgarBerserkerG1FurBracers, berserker.PickedItemsIds);
                Assert.DoesNotContain(StormItem.AzgarBerserkerG0OrdinaryBandage, g.Player.PlayerInfo.AvailableItemsIds);
                Assert.Equal(1000 - 105, g.Resources.Info.Coins);
                Assert.Equal(5 - 3, g.Resources.Info.AvailableResources[StormTypes.BasicTypes.Resources.StormResource.Leather]);

                var dress = new DressUpItem { Character = StormCharacter.AzgarBerserker, ItemsToDress = new List<StormItem> { StormItem.AzgarBerserkerG1FurBoots } };
                g.Await<StormPlayerDto>(h => g.Player.OnStormPlayerInfo += h, () => g.Player.NotifyDressUpItem(dress));
                berserker = g.Player.GetUnitBy(StormCharacter.AzgarBerserker);
                Assert.Contains(StormItem.AzgarBerserkerG1FurBoots, berserker.PickedItemsIds);
                Assert.DoesNotContain(StormItem.AzgarBerserkerG0OrdinaryFootwear, berserker.PickedItemsIds);

                var swap = new ReplaceCharacter { OldCharacter = StormCharacter.AzgarBerserker, NewCharacter = StormCharacter.AzgarSlinger };
                g.Await<StormPlayerDto>(h => g.Player.OnStormPlayerInfo += h, () => g.Player.NotifyReplaceCharacter(swap));
                Assert.Equal(StormCharacter.AzgarSlinger, g.Player.PlayerInfo.PickedUnits.Single().Character);
            }
        }

        [Fact]
        public void SceneLanguageAndRateUsReachTheServer()
        {
            using (var g = new Game())
            {
                try
                {
                    g.Player.NotifySceneChanged(SceneChangedMessage.From("WorldMap"));
                    g.Player.NotifyNewPlayerPreferences(new PlayerPreferencesDto { PreferedLanguage = StormSystemLanguage.Russian });
                    g.Player.NotifyRateUsResult(RateUsResult.From(true));

                    Assert.Equal(StormSystemLanguage.Russian, Translations.language);
                    Assert.True(Loopback.Until(() => g.Loop.Server.Received.OfType<SceneChangedMessage>().Any(m => m.Scene == "WorldMap")
                                                     && g.Loop.Server.Received.OfType<PlayerPreferencesDto>().Any(m => m.PreferedLanguage == StormSystemLanguage.Russian)
                                                     && g.Loop.Server.Received.OfType<RateUsResult>().Any(m => m.NeverShow)));
                }
                finally
                {
                    Translations.SetNewLanguage(StormSystemLanguage.English);
                }
            }
        }

        [Fact]
        public void ServerPushesRaiseThePlayerEvents()
        {
            using (var g = new Game())
            {
                var raised = new ConcurrentQueue<object>();
                g.Player.OnNewItemsReceived += (s, e) => raised.Enqueue(e);
                g.Player.OnCommonRewardReceived += (s, e) => raised.Enqueue(e);
                g.Player.OnNewUnitEnabled += (s, e) => raised.Enqueue(e);
                g.Player.OnTextNotification += (s, e) => raised.Enqueue(e);
                g.Player.OnRateUsMessage += (s, e) => raised.Enqueue(e);
                g.Player.OnRatingUpdated += (s, e) => raised.Enqueue(e);
                g.Player.OnStormPlayerStatusChanged += (s, e) => raised.Enqueue(e);
                var skill = g.Player.PlayerInfo.PickedUnits.Single().PickedSkillIds[1];
                var reward = new WorldPointRewardDto { Coins = 7 };
                reward.ScrollReward.Add(new ScrollRewardDto { Skill = skill, ExpDelta = 42, ExpTotal = 42 });

                g.Session.Send(new ItemsAwardDto());
                g.Session.Send(reward);
                g.Session.Send(new NewUnitEnabledDto { Unit = new StormUnitDto { Character = StormCharacter.TorionCrusher } });
                g.Session.Send(new TextNotificationDto { Message = "hello" });
                g.Session.Send(RateUsMessage.From());
                g.Session.Send(new CurrentRatingMessage { Value = 1234 });
                g.Session.Send(StormPlayerStatusChanged.FromOnline("someone"));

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
