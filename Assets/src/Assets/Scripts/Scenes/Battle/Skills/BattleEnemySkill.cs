/*
 * Enemy skill card that spawns from the EnemySkill prefab. When used, it places a small
 * BattleSkill copy on the main canvas at the hero's screen position and passes the use on to that
 * copy.
 */
using StormTypes.BasicTypes.Battle.Skills;
using UnityEngine;
using Assets.ThirdParty.Zenlenia.Unity;
using PrefabCache = Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Scenes.Battle.Skills;

namespace Assets.Scripts.Scenes.Battle.Skills
{
    public class BattleEnemySkill : BattleSkillBase
    {
        public GameObject BattleSkillPrefab;

        public static void SpawnSkill(GameObject parent, StormBattleCardDto dto)
        {
            SpawnBattleSkill(parent, PrefabName.EnemySkill, dto);
        }

        protected override void OnSkillWasUsedNvi(Vector3 heroPosition)
        {
            // The screen point is later assigned as a world position, which matches pixels on a
            // screen-space overlay canvas.
            var targetScreenPosition = RectTransformUtility.WorldToScreenPoint(Camera.main, heroPosition);

			// The canvas is looked up by tag on every use; FindGameObjectWithTag returns null when
			// no object has the tag.
			var mainCanvas = GameObject.FindGameObjectWithTag("MainCanvas");
			var newSkill 
					= PrefabCache.PrefabList
						.InstantiateUsingPrefabName(PrefabName.BattleSkill, mainCanvas);

			newSkill.transform.position = targetScreenPosition;

			var battleSkill = newSkill.GetComponent<BattleSkillBase>();
			battleSkill.SetupAsSmallFrom(this.DomainModel);
            // The copy receives the same hero position and handles the use itself.
            battleSkill.OnSkillWasUsed(heroPosition);
        }
    }
}
