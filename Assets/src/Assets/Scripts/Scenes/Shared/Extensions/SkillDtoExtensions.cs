/*
 * Helpers on skill cards. Experience info and gold affordability are read from the game world's
 * player and resources. The icon overloads for the card DTO types all pass their Anchor skill to
 * the StormSkill overload, which loads a prefab and reads its Image sprite.
 */
using Assets.Scripts.DressBuilders;
using Assets.Scripts.GameEntities;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormApi.EventProcessing;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.Entities.SkillShared;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Extensions
{
    public static class SkillDtoExtensions
    {
        public static PlayerApiBlock.SkillExperienceInfo ToExperienceInfo(this StormCardDto card)
        {
            return GameWorld.Instance.Player.GetSkillExperienceInfo(card);
        }

        public static bool HasEnoughGoldToUpgrade(this StormCardDto card)
        {
            var goldToUpgrade = card.GoldToUpgrade;
            // Coins exactly equal to the cost count as enough.
            return GameWorld.Instance.Resources.Info.Coins >= goldToUpgrade;
        }

        public static Sprite ToIcon(this StormBattleCardDto card)
        {
            return card.Anchor.ToIcon();
        }

        public static Sprite ToIcon(this StormCardBaseDto card)
        {
            return card.Anchor.ToIcon();
        }

        public static Sprite ToIcon(this StormCardDto card)
        {
            return card.Anchor.ToIcon();
        }

        public static Sprite ToIcon(this StormSkill skill)
        {
            // Looks the prefab up by the skill's string form first, then falls back to the
            // UnknownSkill prefab; null comes back only when both lookups find nothing.
            var prefab = skill.ToString().LoadUsingGameId();

            if (prefab == null)
                prefab = PrefabName.UnknownSkill.LoadUsingPrefabName();

            if (prefab != null)
            {
                // The sprite is taken from an Image component on the prefab root, so a prefab
                // without one yields a null image here.
                var image = prefab.GetComponent<Image>();
                return image.sprite;
            }

            return null;
        }
    }
}
