/*
 * Shows a unit's face by assigning the sprite from the ToUnitFace extension to the Face image.
 */
using Assets.Scripts.Scenes.Shared.Extensions;
using StormTypes.Entities.Units;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.GroupCamp.InfoList
{
    public class UnitFaceSlot : MonoBehaviour
    {
        public Image Face;

        public void SetupFrom(StormUnitDto unit)
        {
            Face.sprite = unit.ToUnitFace();
        }
    }
}
