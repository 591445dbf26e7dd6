/*
 * Drives the collection-screen skill info window, which offers take and improve actions.
 * ShowAsFullScreen instantiates the window, passes the model to SkillInfoWindow, and then
 * configures the UpgradeableSkill component on the same object. SetupFrom stores the card, the
 * collection flag and the parent, fills the description, coin cost and optional experience widget,
 * and sets the animator flags that switch the buttons. Improve checks gold, shows a level-up
 * splash, sends an improve request and refreshes from the stored card. OnEnable repeats that
 * refresh whenever a card is already stored.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.GroupCamp.SkillCollectionPanel;
using Assets.Scripts.Scenes.Shared.Extensions;
using Assets.Scripts.Scenes.Shared.Messages;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shared.Windows.Skills;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.SkillShared;
using UnityEngine;
using UnityEngine.UI;
using StormTypes.Messages.FromClient.SkillCollection;

namespace Assets.Scripts.Scenes.Shared
{
    public class UpgradeableSkill : MonoBehaviour
    {
        [SerializeField]
        private Text Description;

        [SerializeField]
        private Animator animator;

        [SerializeField]
        private Text CoinCost;

        private bool InCollection;
        private StormCardDto Model;
        private CollectionSkillLogic parent;
        

        public static void ShowAsFullScreen(CollectionSkillLogic parent, StormCardDto model, bool isInCollection)
        {
            var skillInfo = PrefabName.CollectionSkillInfoWindow.GetPrefabByName().InstantiateAsOverlayFullScreen<SkillInfoWindow>();

            skillInfo.SetupModel(model);

            // The collection window prefab must carry this component next to SkillInfoWindow;
            // otherwise GetComponent returns null and the next call fails.
            var skillUpgrade = skillInfo.GetComponent<UpgradeableSkill>();
            skillUpgrade.SetupFrom(parent, model, isInCollection);
        }

        public void TakeThisSkill()
        {
            // With no collection panel in the scene, nothing happens and the window stays open.
            var scp = FindObjectOfType<SkillsCollectionPanel>();

            if(scp != null)
            {
                scp.ProcessReplaceThinkingLogic(Model.Anchor);
                CloseWindow();
            }
        }

        void CloseWindow()
        {
            Destroy(gameObject);
        }

        public void Improve()
        {
            if(Model != null)
            {
                // Without enough gold, the coins window replaces this one and no improve request
                // is sent.
                if(!Model.HasEnoughGoldToUpgrade())
                {
                    ApiWindowManager.ShowNotEnoughCoinsWindow();
                    CloseWindow();
                    return;
                }

                ApiWindowManager.ShowSplashAsFullScreen(LevelUpSkill.Create(Model));
                GameWorld.Instance.Player.NotifyImproveSkill(SkillImproveRequest.From(Model.Anchor));
                // Rebuilds the labels and animator flags from the stored card after the request
                // has been sent.
                SetupFrom(parent, Model, InCollection);
            }
        }

        public void SetupFrom(CollectionSkillLogic csl, StormCardDto skill, bool isInCollection)
        {
            parent = csl;

            // The experience widget is optional; the window still sets up without it.
            var experienceInfo = gameObject.GetComponent<SkillExperienceInformation>();
            if (experienceInfo != null)
                experienceInfo.SetupFrom(skill);

            InCollection = isInCollection;
            Model = skill;
            Description.text = skill.Description;

            // With enough experience, the plain description set above is replaced by the
            // current-to-next delta text.
            if (skill.ToExperienceInfo().IsEnoughExperienceToUpgrade)
                SetupUpgradeableDescription(skill);

            // These parameter names are strings and must match the animator controller exactly, as
            // written here.
            animator.SetBool("CanTake", isInCollection);
            animator.SetBool("CanImpruve", skill.ToExperienceInfo().IsEnoughExperienceToUpgrade);
            animator.SetBool("NotEnoughGold", !skill.HasEnoughGoldToUpgrade());

            CoinCost.text = skill.GoldToUpgrade.ToString();
        }

        private void OnEnable()
        {
            // Before the first SetupFrom there is no card to redraw, so enabling the object does
            // nothing.
            if(Model != null)
            {
                SetupFrom(parent, Model, InCollection);
            }
        }

        void SetupUpgradeableDescription(StormCardDto skill)
        {
            var currentDesc = Translations.ToLocalizedDescription(skill.Anchor, skill.Level);
            var nextDesc = currentDesc;

            // At the maximum skill level, the next description stays equal to the current one.
            if(skill.Level < StormTypes.SharedFormulas.Skills.SkillsSharedFormulas.MaxAvailableSkillLevel)
                nextDesc = Translations.ToLocalizedDescription(skill.Anchor, skill.Level + 1);

            // The lambda wraps each value handed to it by the formatter in bold green rich-text
            // tags, after formatting it as a quantity.
            var deltaDesc = TextFormatter.FormatTextDelta(currentDesc, nextDesc, value => string.Format("<color=#179600FF><b>{0}</b></color>", TextFormatter.ToStringQuantity(value)));

            Description.text = deltaDesc;
        }
    }
}
