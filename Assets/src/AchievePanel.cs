/*
 * Builds one AchievementSlot per achievement in GameWorld's achieve list under AchievePivot on
 * Start, keyed by achievement type, then keeps the slots current through the OnAchieveUpdated
 * event. An update message carries only the type, so the panel looks the full record up again in
 * the list and re-runs SetupFrom on the matching slot. The handler is removed in OnDestroy so the
 * shared event keeps no reference to a destroyed panel.
 */
using Assets.Scripts.GameEntities;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.Entities.Achieves;
using StormTypes.Messages.FromServer.Achieves;
using System.Collections.Generic;
using UnityEngine;

public class AchievePanel : MonoBehaviour
{
    [SerializeField] private GameObject AchievePivot;

    Dictionary<StormAchieve, AchievementSlot> achiveSlots = new Dictionary<StormAchieve, AchievementSlot>();
    void Start()
    {
        GameWorld.Instance.Achieves.OnAchieveUpdated += DoAchieveUpdated;
        ReloadAchieve();
    }

    private void OnDestroy()
    {
        GameWorld.Instance.Achieves.OnAchieveUpdated -= DoAchieveUpdated;
    }

    private void DoAchieveUpdated(object o, AchieveLevelChangedMessage levelChanged)
    {
        // Updates for a type that has no slot are ignored.
        if (achiveSlots.ContainsKey(levelChanged.Type))
        {
            var slot = achiveSlots[levelChanged.Type];
            slot.SetupFrom(GameWorld.Instance.Achieves.Achieves.AchievesList.Find(t => t.Type == levelChanged.Type));
        }
    }

    private void ReloadAchieve()
    {
        AchievePivot.DestroyAllChildrens();

        foreach (var achieve in GameWorld.Instance.Achieves.Achieves.AchievesList)
        {
            var slot = Assets.ThirdParty.Zenlenia.Unity.PrefabCache.PrefabList.InstantiateUsingPrefabName<AchievementSlot>(PrefabName.AchievementSlot, AchievePivot);
            slot.SetupFrom(achieve);
            achiveSlots.Add(achieve.Type, slot);
        }
    }
}
