/*
 * Inspector pairing of a chest type with the sprite shown for it.
 */
using System;
using StormTypes.BasicTypes.Shop;
using UnityEngine;

namespace Assets.Scripts.Scenes.Shop
{
    [Serializable]
    public class ChestIcons
    {
        public ChestType Type;
        public Sprite Icon;
    }
}
