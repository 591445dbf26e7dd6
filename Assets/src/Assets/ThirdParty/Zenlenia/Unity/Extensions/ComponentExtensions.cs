using UnityEngine;
using UnityEngine.UI;

namespace Assets.ThirdParty.Zenlenia.Unity.Extensions
{
    public static class ComponentExtensions
    {
        public static void SetLocalY(this Transform transform, float y)
        {
            var position = transform.localPosition;
            transform.localPosition = new Vector3(position.x, y, position.z);
        }

        /// <summary>
        /// Turns the toggle on (its group then turns the others off); onValueChanged fires only
        /// when it was off.
        /// </summary>
        public static void SwitchToggleOn(this Toggle toggle)
        {
            toggle.isOn = true;
        }
    }
}
