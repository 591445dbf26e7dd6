/*
 * Gives a point its display name: the designer-set VisibleName from the point database, or the
 * point's raw Name when it has no entry.
 */
using StormApi.EventProcessing;
using StormTypes.BasicTypes.WorldMap;
using UnityEngine;

namespace Assets.Scripts.Scenes.WorldMap
{
    public static class WorldPointDtoExtensions
    {
        public static string GetLocalizedName(this WorldPointDto dto)
        {
            BattlePointDetails info = WorldPointDatabase.GetPointInfo(dto);
            if (info == null)
            {
                return dto.Name;
            }
            return info.VisibleName;
        }
    }
}
