/*
 * Shows one status line, rechecked every frame. The first matching state in a fixed order wins:
 * object loading, maintenance, required update, sign-in, profile fetch, then offline. Only the
 * maintenance state uses the error colour. While an update is required, any pointer press opens
 * the platform's store page.
 */
using Assets.Scripts.GameEntities;
using StormTypes.BasicTypes.Strings;
using UnityEngine;
using UnityEngine.UI;
using Assets.ThirdParty.Zenlenia.Unity.InputSystem;
using Assets.ThirdParty.Zenlenia.Unity;
using PrefabCache = Assets.ThirdParty.Zenlenia.Unity.PrefabCache;

namespace Assets.Scripts.Shared.InfoLayer
{

    public class ConnectionInfoBlock : MonoBehaviour
    {
        public Text State;

        [SerializeField] private Color ErrorColor;

        [SerializeField] private Color InformationColor;

        public void Start()
        {
        }

        private void OpenMarketForUpdate()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // The Android store link is built from the app's own bundle identifier.
                Application.OpenURL("market://details?id=" + Application.identifier);
                return;
            }
            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Application.OpenURL("itms-apps://itunes.apple.com/app/idYOUR_APP_STORE_ID");
            }
        }

        public void Update()
        {
            UpdateGameState();
            // This checks UpdateRequired on its own, so the store still opens even while an
            // earlier state in UpdateGameState hides the update message.
            if(GameWorld.Instance.UpdateRequired && InputAbstractionLayer.IsPointerButtonDown())
            {
                OpenMarketForUpdate();
            }
        }

        private void ShowError(string stateText)
        {
            State.text = stateText;
            State.color = ErrorColor;
        }

        private void ShowInformation(string stateText)
        {
            State.text = stateText;
            State.color = InformationColor;
        }

        private void UpdateGameState()
        {
            if (!PrefabCache.PrefabList.Initialized)
            {
                ShowInformation(Translations.InitializingGameObjects);
                return;
            }

            if (GameWorld.Instance.ServerOnMaintenance)
            {
                ShowError(Translations.ServerOnMaintenance);
                return;
            }

            if (GameWorld.Instance.UpdateRequired)
            {
                ShowInformation(Translations.GameUpdateRequired);
                return;
            }

            if (!Social.Active.localUser.authenticated)
            {
                ShowInformation(Translations.LoadingAvailableProfiles);
                return;
            }

            // An online session without player data is still fetching it. Past this check, the
            // offline test catches every offline case, so the last line is reached only when
            // online with a loaded player.
            if (GameWorld.Instance.IsOnline && GameWorld.Instance.Player.IsEmpty())
            {
                ShowInformation(Translations.RetrievingProfileInformation);
                return;
            }

            if (!GameWorld.Instance.IsOnline)
            {
                ShowInformation(Translations.GameIsOffline);
                return;
            }

            ShowInformation(Translations.LoadingInProgress);

        }
    }
}
