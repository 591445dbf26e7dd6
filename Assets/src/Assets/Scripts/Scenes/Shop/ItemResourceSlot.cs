/*
 * Inspector pairing of a resource type with the object that represents it in the shop.
 */
using StormTypes.BasicTypes.Resources;
using System;
using UnityEngine;

namespace Assets.Scripts.Scenes.Shop
{
    [Serializable]
    public class ItemResourceSlot
    {
        public StormResource Resource;
        public GameObject Obj;
    }
}
