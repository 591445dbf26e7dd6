/*
 * Base for the battle card views. Awake resolves the Pivot child and the Animator; the card DTO is
 * held as DomainModel, and the id, owner and cost accessors read from it. The spawn helpers
 * instantiate a prefab by name and apply the small setup. UpdateModelFrom replaces the model and
 * calls the OnSetupComplete hook that subclasses use to refresh their display. Removal plays the
 * IsUsed animation and destroys the object when it finishes.
 */
using System.Collections;
using Assets.Scripts.GameEntities;
using Assets.ThirdParty.Zenlenia.Unity;
using Assets.ThirdParty.Zenlenia.Unity.Animation;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.Physics;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.Messages.FromClient.Battle;
using UnityEngine;

namespace Scenes.Battle.Skills
{
	using Battle = Assets.Scripts.Scenes.Battle.Battle;

	public abstract class BattleSkillBase : StormObject
	{
		/// <summary>
		/// Defaults to the first child in Awake or Reset; it is the part that moves while a card is
		/// dragged.
		/// </summary>
		public GameObject Pivot;
        public Animator animator;

		public class BattleSkillAnimationsBase
		{
			public const string IsUsed = "IsUsed";
			public const string ToSmall = "ToSmall";
			public const string Respawn = "Respawn";
		}

		protected abstract void OnSkillWasUsedNvi(Vector3 heroPosition);



		public float MoveSpeed = 0.3f;

		/// <summary>
		/// Converts the world spawn point to screen space and starts the card there. It then moves
		/// the card toward the destination over MoveSpeed seconds and fits the card to the
		/// destination at the end.
		/// </summary>
		public void Respawn(StormBattleCardDto card, Vector3 spawnPoint, GameObject destination)
		{
			var pos = RectTransformUtility.WorldToScreenPoint(Camera.main, spawnPoint);
			SetupAsSmallFrom(card);
			transform.position = pos;
			

			StartCoroutine(gameObject.LerpInSeconds(
				t => transform.position = Vector2.Lerp(pos, destination.transform.position, t), () => gameObject.FitTo(destination), MoveSpeed));
		}

		public void OnSkillWasUsed(Vector3 heroPosition)
		{
			OnSkillWasUsedNvi(heroPosition);
			Destroy(gameObject);
		}

		public void Awake()
		{
			if (Pivot == null)
			{
				SetupPivot();
			}
            if (animator == null)
            {
                // Looks on this object first, then on the Pivot, so Pivot must be set before this
                // line.
                animator = GetComponent<Animator>()  ?? Pivot.GetComponent<Animator>();
            }
		}

        void SetupPivot()
        {
            Pivot = transform.GetChild(0).gameObject;
        }

        public BattleEntityId BattleId
        {
            get { return DomainModel.BattleId; }
        }

        /// <summary>
        /// Runs when the component is reset in the editor and picks the first child as Pivot again.
        /// </summary>
        public void Reset()
        {
            SetupPivot();
        }

		public StormBattleCardDto DomainModel { get; protected set; }

		public BattleEntityId OwnerUnit
		{
			get
			{
				return DomainModel.OwnerUnit;
			}
		}

		protected static GameObject Spawn(GameObject root, PrefabName pName)
		{
			return PrefabList.InstantiateUsingPrefabName(pName, root);
		}

		protected static GameObject SpawnBattleSkill(GameObject root, PrefabName pName,
			StormBattleCardDto dto)
		{
			var skillObject = Spawn(root, pName);
			var battleSkill = skillObject.GetComponent<BattleSkillBase>();
			battleSkill.SetupAsSmallFrom(dto);
			return skillObject;
		}

		
		/// <summary>
		/// Returns false while no model is set, so spawned but unconfigured views never match an
		/// id.
		/// </summary>
		public bool IsEquals(BattleEntityId bid)
		{
			if (DomainModel == null)
				return false;

			return BattleId == bid;
		}

		public int Cost
		{
			get { return DomainModel.Cost; }
		}

		protected virtual void OnSetupComplete()
		{

		}

		public void SetupAsSmallFrom(StormBattleCardDto dto)
		{
			UpdateModelFrom(dto);
			animator.SetTrigger(BattleSkillAnimationsBase.ToSmall);
		}

		/// <summary>
		/// Destroys the object from the completion callback once the IsUsed animation is done;
		/// callers may yield this to wait for it.
		/// </summary>
		public IEnumerator OnSkillRemoved()
		{

			animator.SetTrigger(BattleSkillAnimationsBase.IsUsed);

            yield return animator.WaitAnimationDone(BattleSkillAnimationsBase.IsUsed,
                z => Destroy(gameObject));
			
			
		}

		public void IsFriendlySkill()
		{
			var isFriendly = Battle.IsMyBattleId(DomainModel.BattleId);
		}

		public virtual void Disable()
		{

		}

		public virtual void Enable()
		{

		}

		/// <summary>
		/// Replaces the whole model, then lets the subclass refresh its display.
		/// </summary>
		public void UpdateModelFrom(StormBattleCardDto model)
		{
			DomainModel = model;
			OnSetupComplete();
		}
	}
}
