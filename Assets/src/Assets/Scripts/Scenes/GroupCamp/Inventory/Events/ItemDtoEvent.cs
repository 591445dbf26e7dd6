/*
 * Serializable UnityEvent passing a GameObject and a StormItem, so its listeners can be set in the
 * inspector.
 */
using StormTypes.Entities.Items;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Scenes.GroupCamp.Inventory.Events
{
    [Serializable]
    public class ItemDtoEvent : UnityEvent<GameObject, StormItem>
    {
    }
}
