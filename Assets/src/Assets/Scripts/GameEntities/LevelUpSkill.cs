/*
 * Creates the skill upgrade splash from its prefab and fills it from the card. It opts out of
 * waiting its turn among windows, and it hides the shared overlay when it closes.
 */
using Assets.Scripts.Scenes.Shared.Extensions;
using Assets.Scripts.Scenes.Shared.Windows;
using StormTypes.BasicTypes.Battle.Skills;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.GameEntities
{
    /// <summary>
    /// Splash shown when a skill is upgraded: its icon, name and the level it reaches.
    /// </summary>
    public class LevelUpSkill : BasicWindow
    {
        [SerializeField]
        private Image Icon;

        [SerializeField]
        private Text Title;

        [SerializeField]
        private Text Level;

        public static LevelUpSkill Create(StormCardDto skill)
        {
            var instance = CreateWindow<LevelUpSkill>(PrefabName.LevelUpSkill);
            instance.Icon.sprite = skill.ToIcon();
            instance.Title.text = skill.ShortName;
            // The card still holds the level before the upgrade, so the splash shows the next one:
            // a card at level 2 shows 3.
            instance.Level.text = (skill.Level + 1).ToString();
            return instance;
        }

        public override bool ShowOneByOneRequired
        {
            get { return false; }
        }

        protected override void OnClosing()
        {
            ApiWindowManager.HideOverley(false);
        }
    }
}
