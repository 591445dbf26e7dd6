/*
 * Turns the assigned FastMobileBloom effect on or off, alternating on each call to SwitchBloom.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class HotelController : MonoBehaviour {

    public FastMobileBloom myBloomScript;

    public void SwitchBloom()
    {
        myBloomScript.enabled = !myBloomScript.enabled;
    }
}
