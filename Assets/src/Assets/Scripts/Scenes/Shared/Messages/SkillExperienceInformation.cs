/*
 * Fills the level label, the experience text and the slider from the card's experience info.
 */
using Assets.Scripts.Scenes.Shared.Extensions;
using StormTypes.BasicTypes.Battle.Skills;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Messages
{
    /// <summary>
    /// Shows a skill's level and its experience towards the next level.
    /// </summary>
    public class SkillExperienceInformation : MonoBehaviour
    {
        [SerializeField]
        private Text Level;

        [SerializeField]
        private Text Experience;

        [SerializeField]
        private Slider ExperienceSlider;

        public void SetupFrom(StormCardDto skill)
        {
            var info = skill.ToExperienceInfo();
            Level.text = info.CurrentLevel.ToString();
            // The text reads current over needed, e.g. "40/100".
            Experience.text = string.Format("{0}/{1}", info.CurrentExperience, info.NextLevelExperience);
            // The maximum is set before the value because Slider clamps value to its range; the
            // other order would clip 40 to a stale smaller maximum.
            ExperienceSlider.maxValue = info.NextLevelExperience;
            ExperienceSlider.value = info.CurrentExperience;
        }
    }
}
