/*
 * A serializable sealed subtype of WorldPointId with no members of its own.
 */
using System;
using StormTypes.BasicTypes.WorldMap;

namespace Assets.Scripts.Scenes.WorldMap
{
    [Serializable]
    public sealed class WorldPointIdSerialized : WorldPointId
    {

    }
}
