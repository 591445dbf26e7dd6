/*
 * Keeps a button clickable only during the player's own turn by polling Battle.IsMyTurn every half
 * second from a coroutine started in OnEnable.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Battle
{
    [RequireComponent(typeof(Button))]
    class DisableInteractionWhenNotMyTurn : MonoBehaviour
    {
        private Button interactButton;
        public void OnEnable()
        {
            interactButton  = this.gameObject.GetComponent<Button>();
            if (interactButton != null)
            {
                interactButton.interactable = false;
                StartCoroutine(SlowUpdate());
            }
        }

        private IEnumerator SlowUpdate()
        {
            // The loop never exits by itself; Unity stops it when the object is deactivated or
            // destroyed, and OnEnable starts a new one.
            while (true)
            {
                interactButton.interactable = Battle.IsMyTurn;
                yield return new WaitForSeconds(.5f);
            }
        }
    }
}
