/*
 * Shows a queue of skill experience rewards one at a time in an animated window. Create builds the
 * window from its prefab and passes the list to SetupFrom. SetupFrom closes at once on a null or
 * empty list; otherwise it clears the character pivot, stores an enumerator over the list and
 * shows the first reward. Each tap outside the scroll-opening animator states moves the enumerator
 * on, and when it runs out Close disposes it and closes the window. Show fills the texts, slider
 * and character model for one reward and flags whether its total experience reaches the next-level
 * price.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Shared.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.Animation;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Reward;
using StormTypes.BasicTypes.Strings;
using StormTypes.SharedFormulas.Skills;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Assets.Scripts.GameEntities;

namespace Assets.Scripts.Scenes.Shared.Windows.WorldMap
{
    public class SkillRewardWindow : BasicWindow
    {

        [SerializeField] private Animator animator;
        [SerializeField] private Animator skillProgressBarAnimator;

        [SerializeField] private GameObject CharacterPivot;

        [SerializeField] private Text ExpNextLevel;
        [SerializeField] private Text CharacterName;
        [SerializeField] private Text ExpDelta;
        [SerializeField] private Image SkillImage;
        [SerializeField] private Text SkillName;
        [SerializeField] private Slider ExpSlider;
        [SerializeField] private Text SkillLevel;

        /// <summary>
        /// Cursor over the list handed to SetupFrom; the list must not change while the window is
        /// open, because a List enumerator throws on MoveNext after the list is modified.
        /// </summary>
        private IEnumerator<ScrollRewardDto> enumerator;

        public SkillRewardWindow() { }

        public static SkillRewardWindow Create(List<ScrollRewardDto> model, bool showScrol = true)
        {
            var window = CreateWindow<SkillRewardWindow>(PrefabName.DropSkill);
            window.SetupFrom(model, showScrol);

            return window;
        }

        public void SetupFrom(List<ScrollRewardDto> model, bool showScrol = true)
        {
            if (model == null || !model.Any())
            {
                CloseWindow();
                return;
            }

            // Picks whether the scroll intro plays; the click handler keys off the intro's
            // animator states.
            animator.SetBool("Scroll", showScrol);
            
            // Removes any character left from an earlier setup before the first reward spawns a
            // new one.
            CharacterPivot.DestroyAllChildrens();

            enumerator = model.GetEnumerator();

            DisplayNextReward();
        }

        private void Show(ScrollRewardDto reward)
        {
            // A skill the player doesn't own yet counts as level 0, so the price is taken for the
            // step up from level 0.
            var level = 0;

            StormCardDto skill;
            if (GameWorld.Instance.Player.TryFindSkill(reward.Skill, out skill))
            {
                level = skill.Level;
            }

            var upgradeTarget = SkillsSharedFormulas.CalculateNextLevelSkillUpgradePrice(level);
            var price = upgradeTarget.ExperienceToUpgrade;

            ExpDelta.text = string.Format("+{0}", reward.ExpDelta);
            ExpNextLevel.text = string.Format("{0}/{1}", reward.ExpTotal, price);
            SkillName.text = reward.Skill.ToLocalizedName();
            SkillLevel.text = Translations.Level + " " + level;
            var owner = reward.Skill.Owner();
            SkillImage.sprite = reward.Skill.ToIcon();
            ExpSlider.maxValue = price;
            ExpSlider.value = reward.ExpTotal;

            CharacterName.text = owner.ToLocalizedString();

            var characterModel = GameWorld.Instance.Player.GetUnitBy(owner);
            // Example: an ExpTotal of 120 against a price of 100 reads "120/100", fills the slider
            // and sets both upgrade flags to true; an ExpTotal of 80 leaves them false.
            var isEnoughExperience = reward.ExpTotal >= price;

            // A unit the player doesn't have gets no model, but its name is still shown.
            if (characterModel != null)
            {
                GameField.SpawnUnitOnCanvas(characterModel, CharacterPivot, true);
            }

            animator.SetBool("SkillUpgradeAvailable", isEnoughExperience);
            skillProgressBarAnimator.SetBool("CanImpruve", isEnoughExperience);
        }

        /// <summary>
        /// While the scroll is opening, a tap only drives the animation; from any other state it
        /// also advances to the next reward, which may close the window.
        /// </summary>
        public override void OnPointerClick(PointerEventData eventData)
        {
            if (animator.IsInState("OpenScroll"))
            {
                animator.SetTrigger("Tap");
                return;
            }

            if (animator.IsInState("ScrollFirst"))
            {
                animator.SetTrigger("Tap");
                return;
            }

            animator.SetTrigger("Tap");

            DisplayNextReward();
        }

        private void DisplayNextReward()
        {
            // A null enumerator means SetupFrom never got a list, so the window just closes.
            if (enumerator == null || !enumerator.MoveNext())
            {
                Close();
                return;
            }

            Show(enumerator.Current);
        }

        private void Close()
        {
            if (enumerator != null)
            {
                enumerator.Dispose();
            }

            CloseWindow();
        }
    }
}
