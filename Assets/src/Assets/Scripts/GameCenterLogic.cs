/*
 * Drives a social login button. Its animator's "On" flag follows whether the local Social user is
 * authenticated, and pressing it while signed out shows a translated message pointing to the
 * control panel.
 */
using Assets.Scripts.Scenes.Shared.Windows;
using StormTypes.BasicTypes.Strings;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Assets.Scripts
{
    public class GameCenterLogic : MonoBehaviour
    {
        [SerializeField]
        private GameObject pivot;

        [SerializeField]
        private Animator animator;

        public void Start()
        {
            pivot.SetActive(false);
        }

        private void UpdateButtonState()
        {
            animator.SetBool("On",Social.localUser.authenticated);
        }

        /*
         * Attach controll panel to GameCeneter.
         */
        public void LoginWithSocial()
        {
            UpdateButtonState();
            // No authentication is started here; the method only reflects and reports the current
            // sign-in state.
            if (!Social.localUser.authenticated)
            {
                ApiWindowManager.ShowMessage(Translations.UseControlPanelToAttachGameCenter, null);
            }
        }
    }
}
