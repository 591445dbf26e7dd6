/*
 * Serializable pairing of a world city with the integer that the flag animator receives for it.
 */
using System;
using StormTypes.BasicTypes.Map;

namespace Assets.Scripts.Scenes.GroupCamp
{
    [Serializable]
    public class FlagInformation
    {
        public WorldCity City;
        public int AnimatorParam;
    }
}
