/*
 * Serializable UnityEvent passing a GameUnit, so its listeners can be set in the inspector.
 */
using Assets.Scripts.GameEntities;
using System;
using UnityEngine.Events;

namespace Assets.Scripts.Scenes.GroupCamp.Inventory.Events
{
    [Serializable]
    public class GameUnitEvent:UnityEvent<GameUnit>
    {
    }
}
