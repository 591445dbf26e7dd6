/*
 * A serializable pair that links a world city to a background object for the group camp.
 */
using System;
using StormTypes.BasicTypes.Map;
using UnityEngine;

namespace Assets.Scripts.Scenes.WorldMap
{
    [Serializable]
    public class GroupCampPointInformation
    {
        public WorldCity City;

        public GameObject Background;
    }
}
