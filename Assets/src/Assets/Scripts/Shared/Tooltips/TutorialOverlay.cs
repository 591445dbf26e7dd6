using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Shared.Tooltips
{
	/// <summary>
	/// Moves a button under the overlay and points the hand at it until it is clicked.
	/// </summary>
	public class TutorialOverlay : MonoBehaviour
	{
		public enum HandDirection
		{
			FromLeft,
			FromRight
		}

		public HandTooltip tooltip;

		private static UnityAction innerClickAction;

		private static Button attachedButton;

		private static Button.ButtonClickedEvent originalClick;

		private static Transform attachedButtonRoot;

		private static Transform originalButtonRootParent;

		private static TutorialOverlay instance;

		public void Awake()
		{
			// Awake stores the scene's overlay statically, so only one overlay per scene is
			// supported.
			instance = FindObjectOfType<TutorialOverlay>();
		}

		/// <summary>
		/// The original parent is recorded, so the button goes back under it when the step ends.
		/// </summary>
		public static void AppendToButton(GameObject buttonRoot, UnityAction clickAction, TipDirection direction = TipDirection.HandShowToRight)
		{
			ResetTooltip();

			originalButtonRootParent = buttonRoot.transform.parent;
			attachedButtonRoot = buttonRoot.transform;

			instance.transform.position = buttonRoot.transform.position;

			// Reparenting with world position kept, followed by the zero local position, puts the
			// button exactly at the overlay's center.
			buttonRoot.transform.SetParent(instance.transform, true);
			buttonRoot.transform.localPosition = Vector3.zero;

			innerClickAction = () =>
			{
				clickAction.Invoke();
				ResetTooltip();
			};

			attachedButton = buttonRoot.GetComponentInChildren<Button>();
			// The button's own click event is set aside, so the button then runs only the tutorial
			// action.
			originalClick = attachedButton.onClick;
			attachedButton.onClick = new Button.ButtonClickedEvent();
			attachedButton.onClick.AddListener(innerClickAction);

			instance.tooltip.ShowClickToolTip(buttonRoot, direction);
		}

		public void Start()
		{
		}

		public GameObject testButton;

		/// <summary>
		/// Removes the tutorial listener, gives the button back its own click event and its parent,
		/// and clears the static references.
		/// </summary>
		private static void ResetTooltip()
		{
			if (attachedButton != null && innerClickAction != null)
			{
				attachedButton.onClick.RemoveListener(innerClickAction);
				attachedButton.onClick = originalClick;
				attachedButtonRoot.SetParent(originalButtonRootParent, true);
			}

			attachedButton = null;
			innerClickAction = null;
		}
	}
}
