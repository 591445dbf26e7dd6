/*
 * Fills a skill card panel from a card DTO: short name, description, icon and AP cost, plus an
 * effects panel. Both SetupModel overloads share DisplayBasicInfo and UpdateEffectsPanel. Delay,
 * ShockAnimation and Shock effects are filtered out before display, and the info button is shown
 * only when at least one effect remains.
 */
using System.Linq;
using Assets.Scripts.Scenes.Shared.Extensions;
using StormTypes.BasicTypes.Battle.Skills;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Scenes.Battle.Panels;

namespace Assets.Scripts.Scenes.Shared.Windows.Skills
{
    public class SkillInfoWindow : MonoBehaviour
    {

        [SerializeField] private Text ApCost;
        [SerializeField] private GameObject InfoButton;
        [SerializeField] private Image Skillcon;
        [SerializeField] private Text SkillName;
        [SerializeField] private Text SkillDescription;
        [SerializeField] private EffectsPanel EffectsPanel;


        /// <summary>
        /// The battle card DTO is passed to DisplayBasicInfo as a StormCardBaseDto, so one display
        /// routine serves both card types.
        /// </summary>
        public void SetupModel(StormTypes.BasicTypes.Battle.Skills.StormBattleCardDto model)
        {
            DisplayBasicInfo(model);

            UpdateEffectsPanel(model.EffectList);
        }

        /// <summary>
        /// True for the three effect types never listed in the panel: Delay, ShockAnimation and
        /// Shock.
        /// </summary>
        bool EffectMustBeHidden(StormTypes.BasicTypes.Battle.Effects.BattleEffectType effect)
        {
            return
                effect ==  StormTypes.BasicTypes.Battle.Effects.BattleEffectType.Delay ||
                effect == StormTypes.BasicTypes.Battle.Effects.BattleEffectType.ShockAnimation ||
                effect == StormTypes.BasicTypes.Battle.Effects.BattleEffectType.Shock;
        }

        private void UpdateEffectsPanel(System.Collections.Generic.List<StormTypes.BasicTypes.Battle.Effects.BattleEffectType> model)
        {

            // For example [Delay, X] becomes [X] and the info button shows; [Shock] becomes an
            // empty list, the button hides and the panel is given no effects.
            model = model.Where(t => !EffectMustBeHidden(t)).ToList();
            
            InfoButton.SetActive(model.Any());
            this.EffectsPanel.ShowInfoFor(model);
        }

        private void DisplayBasicInfo(StormTypes.BasicTypes.Battle.Skills.StormCardBaseDto model)
        {
            SkillName.text = model.ShortName;
            SkillDescription.text = model.Description;
            Skillcon.sprite = model.ToIcon();
            ApCost.text = model.Cost.ToString();
        }

        /// <summary>
        /// A null model returns early, so the panel keeps whatever it showed before.
        /// </summary>
        public void SetupModel(StormTypes.BasicTypes.Battle.Skills.StormCardDto model)
        {
            if (model == null)
            {
                return;
            }
            DisplayBasicInfo(model);

            UpdateEffectsPanel(model.EffectList);
        }
    }
}
