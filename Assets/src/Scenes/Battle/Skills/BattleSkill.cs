/*
 * Shows one of the player's cards and runs its drag-to-use flow. It fills name, description, cost
 * and icon from DomainModel, and sets animator flags for usable and stunned states.
 * BattleSkillsLogic drives the drag: OnStartDragging, then OnDragging and OnLeaveHomeArea while
 * the pointer moves, then OnDragFinished or ResetDragState. Targets are the living scene units
 * whose ids appear in the card's Interractables. A card without a target is sent when released
 * outside home; a targeted card is sent only when released over one of its targets, and the view
 * is then destroyed. Small cards open a full-screen info window on click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Battle;
using Assets.Scripts.Scenes.Battle.Interfaces;
using Assets.Scripts.Scenes.Battle.Interfaces.Turns;
using Assets.Scripts.Scenes.Battle.UnitsUi;
using Assets.Scripts.Scenes.Shared.Extensions;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shared.Windows.Skills;
using Assets.ThirdParty.Zenlenia.Unity.Interfaces;
using Assets.ThirdParty.Zenlenia.Unity.Physics;
using StormTypes.BasicTypes.Battle.Events;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.Messages.FromClient.Battle;
using StormTypes.Messages.FromServer.Battle;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace Scenes.Battle.Skills
{
	using Battle = Assets.Scripts.Scenes.Battle.Battle;

	public class BattleSkill : BattleSkillBase,
	IOwnTurnStartedListener,
	IStormCardEventListener,
	IPointerClickHandler

	{
		public Text SkillName;
		public Text SkillDescription;
		public Image SkillImage;
		public Text ApText;

		/// <summary>
		/// Animator parameter names; they must match the parameters in the card's animator
		/// controller.
		/// </summary>
		public abstract class BattleSkillAnimations
		{
			public const string CanUse = "CanUse";
			public const string Small = "Small";
			public const string Stunned = "Stunned";
			public const string WithHoldEffect = "WithHoldEffect";
			public const string IsDragging = "IsDragging";
			public const string IsWatching = "IsWatching";
		}

		[SerializeField] 
		GameObject SkillInfoWindow;

		/// <summary>
		/// Starts true, so the first OnLeaveHomeArea of a drag runs its highlight and pointer
		/// setup.
		/// </summary>
		bool isInHomeArea = true;
		UiPointerDrawer pointerDrawer;



		/// <summary>
		/// Runs each time the model is replaced, through UpdateModelFrom or SetupAsBigFrom, so the
		/// texts, icon and usable state always reflect the latest DTO.
		/// </summary>
		protected override void OnSetupComplete()
		{
			this.SkillName.text = DomainModel.ShortName;
			this.SkillDescription.text = DomainModel.Description;
			this.ApText.text = DomainModel.Cost + "";
			this.SkillImage.sprite = DomainModel.ToIcon();
			SkillImage.SetNativeSize();

			UpdateCanBeUsedState();
		}

		void UpdateCanBeUsedState()
		{
			if (animator != null)
			{
				animator.SetBool(BattleSkillAnimations.CanUse, CanBeUsed());
				animator.SetBool(BattleSkillAnimations.Stunned, !DomainModel.Useable);
			}
		}

		/// <summary>
		/// Only sets the animator flag; DomainModel.Useable is unchanged, so CanBeUsed is
		/// unaffected, and the next UpdateCanBeUsedState rewrites Stunned from Useable.
		/// </summary>
		public override void Disable()
		{
			animator.SetBool(BattleSkillAnimations.Stunned, true);
		}

		public override void Enable()
		{
			animator.SetBool(BattleSkillAnimations.Stunned, false);
		}

		bool IsWatching
		{
			// The isInitialized check keeps the parameter from being read before the animator is
			// ready.
			get { return animator.isInitialized && animator.GetBool(BattleSkillAnimations.IsWatching); }
		}

		/// <summary>
		/// True when the card's owner id differs from the logged-in player's id.
		/// </summary>
		public bool IsEnemyCard
		{
			get { return DomainModel.BattleId.PlayerId != GameWorld.Instance.LoggedPlayerId; }
		}

		public void Start()
		{
			pointerDrawer = FindObjectOfType<UiPointerDrawer>();
		}

		/// <summary>
		/// Adds a new click trigger each time it is called; only SpawnSmall calls it.
		/// </summary>
		private void RegisterClickToFullScreenHandler()
		{
			var listener = this.gameObject.AddComponent<ObservablePointerClickTrigger>();
			if (listener != null)
				listener.OnPointerClickAsObservable().Subscribe(t => ShowOnFullScreen());
		}

		void ShowOnFullScreen()
		{
			if (DomainModel != null)
			{
				var wnd = ApiWindowManager.InstantiateAsOverlayFullScreen<SkillInfoWindow>(SkillInfoWindow);
				wnd.SetupModel(DomainModel);
			}
		}

		void OnDisable()
		{

		}

		/// <summary>
		/// Clears highlights and tells listeners the drag stopped. It then moves Pivot back to the
		/// card's origin and leaves isInHomeArea true, so a later drag out of the slots highlights
		/// again. Finally it drops the watching pose and removes the drawn pointers.
		/// </summary>
		public void ResetDragState()
		{
			UnitHighlightsLayer.ResetAllAttackTargetHighlights();
			InterfaceHelper.FindObjects<IBattleSkillEventListener>(false).ToList().ForEach(t => t.OnStopSkillDragging(this));


			Pivot.transform.localPosition = Vector3.zero;
			isInHomeArea = false;

			OnEnterHomeArea();
			ToggleAnimWatching(false);
			pointerDrawer.DestroyAll();
		}

		GameUnit GetFocusedUnit()
		{
			var hitObject = ColliderHelper.Get2DGameObjectByInputPos();
			if (hitObject != null)
			{
				return hitObject.GetComponent<GameUnit>();
			}

			return null;
		}

		/// <summary>
		/// A release outside home sends a target-less card straight away. A targeted card is used
		/// only if the pointer ends over a unit, and UseSkillOn then checks that unit. Reset runs
		/// in every case.
		/// </summary>
		public void OnDragFinished()
		{
			if (!isInHomeArea)
			{
				if (!DomainModel.HasTarget())
				{
					Battle.NotifyMove(DomainModel.BattleId, null);
					DestroySkill();
				}
				else
				{
					var focusedOn = GetFocusedUnit();
					if (focusedOn != null)
					{
						UseSkillOn(focusedOn);
					}
				}

			}
			ResetDragState();
		}

		void UseSkillOn(GameUnit focusedOn)
		{

			var targets = GetAllTargetsForThisSkill();
			if (!targets.Contains(focusedOn))
				return;

			Battle.OnPlayerUsingSkill(DomainModel, focusedOn);
			DestroySkill();
		}



		/// <summary>
		/// The object is deactivated and reset before Destroy, which in Unity takes effect at the
		/// end of the frame.
		/// </summary>
		void DestroySkill()
		{
			gameObject.SetActive(false);
			Pivot.SetActive(false);
			ResetDragState();
			Destroy(gameObject);
		}

		void ToggleAnimWatching(bool watchingNow)
		{
			animator.SetBool(BattleSkillAnimations.IsDragging, false);
			animator.SetBool(BattleSkillAnimations.IsWatching, watchingNow);
		}

		public void OnDragging(PointerEventData eventData)
		{
			animator.SetBool(BattleSkillAnimations.IsDragging, true);
			animator.SetBool(BattleSkillAnimations.IsWatching, false);

			Vector3 eventPos = eventData.position;
			// Screen-to-world conversion uses z as the distance from the camera, so the pivot
			// follows the pointer one unit in front of the main camera.
			eventPos.z = 1f;
			Pivot.transform.position = Camera.main.ScreenToWorldPoint(eventPos);

			HighlightThisSkillTargets();

			var focusedUnit = GetFocusedUnit();
			if (focusedUnit != null && GetAllTargetsForThisSkill().Contains(focusedUnit))
			{
				focusedUnit.TouchHover(gameObject, gameObject);
			}
		}

		/// <summary>
		/// Dead units are excluded. Order follows Interractables, and ids with no living unit are
		/// skipped. With no model, the result is an empty list.
		/// </summary>
		IEnumerable<GameUnit> GetAllTargetsForThisSkill()
		{
			var alltargets = new List<GameUnit>();
			if (DomainModel == null)
				return alltargets;


			var sceneUnits =
				StormObjectLocator.EnumerateSceneUnits().Where(t => t.IsDead() == false).ToList();

			using (var enumerator = DomainModel.Interractables.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					var interractable = enumerator.Current;
					var unit = sceneUnits.FirstOrDefault(t => t.BattleId == interractable);
					if (unit != null)
					{
						// если это не - null
						alltargets.Add(unit);
					}
				}
			}

			return alltargets;
		}

		/// <summary>
		/// Acts only on the change from inside to outside, so repeated drag events draw one
		/// pointer. The pointer starts at the owner unit's head.
		/// </summary>
		public void OnLeaveHomeArea()
		{
			if (DomainModel == null || !isInHomeArea)
				return;

			isInHomeArea = false;


			HighlightThisSkillTargets();

			var ownerObject = StormObjectLocator.FindGameUnitOnScene(DomainModel.OwnerUnit);
			if (ownerObject != null)
			{
				pointerDrawer.CreateNew(ownerObject.Head);
			}
		}

		private void HighlightThisSkillTargets()
		{
			if (DomainModel.HasTarget() == false)
				return;

			var allTargets = GetAllTargetsForThisSkill();
			UnitHighlightsLayer.Highlight(allTargets);
		}


		public void OnEnterHomeArea()
		{
			if (isInHomeArea)
				return;

			isInHomeArea = true;

		}

		protected override void OnSkillWasUsedNvi(Vector3 heroPosition)
		{
			ToggleAnimWatching(true);
		}

		public void OnStartDragging(PointerEventData eventData)
		{
			InterfaceHelper.FindObjects<IBattleSkillEventListener>(false).ToList().ForEach(t => t.OnStartSkillDragging(this));
		}

		/// <summary>
		/// Needs the player's turn, a useable card, and enough action points: a cost of 3 with 2
		/// points gives false, and with 3 points gives true.
		/// </summary>
		public bool CanBeUsed()
		{
			if (Battle.IsMyTurn == false)
			{
				return false;
			}

			if (DomainModel.Useable == false)
			{
				return false;
			}


			return Cost <= Battle.ActiveBattlePlayer.ActionPoints;
		}

		/// <summary>
		/// Usability is recomputed at turn start and after every card event, since action points
		/// and stun state can change then.
		/// </summary>
		public IEnumerator OnOwnTurnStarted(TurnStarted ts)
		{
			UpdateCanBeUsedState();
			yield break;
		}

		public IEnumerator OnCardEvent(BattleCardEvent ce)
		{
			UpdateCanBeUsedState();
			yield break;
		}



		public void SetupAsBigFrom(StormBattleCardDto dto)
		{
			this.DomainModel = dto;

			animator.SetTrigger(BattleSkillAnimations.IsWatching);

			OnSetupComplete();
		}

		/// <summary>
		/// SpawnBattleSkill has already applied the small setup; the big setup then replaces the
		/// model and sets the watching trigger.
		/// </summary>
		public static GameObject SpawnBig(GameObject root, StormBattleCardDto skill)
		{
			var skillObject = SpawnBattleSkill(root, PrefabName.BattleSkill, skill);
			skillObject.GetComponent<BattleSkill>().SetupAsBigFrom(skill);
			return skillObject;
		}

		public static GameObject SpawnSmall(GameObject effectsRoot, StormBattleCardDto skill)
		{
			var skillObject = SpawnBattleSkill(effectsRoot, PrefabName.BattleSkill, skill);
			var battleSkill = skillObject.GetComponent<BattleSkill>();
			battleSkill.SetupAsSmallFrom(skill);
			battleSkill.RegisterClickToFullScreenHandler();
			return skillObject;
		}

		/// <summary>
		/// Only a card in the watching state closes on click.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData)
		{
			if (IsWatching)
			{
				Destroy(this.gameObject);
			}
		}
	}
}
