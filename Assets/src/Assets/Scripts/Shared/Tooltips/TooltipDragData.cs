using System;
using UnityEngine;

namespace Assets.Scripts.Shared.Tooltips
{
    [Serializable]
    public class TooltipDragData
    {
        public GameObject ObjectToAffect;

        public bool UseWorldToScreenPointConversion;

        /// <summary>
        /// A canvas object is already where the hand is drawn; FromWorldObject turns conversion on,
        /// so a world object is placed at its screen point.
        /// </summary>
        public static TooltipDragData FromCanvasObject(GameObject canvasObject)
        {
            return new TooltipDragData {ObjectToAffect = canvasObject, UseWorldToScreenPointConversion = false};
        }

        public static TooltipDragData FromWorldObject(GameObject worldObject)
        {
            return new TooltipDragData {ObjectToAffect = worldObject, UseWorldToScreenPointConversion = true};
        }

        public Vector3 Position
        {
            get
            {
                // A renderer's bounds center is used when present, because a mesh pivot can sit
                // far from its visible middle.
                var goPos = ObjectToAffect.transform.position;
                
                //Using renderer
                var renderer = ObjectToAffect.GetComponent<Renderer>();
                if (renderer != null)
                {
                    goPos = renderer.bounds.center;
                }

                if (UseWorldToScreenPointConversion)
                {
                    // Needs Camera.main; without a camera tagged MainCamera this throws.
                    return Camera.main.WorldToScreenPoint(goPos);
                }
                return goPos;
            }
        }
    }
}
