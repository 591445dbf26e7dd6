/*
 * Holds an inspector pairing of a city with its town slot object, and a coroutine that refreshes a
 * world point's research timer once a second until the time runs out.
 */
using System;
using System.Collections;
using StormTypes.BasicTypes.Map;
using StormTypes.BasicTypes.WorldMap;
using UnityEngine;

[Serializable]
public class TownInfoSlots
{
    public WorldCity City;
    public GameObject TownSlot;
}

namespace Assets.Scripts.Scenes.Shared.Windows.WorldMap
{
    public static class WorldPointExtensions
    {
        public static IEnumerator RefreshResearchTimerRoutine(this WorldPointDto point,
    System.Action<WorldPointDto> updateAction,
    System.Action<WorldPointDto> finishAction = null)
        {
            // The seconds are read before the update and checked after the one-second wait. With 0
            // left, the update runs, a second passes, then finishAction fires and the loop ends;
            // while the value stays at 1 or more, the routine keeps going until its caller stops
            // it.
            while (true)
            {
                var secondsLeft = point.SecondsToFinishResearch;
                updateAction(point);

                yield return new WaitForSeconds(1.0f);
                
                if (secondsLeft < 1)
                {
                    if (finishAction != null)
                    {
                        finishAction(point);
                    }

                    break;
                }
            }
        }
    }
}
