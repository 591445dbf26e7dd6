using UnityEngine;

namespace Assets.ThirdParty.Zenlenia.Unity
{
    /// <summary>
    /// Base for components that show and hide their visible part through a child object, the
    /// Pivot, so the component itself stays active (and keeps receiving messages) while hidden.
    /// </summary>
    public class PivotObject : MonoBehaviour
    {
        public GameObject Pivot;
    }
}
