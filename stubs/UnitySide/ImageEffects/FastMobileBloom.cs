// Stand-in for the FastMobileBloom image effect (UnityStandardAssets.ImageEffects): nothing is rendered here.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class FastMobileBloom : MonoBehaviour
    {
    }
}
