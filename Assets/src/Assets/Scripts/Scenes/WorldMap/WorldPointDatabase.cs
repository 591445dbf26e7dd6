/*
 * Looks up designer-set battle point details by point id. The details array lives on the
 * WorldPointDatabase prefab that PrefabList returns. A lookup is a linear scan using the id's
 * Equals, and it returns null when the array is null or nothing matches.
 * InstantiateBattleBackground creates the matched background, if there is one.
 */
using System.Linq;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormTypes.BasicTypes.WorldMap;
using UnityEngine;

namespace Assets.Scripts.Scenes.WorldMap
{
    public class WorldPointDatabase : MonoBehaviour
    {
        public BattlePointDetails[] AttachedDetails;

        public static BattlePointDetails GetPointInfo(WorldPointId point)
        {
            var instance = PrefabList.GetPrefabByName<WorldPointDatabase>(PrefabName.WorldPointDatabase);
            if (instance.AttachedDetails == null)
            {
                return null;
            }
            return instance.AttachedDetails.FirstOrDefault(t => t.id.Equals(point));
        }

        public static void InstantiateBattleBackground(WorldPointId point)
        {
            BattlePointDetails locatedPoint = GetPointInfo(point);
            if (locatedPoint != null && locatedPoint.Background != null)
            {
                // Instantiated with no parent, so the background sits at the root of the active
                // scene.
                Instantiate(locatedPoint.Background);
            }
        }
    }
}
