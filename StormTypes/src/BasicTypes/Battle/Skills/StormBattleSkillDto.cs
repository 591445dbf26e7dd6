/*
 * Card messages built on a skill and its level. StormCardBaseDto works out its description, short
 * name and upgrade gold from Anchor and Level each time they are read, so changing either changes
 * them. StormBattleCardDto adds battle data such as target mode, owner, battle id, effects and
 * interactable ids, while StormCardDto adds only an effect list.
 */
using StormTypes.BasicTypes.Battle.Effects;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.SkillShared;
using StormTypes.Messages;
using StormTypes.Messages.FromClient.Battle;
using System.Collections.Generic;

namespace StormTypes.BasicTypes.Battle.Skills
{
    public class StormCardBaseDto : ProtocolMessageBase
    {
        public StormSkill Anchor;
        public int Level;
        public string Description
        {
            get
            {
                return Translations.ToLocalizedDescription(Anchor, Level);
            }
        }
        public int Cost { get; set; }
        public string ShortName
        {
            get
            {
                return Translations.ToLocalizedName(Anchor);
            }
        }
        public GameEntityId uid { get; set; }
        public int GoldToUpgrade
        {
            get
            {
                // Prices the next level: at Level 2 the shared formula is asked for level 3.
                return SharedFormulas.Skills.SkillsSharedFormulas.CalculateSkillUpgradePriceForLevel(Level + 1).GoldToUpgrade;
            }
        }
    }

    public class StormBattleCardDto : StormCardBaseDto
    {
        public CardTarget Target { get; set; }
        public bool Useable { get; set; }
        public BattleEntityId OwnerUnit { get; set; }
        public List<BattleEffectType> EffectList = new List<BattleEffectType>();
        /// <summary>
        /// Battle cards start as Defensive rather than the zero value Invalid.
        /// </summary>
        public StormCardType CardType { get; set; } = StormCardType.Defensive;
        public List<BattleEntityId> Interractables { get; set; } = new List<BattleEntityId>();

        public override string ToString()
        {
            return string.Format("{0}, BattleId: {1}", base.ToString(), BattleId);
        }

        /// <summary>
        /// Aoe and Owner cards apply without a picked target; every other mode, Invalid included,
        /// returns true.
        /// </summary>
        public bool HasTarget()
        {
            if (Target == CardTarget.Aoe) return false;
            if (Target == CardTarget.Owner) return false;

            return true;
        }

        public BattleEntityId BattleId { get; set; }
    }

    public class StormCardDto : StormCardBaseDto
    {
        public List<BattleEffectType> EffectList = new List<BattleEffectType>();
    }
}
