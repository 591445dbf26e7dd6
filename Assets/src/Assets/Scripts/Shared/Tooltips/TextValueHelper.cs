/*
 * Shows a string on this object by writing it to whichever of the UI Text and TextMesh are
 * assigned, activating the object and optionally reparenting it, and can hide it again after a
 * delay.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Shared.Tooltips
{
    public class TextValueHelper : MonoBehaviour
    {
        public Text text;
        public TextMesh meshText;

        public void SetText(string newText, Transform parent)
        {
            gameObject.SetActive(true);
            // Passing false keeps the local position, rotation and scale, so the object sits at
            // the same offset under the new parent.
            gameObject.transform.SetParent(parent, false);
            SetText(newText);
        }

        public void ShowWithTimeOut(string newText, GameObject parent, float timeout)
        {
            SetText(newText, parent.transform);
            // Hide is invoked by name, so renaming it silently stops the timeout; an earlier
            // scheduled hide is cancelled first.
            CancelInvoke("Hide");
            Invoke("Hide", timeout);
        }

        public void SetText(string newText)
        {
            gameObject.SetActive(true);
            // Each assigned component gets the text, so both can show it at once.
            if (text != null)
            {
                text.text = newText;
            }
            if (meshText != null)
            {
                meshText.text = newText;
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
