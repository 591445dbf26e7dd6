/*
 * Name-entry window that clicks cannot dismiss, because the empty OnPointerClick override drops
 * the base close-on-click behaviour.
 */
using Assets.Scripts.GameEntities;
using StormTypes.Messages.FromClient.Player;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows
{
    public class EnterPlayerNameWindow : BasicWindow
    {
        [UnityEngine.SerializeField]
        InputField NameField;

        public override void OnPointerClick(PointerEventData eventData)
        {
        }

        public void SetupNewPlayerName()
        {
            var name = NameField.text.Trim();
            // Input is trimmed first: for example, "  ab " becomes "ab", length 2, so nothing is
            // sent and the window stays open.
            if (string.IsNullOrEmpty(name) || name.Length < 3)
                return;

            GameWorld.Instance.Player.NotifyNewPlayerName(SetupPlayerName.From(name));
            CloseWindow();
        }

        public static BasicWindow Create()
        {
            return CreateWindow<EnterPlayerNameWindow>(PrefabName.EnterPlayerNameWindow);
        }
    }
}
