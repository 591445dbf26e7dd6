/*
 * Modal text dialog with OK and Cancel buttons. Create sets the text and attaches the optional
 * callbacks. Each button fires its event before closing the window, and OnDestroy clears the
 * listeners of both events.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows
{
    public class MessageDialogWindow : BasicWindow
    {
        [SerializeField] private Text TextToDisplay;
        public UnityEvent OnOkClick;
        public UnityEvent OnCancelClick;

        // Размещается перед любыми окнами отображаемыми игрокам 
        public override bool IsModal { get { return true; } }



        public void OkClick()
        {
            OnOkClick.Invoke();
            CloseWindow();
        }

        void OnDestroy()
        {
            OnCancelClick.RemoveAllListeners();
            OnOkClick.RemoveAllListeners();
        }

        public void CancelClick()
        {
            OnCancelClick.Invoke();
            CloseWindow();
        }

        /// <summary>
        /// Null actions are skipped, so a button without one just closes the dialog. Create returns
        /// the concrete type, so callers can add more listeners.
        /// </summary>
        public static MessageDialogWindow Create(string textToDisplay, UnityAction okAction = null, UnityAction cancelAction = null)
        {
            var wnd = CreateWindow<MessageDialogWindow>(PrefabName.MessageDialog);
            wnd.TextToDisplay.text = textToDisplay;

            if (okAction != null)
                wnd.OnOkClick.AddListener(okAction);

            if (cancelAction != null)
                wnd.OnCancelClick.AddListener(cancelAction);

            return wnd;
        }

    }
}
