/*
 * Detects a social account sign-in or sign-out that happens while the app is paused and offers a
 * reconnect. On pause it records whether the local user was authenticated. On resume it polls for
 * about three seconds, and on the first change it shows a message whose callback reconnects the
 * game world. In the editor the check does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows;
using StormTypes.BasicTypes.Strings;
using UnityEngine;

namespace Assets.Scripts.Scenes.Shared
{
	public class SocialNetworkStatusMonitoring : MonoBehaviour
	{
	    // Null until a pause records it: the engine's call with false at launch follows no pause.
	    private bool? socialWasActive;

		/// <summary>
		/// Focus changes are ignored; only pause and resume drive the check.
		/// </summary>
		private void OnApplicationFocus(bool focused)
	    {
	    }
		private void OnApplicationPause(bool paused)
	    {
            CheckSocial(paused);
	    }

	    IEnumerator XResumeState()
	    {
	        var t = 0f;
	        // t grows by 0.1 for every 0.1 second wait, so the loop makes about 30 checks before
	        // it gives up silently.
	        while (t < 3f)
	        {
	            // A change in either direction shows one message and ends the poll.
	            if(socialWasActive == false && Social.localUser.authenticated) // GameCenter entrance
	            {
	                ShowAccountChangedMessage( Translations.SocialAccountEntranceDetected);
	                yield break;
	            }
	            if (socialWasActive == true && !Social.localUser.authenticated) // GameCenter logout
	            {
	                ShowAccountChangedMessage( Translations.SocialAccountLogoutDetected);
	                yield break;
	            }
	            t += 0.1f;
                yield return new WaitForSeconds(0.1f);
            }
	    }

	    void CheckSocial(bool paused)
	    {
	        if (Application.isEditor)
	            return;

	        // A resume with no recorded pause starts no poll.
	        if(paused)
	        {
	            // Stops any resume poll still running so it cannot compare against the new
	            // snapshot taken on the next line.
	            StopAllCoroutines();
	            socialWasActive = Social.localUser.authenticated;
	        }
            else if (socialWasActive.HasValue)
                StartCoroutine(XResumeState());
	    }

	    private static void ShowAccountChangedMessage(string text)
	    {
	        // The reconnect runs only from the callback given to the message window, not when the
	        // message first appears.
	        ApiWindowManager.ShowMessage(text, () =>
	            {
	                GameWorld.Instance.Reconnect();
	            });
	    }
	}
}
