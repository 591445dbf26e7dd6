/*
 * Serializable UnityEvent passing a GameObject and a StormUnitDto, so its listeners can be set in
 * the inspector.
 */
using StormTypes.Entities.Units;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Scenes.GroupCamp.Inventory.Events
{
    [Serializable]
    public class UnitDtoEvent : UnityEvent<GameObject, StormUnitDto>
    {
    }
}
