/*
 * Shows a unit's level, face, damage, health, name and skills, and keeps them current while the
 * panel is enabled. ShowUnitInfoFor activates the panel and fills it, and the unit shown is
 * remembered as the model. While the panel is enabled, fresh player info reloads the model by
 * character. A unit update refreshes the panel only when its character matches the model. Each
 * fill raises OnUnitInfoUpdated.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.GroupCamp.Inventory.Events;
using Assets.Scripts.Scenes.Shared;
using Assets.Scripts.Scenes.Shared.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.Entities.Units;
using StormTypes.Messages.FromServer.Player;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.GroupCamp.InfoList
{
    public class BasicUnitInfoList : InfoList
    {
        public UnitDtoEvent OnUnitInfoUpdated;
        /// <summary>
        /// Last unit shown. It stays null until the first fill, and while it is null both handlers
        /// do nothing.
        /// </summary>
        private StormUnitDto model;
        [SerializeField]
        private Image unitIcon;
        [SerializeField]
        private Text unitLevel;
        [SerializeField]
        private GameObject UnitName;
        [SerializeField]
        private Text UnitAttackRate;
        [SerializeField]
        private Text UnitHealthRate;
        [SerializeField]
        private GameObject SkillsRoot;

        /// <summary>
        /// These subscriptions pair with the removals in OnDisable, so a hidden panel receives no
        /// updates.
        /// </summary>
        public void OnEnable()
        {
            GameWorld.Instance.Player.OnStormPlayerInfo += Player_OnStormPlayerInfo;
            GameWorld.Instance.Player.OnUnitInfoUpdated += PlayerOnOnUnitInfoUpdated;
        }

        void Player_OnStormPlayerInfo(object sender, StormPlayerDto e)
        {
            if (model != null)
            {
                // Looks the unit up again by character, because the player info has been replaced.
                model = GameWorld.Instance.Player.GetUnitBy(model.Character);
                UpdateControls(model);
            }            
            
        }

        public void OnDisable()
        {
            GameWorld.Instance.Player.OnStormPlayerInfo -= Player_OnStormPlayerInfo;
            GameWorld.Instance.Player.OnUnitInfoUpdated -= PlayerOnOnUnitInfoUpdated;
        }

        public void ShowUnitInfoFor(StormUnitDto unit)
        {
            gameObject.SetActive(true);
            UpdateControls(unit);
        }

        private void UpdateControls(StormUnitDto unit)
        {
            model = unit;
            if (unitLevel != null) unitLevel.text = unit.Level.ToString();
            if (unitIcon != null) unitIcon.sprite = unit.ToUnitFace();
            if (UnitAttackRate != null) UnitAttackRate.text = unit.BaseDamage.ToString();
            if (UnitHealthRate != null) UnitHealthRate.text = unit.TotalHealth.ToString();

            var str = unit.ShortName;
            // Falls back to the character's enum name when the unit has no short name.
            if (string.IsNullOrEmpty(str))
                str = unit.Character.ToString();

            SetTextValue(UnitName, str);

            FillupSkills(SkillsRoot, unit.PickedSkills);
            
            OnUnitInfoUpdated.Invoke(gameObject, unit);
        }

        private void PlayerOnOnUnitInfoUpdated(object sender, StormUnitDto stormUnitDto)
        {
            if (model != null && model.Character == stormUnitDto.Character)
            {
                UpdateControls(stormUnitDto);
            }
        }

        private void FillupSkills(GameObject effectsRoot, List<StormTypes.BasicTypes.Battle.Skills.StormCardDto> skillList)
        {
            // The field is checked but the parameter is used; the only caller passes the field
            // itself.
            if (SkillsRoot == null) return;
            // Destroys the existing top-level children before spawning one per picked skill, so
            // refills do not stack.
            effectsRoot.EnumerateTopChild().ToList().ForEach(t=>GameObject.DestroyObject(t));
            foreach (var skill in skillList)
            {
                NonBattleSkill.Spawn(effectsRoot, skill);
            }
        }
    }
}
