// Stands in for the game server: the player's name, skills, items and units.
using System.Linq;

using StormTypes.Entities.Items;
using StormTypes.Messages.FromClient.Player;
using StormTypes.Messages.FromClient.Player.Units.Inventory;
using StormTypes.Messages.FromClient.SkillCollection;
using StormTypes.Messages.FromServer.Basic;
using StormTypes.SharedFormulas.Items;
using StormTypes.SharedFormulas.Skills;

namespace StormServer
{
    /// <summary>
    /// Each request changes the player's profile and sends it again; one that costs more than the
    /// player has, or names what the player lacks, gets BasicMessage Failed. Scene changes,
    /// preferences and rate-us results need no answer: they are only recorded in Received.
    /// </summary>
    public static class PlayerHandlers
    {
        public static void Register(GameServer server)
        {
            server.On<SetupPlayerName>((s, m) =>
                                       {
                                           s.Player.Profile.PlayerName = m.Name;
                                           s.Send(s.Player.Profile);
                                       });
            server.On<SkillImproveRequest>(OnImproveSkill);
            server.On<SkillReplaceRequest>(OnReplaceSkill);
            server.On<ItemUpgradeRequest>(OnUpgradeItem);
            server.On<DressUpItem>(OnDressUp);
            server.On<ReplaceCharacter>(OnReplaceCharacter);
        }

        public static void Fail(ServerSession session)
        {
            session.Send(BasicMessage.FromBasicType(BasicMessageType.Failed));
        }

        /// <summary>
        /// The next level costs the experience and gold of SkillsSharedFormulas' table. The client
        /// raises the level on the card it holds, so the profile is not sent again.
        /// </summary>
        private static void OnImproveSkill(ServerSession s, SkillImproveRequest m)
        {
            var player = s.Player;
            var skill = player.Profile.AllAvailableSkills.FirstOrDefault(c => c.Anchor == m.SkillToImprove);
            var experience = player.SkillExperience.SkillExperience;
            var price = skill == null ? null : SkillsSharedFormulas.CalculateNextLevelSkillUpgradePrice(skill.Level);
            if (price == null || !experience.HasEnoughQuantity(skill.Anchor, price.ExperienceToUpgrade) || !player.TryPay(price.GoldToUpgrade))
            {
                Fail(s);
                return;
            }
            experience.Increase(skill.Anchor, -price.ExperienceToUpgrade);
            skill.Level++;
            s.Send(player.SkillExperience);
            s.Send(player.Resources);
        }

        private static void OnReplaceSkill(ServerSession s, SkillReplaceRequest m)
        {
            var unit = s.Player.Profile.AvailableUnits.FirstOrDefault(u => u.PickedSkillIds.Contains(m.ReplaceFrom));
            if (unit == null)
            {
                Fail(s);
                return;
            }
            unit.PickedSkillIds[unit.PickedSkillIds.IndexOf(m.ReplaceFrom)] = m.ReplaceTo;
            s.Send(s.Player.Profile);
        }

        /// <summary>
        /// The item becomes its next level, everywhere the player holds it, for that level's price.
        /// </summary>
        private static void OnUpgradeItem(ServerSession s, ItemUpgradeRequest m)
        {
            var player = s.Player;
            var next = m.item.ToSharedItem() == null ? default(StormItem) : m.item.GetNextLevelItem();
            var price = next.ToUpgradePrice();
            if (!player.Profile.AvailableItemsIds.Contains(m.item) || price == null
                || !player.TryPay(price.Coins, 0, price.Resources, price.Fragment.Key, price.Fragment.Value))
            {
                Fail(s);
                return;
            }
            player.Profile.AvailableItemsIds[player.Profile.AvailableItemsIds.IndexOf(m.item)] = next;
            foreach (var unit in player.Profile.AvailableUnits.Where(u => u.PickedItemsIds.Contains(m.item)))
            {
                unit.PickedItemsIds[unit.PickedItemsIds.IndexOf(m.item)] = next;
            }
            s.Send(player.Profile);
            s.Send(player.Resources);
        }

        /// <summary>
        /// Each item takes the place of the unit's item in the same slot.
        /// </summary>
        private static void OnDressUp(ServerSession s, DressUpItem m)
        {
            var unit = s.Player.Unit(m.Character);
            if (unit == null)
            {
                Fail(s);
                return;
            }
            foreach (var item in m.ItemsToDress)
            {
                unit.PickedItemsIds.RemoveAll(i => i.ToSharedItem().ItemType == item.ToSharedItem().ItemType);
                unit.PickedItemsIds.Add(item);
            }
            s.Send(s.Player.Profile);
        }

        private static void OnReplaceCharacter(ServerSession s, ReplaceCharacter m)
        {
            var picked = s.Player.Profile.PickedUnitsIds;
            if (s.Player.Unit(m.NewCharacter) == null || !picked.Contains(m.OldCharacter))
            {
                Fail(s);
                return;
            }
            var at = picked.IndexOf(m.NewCharacter);
            picked[picked.IndexOf(m.OldCharacter)] = m.NewCharacter;
            if (at >= 0)
            {
                picked[at] = m.OldCharacter;
            }
            s.Send(s.Player.Profile);
        }
    }
}
