/*
 * Shows a modal message with a single button. Create instantiates the MessageWindow prefab and
 * stores the text, button label and optional callback; OnOkClick runs the callback if one is set
 * and then destroys the window's game object. Pointer clicks on the window itself do nothing, so
 * only the button dismisses it.
 */
using System;
using Assets.Scripts.GameEntities;
using Assets.ThirdParty.Zenlenia.Unity;
using StormTypes.BasicTypes;
using StormTypes.BasicTypes.Inventory;
using StormTypes.Entities;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Units;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows
{
    public class StormMessageWindow : BasicWindow
    {
        public Text Text;
        public Text DefaultButtonText;
        

        /// <summary>
        /// Destroys the game object directly instead of going through CloseWindow.
        /// </summary>
        public void Close()
        {
            Destroy(this.gameObject);
        }

        public void OnOkClick()
        {
            if (this.buttonClickAction != null)
            {
                buttonClickAction();
            }

            this.Close();
        }

        public override bool IsModal
        {
            get { return true; }
        }

        /// <summary>
        /// Null when Create gets no action; OnOkClick checks for that before calling it.
        /// </summary>
        private Action buttonClickAction;

        private void ShowMessageInternal(string text, Action buttonAction, string buttonText)
        {
            this.Text.text = text;
            this.DefaultButtonText.text = buttonText;
            this.buttonClickAction = buttonAction;
        }

        /// <summary>
        /// Empty override, so clicks on the window do nothing and only the button dismisses it.
        /// </summary>
        public override void OnPointerClick(PointerEventData eventData)
        {
        }
        /// <summary>
        /// The button label defaults to "OK" when no buttonText is given.
        /// </summary>
        public static StormMessageWindow Create(string message, Action buttonAction = null, string buttonText = "OK")
        {
            var newWindow = CreateWindow<StormMessageWindow>(PrefabName.MessageWindow);
            newWindow.ShowMessageInternal(message, buttonAction, buttonText);
            return newWindow;
        }
    }
}
