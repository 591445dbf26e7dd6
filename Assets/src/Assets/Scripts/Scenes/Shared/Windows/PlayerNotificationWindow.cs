/*
 * Window that only displays text: Create instantiates the PlayerNotificationWindow prefab and
 * writes the given string into its Text label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows
{
    public class PlayerNotificationWindow : BasicWindow
    {
        [SerializeField] private Text Text;

        public static PlayerNotificationWindow Create(string textToDisplay)
        {
            var wnd = CreateWindow<PlayerNotificationWindow>(PrefabName.PlayerNotificationWindow);
            wnd.ShowMessageInternal(textToDisplay);

            return wnd;
        }

        private void ShowMessageInternal(string textToDisplay)
        {
            Text.text = textToDisplay;
        }
    }
}
