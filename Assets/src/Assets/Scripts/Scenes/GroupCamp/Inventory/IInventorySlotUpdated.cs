/*
 * An internal callback that is given the updated slot GameObject and its StormItemDto.
 */
using UnityEngine;
using StormTypes.Entities.Items;

namespace Assets.Scripts.Scenes.GroupCamp.Inventory
{
    interface IInventorySlotUpdated
    {
        void OnSlotUpdated(GameObject slot, StormItemDto item);
    }
}
