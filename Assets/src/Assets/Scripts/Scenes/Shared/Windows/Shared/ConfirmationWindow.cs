/*
 * Builds a modal confirmation dialog from the ConfirmWindow prefab. Create sets the animator's
 * "YesNo" flag, fills the message and, for each button option given, adds its click action to the
 * matching UnityEvent and replaces the button label. At runtime OkClick and CancelClick invoke
 * their event's listeners first and then close the window, so listeners run while the window still
 * exists. A click outside the window does not close it.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows.Skills;
using Assets.ThirdParty.Zenlenia.Unity;
using Assets.ThirdParty.Zenlenia.Unity.Animation;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.BasicTypes.Reward;
using StormTypes.Entities.Characters;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows.Shared
{
    /// <summary>
    /// Pairs an optional listener with an optional label for one button; a null ClickAction adds no
    /// listener and a null or empty ButtonText keeps the prefab's label.
    /// </summary>
    public class ConfirmationButtonOption
    {
        public UnityEngine.Events.UnityAction ClickAction;
        public string ButtonText;
    }

    public class ConfirmationWindow : BasicWindow
    {
        [SerializeField] private Animator animator;
        [SerializeField] private Text confirmationText;
        [SerializeField] private Text OkButtonText;
        [SerializeField] private Text YesButtonText;
        [SerializeField] private Text CancelButtonText;

        /// <summary>
        /// Receives the ok option's ClickAction in Create; it is invoked before the window closes
        /// in OkClick.
        /// </summary>
        public UnityEngine.Events.UnityEvent OnOkClick;
        public UnityEngine.Events.UnityEvent OnCancelClick;

        public override bool IsModal
        {
            get { return true; }
        }

        public override bool ClickOutsideMustCloseWindow
        {
            get { return false; }
        }

        /// <summary>
        /// Listeners are invoked before CloseWindow, so a listener that opens another window does
        /// so while this one is still open.
        /// </summary>
        public void OkClick()
        {
            OnOkClick.Invoke();
            this.CloseWindow();
        }

        public override float ClickZoneNormalizedAlphaColor
        {
            get { return 0.5f; }
        }

        /// <summary>
        /// Same order as OkClick: cancel listeners first, then the window closes.
        /// </summary>
        public void CancelClick()
        {
            OnCancelClick.Invoke();
            this.CloseWindow();
        }

        public static ConfirmationWindow Create(string textToDisplay, ConfirmationButtons buttons = ConfirmationButtons.Ok,
                                                ConfirmationButtonOption okButtonOption = null,
                                                ConfirmationButtonOption cancelButtonOption = null)
        {
            var newWindow = CreateWindow<ConfirmationWindow>(PrefabName.ConfirmWindow);
            // The flag is true only for ConfirmationButtons.YesNo; Ok or any other value sets it
            // to false.
            newWindow.animator.SetBool("YesNo", buttons == ConfirmationButtons.YesNo);
            newWindow.confirmationText.text = textToDisplay;

            // A null option leaves both the event and the prefab's label untouched.
            if (okButtonOption != null)
            {
                if (okButtonOption.ClickAction != null)
                {
                    newWindow.OnOkClick.AddListener(okButtonOption.ClickAction);
                }
                
                // The label is applied even when ClickAction is null, so a label can be changed
                // without adding a listener.
                newWindow.SetupOkButtonText(okButtonOption.ButtonText);
            }
            if (cancelButtonOption != null)
            {
                if (cancelButtonOption.ClickAction != null)
                {
                    newWindow.OnCancelClick.AddListener(cancelButtonOption.ClickAction);
                }
                
                newWindow.SetupCancelText(cancelButtonOption.ButtonText);
            }

            return newWindow;
        }

        private void SetupCancelText(string buttonText)
        {
            // Null or empty text keeps whatever label the prefab has.
            if (!string.IsNullOrEmpty(buttonText))
            {
                CancelButtonText.text = buttonText;
            }
        }

        /// <summary>
        /// The same label goes to both the Ok and the Yes text, so it is shown whichever button set
        /// the animator displays.
        /// </summary>
        private void SetupOkButtonText(string buttonText)
        {
            if (!string.IsNullOrEmpty(buttonText))
            {
                OkButtonText.text = buttonText;
                YesButtonText.text = buttonText;
            }
        }
    }
}
