/*
 * Builds the skill collection screen. It shows a row of face toggles, one for each available unit
 * of the player. For the selected unit, it lists the picked skills under one root and the unpicked
 * skills under another. Taking an unpicked skill starts replace mode: a copy of that skill goes
 * into a pivot, the picked skills shake, and the whole panel moves to a fixed height with
 * scrolling locked. Clicks and drag ends are raycast to find the skill under the pointer. In
 * replace mode, hitting a picked skill sends a replace request and swaps the two models in place,
 * while hitting anything else cancels and restores the saved panel height.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using System;
using Assets.Scripts.GameEntities;
using System.Linq;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormTypes.BasicTypes.Battle.Skills;
using UnityEngine.EventSystems;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Units;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.GroupCamp.SkillCollectionPanel
{
	public class SkillsCollectionPanel : MonoBehaviour, IPointerClickHandler, IEndDragHandler
	{
		[SerializeField]
		ScrollRect VerticalPanelScroller;
		[SerializeField]
		GameObject PickedSkillsRoot;
		[SerializeField]
		GameObject AvailableSkillsRoot;
		[SerializeField]
		GameObject SkillPrefab;
		[SerializeField]
		GameObject FaceSlotPrefab;
		[SerializeField]
		GameObject AvailableUnitSlots;
		[SerializeField]
		Text SelectedUnitText;
		[SerializeField]
		ToggleGroup UnitFacesToggleGroup;
		[SerializeField]
		float PanelPositionWhenReplacingSkill = 400f;
		[SerializeField]
		GameObject ReplacesSkillRoot;
		[SerializeField]
		GameObject ReplacesSkillPivot;
		[SerializeField]
		ScrollRect PanelScroller;
		[SerializeField]
		GameObject WholePanel;
		[SerializeField]
		Text CollectionText;
		[SerializeField]
		Text ReplaceSkillText;
		/// <summary>
		/// Local Y of WholePanel, taken when replace mode starts and written back when it ends.
		/// </summary>
		float savedPanelPosition;
		/// <summary>
		/// Character whose face is selected after a reload. If no available unit has this
		/// character, including when it is still unset, Reload replaces it with the first available
		/// unit's character.
		/// </summary>
		StormCharacter characterToShowFirst;
		public void ShowFor(StormCharacter character)
		{
			characterToShowFirst = character;
			Reload();
		}
		void OnEnable()
		{
			Reload();
		}
		/// <summary>
		/// Unity calls OnEnable before Start, so the first activation builds everything twice. Each
		/// Reload first destroys the children left by the previous one.
		/// </summary>
		public void Start()
		{
			Reload();
		}


		/// <summary>
		/// Rebuilds the face row from scratch. With no available units it stops after clearing, so
		/// both skill lists and the face row stay empty.
		/// </summary>
		void Reload()
		{
			CleanupSkills();
			AvailableUnitSlots.DestroyAllChildrens();
			var availableUnits = GameWorld.Instance.Player.PlayerInfo.AvailableUnits;
			if (availableUnits.Count == 0)
				return;

			bool theOnePresents = availableUnits.Exists(t => t.Character == characterToShowFirst);
			if (!theOnePresents) {
				characterToShowFirst = availableUnits.First().Character;
			}

			var faceSlots = new List<UnitInSkillCollectionLogic>();
			foreach (var unit in availableUnits) {
				var faceSlot = FaceSlotPrefab.InstantiateWithFitTo<UnitInSkillCollectionLogic>(AvailableUnitSlots);
				faceSlot.SetupFrom(unit, UnitFacesToggleGroup);
				faceSlots.Add(faceSlot);
				// Each listener keeps its own character. When its toggle turns on, it looks the
				// unit up again through the player and loads nothing if that lookup returns null.
				var characterToReload = unit.Character;
				// Only the switch to on loads skills. When the toggle group turns the previous
				// face off, that call gets false and is ignored.
				faceSlot.SelectionToggle.onValueChanged.AddListener(selected => {
					if (selected) {
						var selectedUnit = GameWorld.Instance.Player.GetUnitBy(characterToReload);
						if (selectedUnit != null) {
							LoadUnitSkills(selectedUnit);
						}
					}
				});
			}
			// First would throw if no slot matched, but the Exists check above ensures
			// characterToShowFirst belongs to one of the units these slots were built from.
			var first = faceSlots.First(t => t.BindedCharacter == characterToShowFirst);
			// Reload never calls LoadUnitSkills itself; the skill lists are filled only from the
			// toggle listeners above.
			first.Select();

		}

		/// <summary>
		/// Replace mode has no separate flag; it is read from whether the replace root is active in
		/// the hierarchy.
		/// </summary>
		bool IsInReplaceThinkingState { get { return ReplacesSkillRoot.gameObject.activeInHierarchy; } }

		/// <summary>
		/// Scrolls to the top (normalized 1) and turns vertical scrolling back on, undoing
		/// FitScrollingToRepaceSkill.
		/// </summary>
		void ResetPanelScroll()
		{
			PanelScroller.verticalNormalizedPosition = 1;
			PanelScroller.vertical = true;
		}
		#region methods

		/// <summary>
		/// Searches the whole scene, not just this panel's roots. The copy in the replace pivot is
		/// set up as a collection skill, so it also matches true.
		/// </summary>
		IEnumerable<CollectionSkillLogic> EnumerateSkills(bool isInCollection)
		{
			return FindObjectsOfType<CollectionSkillLogic>().Where(t => t.IsInCollection == isInCollection);
		}


		void CleanupSkills()
		{
			PickedSkillsRoot.DestroyAllChildrens();
			AvailableSkillsRoot.DestroyAllChildrens();
		}

		/// <summary>
		/// Picked skills go under PickedSkillsRoot and unpicked ones under AvailableSkillsRoot.
		/// Only the unpicked ones get a take listener, which starts replace mode.
		/// </summary>
		void LoadUnitSkills(StormUnitDto unit)
		{
			CleanupSkills();
			ResetPanelScroll();
			SelectedUnitText.text = unit.ShortName;
			foreach (var skill in unit.PickedSkills) {
				InstantiateSkill(skill, false);
			}


			foreach (var skill in unit.UnpickedSkills) {
				var instantiated = InstantiateSkill(skill, true);
				// The listener captures the instance, not the model. After a swap has given this
				// slot another model, the listener starts replace mode with whatever model the
				// slot then holds.
				instantiated.OnTakeThisSkill.AddListener(() => ProcessReplaceThinkingLogic(instantiated));
			}
		}

		/// <summary>
		/// Finds the first slot under AvailableSkillsRoot whose model Anchor equals the given
		/// skill. If none matches, nothing happens.
		/// </summary>
		public void ProcessReplaceThinkingLogic(StormTypes.Entities.SkillShared.StormSkill skil)
		{
			CollectionSkillLogic result = null;
			var allInAvail = AvailableSkillsRoot.GetComponentsInChildren<CollectionSkillLogic>();
			foreach (var slot in allInAvail) {
				if (slot.Model.Anchor == skil) {
					result = slot;
					break;
				}
			}
			if (result != null) {
				ProcessReplaceThinkingLogic(result);
			}
		}

		/// <summary>
		/// The panel height is saved before FitScrollingToRepaceSkill moves the panel, so
		/// ProcessReplaceCancelLogic can put it back.
		/// </summary>
		public void ProcessReplaceThinkingLogic(CollectionSkillLogic csl)
		{
			SetupFuckinTexts(true);
			savedPanelPosition = WholePanel.transform.localPosition.y;
			ActivateReplaceSkill(csl);
			PickedSkillsActivateShake(true);
			FitScrollingToRepaceSkill();
		}

		/// <summary>
		/// Exactly one heading is visible: the collection text normally, or the replace prompt in
		/// replace mode.
		/// </summary>
		void SetupFuckinTexts(bool thinkingMode)
		{
			CollectionText.gameObject.SetActive(!thinkingMode);
			ReplaceSkillText.gameObject.SetActive(thinkingMode);
		}

		/// <summary>
		/// Undoes each step of ProcessReplaceThinkingLogic. It runs both for a plain cancel and
		/// after a completed replace.
		/// </summary>
		void ProcessReplaceCancelLogic()
		{
			PickedSkillsActivateShake(false);
			DeactivateReplaceSkill();
			ResetPanelScroll();
			SetupFuckinTexts(false);
			WholePanel.transform.SetLocalY(savedPanelPosition);
		}

		void DeactivateReplaceSkill()
		{
			ReplacesSkillPivot.DestroyAllChildrens();
			ReplacesSkillRoot.SetActive(false);
		}

		void PickedSkillsActivateShake(bool activate)
		{
			EnumerateSkills(false).ToList().ForEach(c => c.ActivateShakeState(activate));
		}

		/// <summary>
		/// The bool chooses only how the skill is set up; the caller chooses the parent.
		/// </summary>
		CollectionSkillLogic InstantiateSkill(StormCardDto skill, bool isInCollection, GameObject parent)
		{

			var result = SkillPrefab.InstantiateWithFitTo<CollectionSkillLogic>(parent);
			result.gameObject.ResetPSR();
			if (isInCollection) {
				result.SetupAsInCollection(skill);
			}
			else {
				result.SetupAsPicked(skill);
			}
			return result;
		}

		CollectionSkillLogic InstantiateSkill(StormCardDto skill, bool isInCollection)
		{
			var itemParent = PickedSkillsRoot;
			if (isInCollection)
				itemParent = AvailableSkillsRoot;
			return InstantiateSkill(skill, isInCollection, itemParent);
		}

		void ActivateReplaceSkill(CollectionSkillLogic csl)
		{
			ReplacesSkillRoot.SetActive(true);
			ReplacesSkillPivot.DestroyAllChildrens();
			// The copy is set up as a collection skill, so a click on it counts as a click outside
			// the picked skills and cancels replace mode.
			InstantiateSkill(csl.Model, true, ReplacesSkillPivot);
		}

		void FitScrollingToRepaceSkill()
		{
			// Scrolling stays off until ResetPanelScroll, which holds the panel at
			// PanelPositionWhenReplacingSkill (400 by default).
			PanelScroller.vertical = false;
			WholePanel.transform.SetLocalY(PanelPositionWhenReplacingSkill);
		}
		#endregion

		#region IPointerClickHandler implementation
		public void OnPointerClick(PointerEventData eventData)
		{
			ProcessPointerEvent(eventData);
		}

		void ProcessPointerEvent(PointerEventData eventData)
		{
			List<RaycastResult> results = new List<RaycastResult>();
			EventSystem.current.RaycastAll(eventData, results);
			// The raycast keeps the first hit that has a CollectionSkillLogic on itself or on a
			// parent. RaycastResult is a struct, so when nothing matches, its gameObject is null
			// and csl stays null.
			var result = results.FirstOrDefault(t => t.gameObject.GetComponentInParent<CollectionSkillLogic>() != null);
			CollectionSkillLogic csl = null;
			if (result.gameObject != null)
				csl = result.gameObject.GetComponentInParent<CollectionSkillLogic>();
			if (IsInReplaceThinkingState) {
				// A hit on nothing, on an unpicked skill or on the pivot copy cancels. Only a
				// picked skill completes the swap with the copy.
				bool skillIsNotInCollection = (csl == null || csl.IsInCollection);
				if (skillIsNotInCollection) {
					ProcessReplaceCancelLogic();
				}
				else {					
					ProcessReplaceLogic(csl, GetSkillToReplace());
				}
				return;
			}

			// Every other skill leaves its view state, so at most the clicked skill remains in it.
			FindObjectsOfType<CollectionSkillLogic>().Where(t => t != csl).ToList().ForEach(t => t.DeactivateViewState());

			if (csl != null) {

				csl.ActivateViewState();
				if (csl.IsInCollection) {
					FitVerticalScrollTo(csl.gameObject);
				}
			}
		}

		bool IsPointVisible(Camera c, Vector2 point)
		{
			var cameraPlanes = GeometryUtility.CalculateFrustumPlanes(c);

			foreach (var plane in cameraPlanes) {
				if (plane.GetDistanceToPoint(point) < 0) {
					return false;
				}
			}
			return true;
		}

		bool I_Can_See(GameObject g)
		{
			Bounds bounds = RectTransformUtility.CalculateRelativeRectTransformBounds(g.transform);
			var cameraPlanes = GeometryUtility.CalculateFrustumPlanes(Camera.main);

			if (GeometryUtility.TestPlanesAABB(cameraPlanes, bounds)) {
				return true;
			}
			return false;
		}

		bool DoesScrollRectFullyVisibleOnCamera(RectTransform tr)
		{
			Rect screenRect = new Rect(0, 0, Screen.width, Screen.height);
			Debug.Log("Overlaps:" + screenRect.Overlaps(tr.rect));
			Debug.Log("OverlapsInverse:" + screenRect.Overlaps(tr.rect, true));
			Debug.Log("!Overlaps:" + tr.rect.Overlaps(screenRect, false));
			Debug.Log("!OverlapsInverse:" + tr.rect.Overlaps(screenRect, true));
			return false;
		}

		/// <summary>
		/// Moves VerticalPanelScroller to its bottom end (normalized 0).
		/// </summary>
		void FitVerticalScrollTo(GameObject cslGameObject)
		{
			VerticalPanelScroller.verticalNormalizedPosition = 0;
		}
		#endregion

		/// <summary>
		/// The incoming skill is the copy in the replace pivot, not the slot in the available list.
		/// </summary>
		CollectionSkillLogic GetSkillToReplace()
		{
			return ReplacesSkillPivot.GetComponentInChildren<CollectionSkillLogic>();
		}

		/// <summary>
		/// Sends the request first, then updates the views without waiting for a reply. Each
		/// collection-flagged skill holding the incoming model, the pivot copy included, takes the
		/// outgoing model, and the clicked picked slot takes the incoming one. The cancel step then
		/// destroys the pivot copy.
		/// </summary>
		void ProcessReplaceLogic(CollectionSkillLogic pickedSkill, CollectionSkillLogic newSkill)
		{
			var newModel = newSkill.Model;
			var oldModel = pickedSkill.Model;
			GameWorld.Instance.Player.NotifyReplaceSkill(StormTypes.Messages.FromClient.SkillCollection.SkillReplaceRequest.From(oldModel.Anchor, newModel.Anchor));
			// change  both views
			var skills = EnumerateSkills(true).ToList();
			skills.Where(t => t.Model.Anchor == newModel.Anchor).ToList().ForEach(t => t.SetupAsInCollection(oldModel));
			pickedSkill.SetupAsPicked(newModel);
			ProcessReplaceCancelLogic();
		}

		/// <summary>
		/// A drag that ends is handled like a click, so releasing over a skill also selects it or
		/// completes a replace.
		/// </summary>
		public void OnEndDrag(PointerEventData eventData)
		{
			ProcessPointerEvent(eventData);
		}

		public static GameObject Create(StormCharacter character)
		{
			return PrefabList.LoadUsingPrefabName(PrefabName.SkillCollectionPanel);
		}

	}
}
