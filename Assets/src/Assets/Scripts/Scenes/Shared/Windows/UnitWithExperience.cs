/*
 * Holds Inspector references for a unit slot, level, earned-experience text and experience slider;
 * it has no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows
{
    public class UnitWithExperience : MonoBehaviour {


        [SerializeField]
        GameObject UnitPlace;

        [SerializeField] Text Level;
        [SerializeField] Text ExpEarned;
        [SerializeField] Slider ExpSlider;
        


    }
}
