/*
 * A clickable skill card shown outside battle. Spawn instantiates the card prefab under the given
 * root and fills it through SetupFrom, which stores the card and shows its icon and cost. A
 * pointer click opens the battle skill info window full screen, built from that stored card, so
 * SetupFrom must run before any click.
 */
using Assets.Scripts.Scenes.Shared.Extensions;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shared.Windows.Skills;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.Entities.SkillShared;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared
{
    public class NonBattleSkill :
        MonoBehaviour
        ,IPointerClickHandler
    {
        [SerializeField]
        private Text ApCost;

        [SerializeField]
        private Image icon;

        /// <summary>
        /// Set only by SetupFrom; the info window is built from it on click.
        /// </summary>
        private StormCardDto model;

        public static NonBattleSkill Spawn(GameObject effectsRoot, StormCardDto skill)
        {
            var effect = PrefabName.NonBattleSkill.InstantiateUsingPrefabName<NonBattleSkill>(effectsRoot);
            effect.SetupFrom(skill);

            return effect;
        }

        public void SetupFrom(StormCardDto skill)
        {
            model = skill;
            icon.sprite = model.ToIcon();
            // The cost label shows the card's Cost value as plain text.
            ApCost.text = model.Cost.ToString();
        }

        public void ShowAsFullScreen()
        {
            // A new overlay window is instantiated on each call, so each click opens another
            // window.
            var skillInfo = PrefabName.BattleSkillInfoWindow
                .GetPrefabByName()
                .InstantiateAsOverlayFullScreen<SkillInfoWindow>();

            skillInfo.SetupModel(model);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            ShowAsFullScreen();
        }
    }
}
