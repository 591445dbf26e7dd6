/*
 * Base for info panels. It supplies a helper that writes a string into the first Text found on an
 * object or its children, and does nothing when there is none.
 */
using Assets.ThirdParty.Zenlenia.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.GroupCamp.InfoList
{
    public abstract class InfoList : PivotObject
    {
        protected void SetTextValue(GameObject go, string value)
        {
            var label = go.GetComponentInChildren<Text>();
            if (label != null)
            {
                label.text = value;
            }
        }
    }
}
