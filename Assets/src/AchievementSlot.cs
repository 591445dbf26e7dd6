/*
 * Shows one achievement: its texts, a progress slider and label, and the rewards of its current
 * level as RewadrSlot prefabs under RewardPivot. SetupFrom is the entry point and can be called
 * again on the same slot, because it clears the old reward icons first. It also stores the Level
 * and Claim values it sends to the animator, so OnEnable can send them again when a disabled slot
 * becomes active.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows.WorldMap;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes;
using StormTypes.BasicTypes.Resources;
using StormTypes.Entities.Achieves;
using StormTypes.Messages.FromClient.Achieves;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class AchievementSlot : MonoBehaviour
{
    [SerializeField] public Text Title;
    [SerializeField] public Text Description;

    [SerializeField] private Animator animator;

    [SerializeField] private Slider ProgressAchieve;
    [SerializeField] public Text ProgressText;

    [SerializeField] private GameObject RewardPivot;
    [SerializeField] private GameObject RewardGroup;

    [SerializeField] private List<ResourceIconMap> ResourceIcons;
    [SerializeField] private List<ItemFragmentIconMap> FragmentIcons;

    [SerializeField] private Sprite GoldIcon;
    [SerializeField] private Sprite MushroomsIcon;

    const String AnimParamLevel = "Level";
    const String AnimParamClaim = "Claim";

    /// <summary>
    /// Last values sent to the animator, kept so OnEnable can apply them again.
    /// </summary>
    bool AnimParamClaimlVal;
    int AnimParamLevelVal;
    private AchieveDto Model;


    void OnEnable()
    {
        if (animator != null)
        {
            animator.SetBool(AnimParamClaim, AnimParamClaimlVal);
            animator.SetInteger(AnimParamLevel, AnimParamLevelVal);
        }
    }

    /// <summary>
    /// Needs SetupFrom to have run so Model is set. The slot changes only when SetupFrom runs
    /// again, for example from AchievePanel's update handler.
    /// </summary>
    public void ImproveAchieve()
    {
        GameWorld.Instance.Achieves.NotifyImproveAchieve(AchieveImproveRequest.From(Model.Type));
    }

    public void SetupFrom(AchieveDto achieve)
    {
        RewardPivot.DestroyAllChildrens();

        Model = achieve;
        Title.text = achieve.ShortName;
        Description.text = achieve.Description;
        AnimParamLevelVal = achieve.Level;
        animator.SetInteger(AnimParamLevel, AnimParamLevelVal);

        // At level 5 the slot shows a full bar with the requirement on both sides of the label,
        // for example 10/10. It also hides the reward group, clears Claim and builds no reward
        // icons.
        if (AnimParamLevelVal == 5)
        {
            RewardGroup.SetActive(false);
            AnimParamClaimlVal = false;
            animator.SetBool(AnimParamClaim, AnimParamClaimlVal);

            ProgressText.text = string.Format("{0}/{1}", achieve.AchieveLevelLevel.RequirementValue, achieve.AchieveLevelLevel.RequirementValue);
            ProgressAchieve.value = 1;

            return;
        }

        // Progress is Process divided by the level's requirement as floats: 3 of 10 gives a slider
        // value of 0.3 and the label 3/10.
        ProgressAchieve.value = (float)achieve.Process / (float)achieve.AchieveLevelLevel.RequirementValue;
        ProgressText.text = string.Format("{0}/{1}", achieve.Process, achieve.AchieveLevelLevel.RequirementValue);

        // Claim turns on once progress reaches or passes the requirement, for example 10 or 12 of
        // 10.
        AnimParamClaimlVal = achieve.AchieveLevelLevel.RequirementValue <= achieve.Process;
        animator.SetBool(AnimParamClaim, AnimParamClaimlVal);

        // Each reward kind that has something to give adds slots, all from the MoneyReward prefab,
        // in the order coins, mushrooms, resources, fragments.
        if (achieve.AchieveLevelLevel.Coins > 0)
        {
            var slotCoins = Assets.ThirdParty.Zenlenia.Unity.PrefabCache.PrefabList.InstantiateUsingPrefabName<RewadrSlot>(PrefabName.MoneyReward, RewardPivot);
            slotCoins.SetupFrom(achieve.AchieveLevelLevel.Coins.ToString(), GoldIcon);
        }

        if (achieve.AchieveLevelLevel.Mushrooms > 0)
        {
            var slotMushrooms = Assets.ThirdParty.Zenlenia.Unity.PrefabCache.PrefabList.InstantiateUsingPrefabName<RewadrSlot>(PrefabName.MoneyReward, RewardPivot);
            string strMushroomsCount = achieve.AchieveLevelLevel.Mushrooms.ToString();
            slotMushrooms.SetupFrom(strMushroomsCount, MushroomsIcon);
        }

        foreach (var res in achieve.AchieveLevelLevel.Resource)
        {
            var slot = Assets.ThirdParty.Zenlenia.Unity.PrefabCache.PrefabList.InstantiateUsingPrefabName<RewadrSlot>(PrefabName.MoneyReward, RewardPivot);
            // The icon comes from the first serialized map entry whose Resource equals this key;
            // fragments below use the same lookup.
            var icon = ResourceIcons.FirstOrDefault(t => t.Resource == res.Key).Icon;
            slot.SetupFrom(res.Value.ToString(), icon);
        }

        foreach (var frag in achieve.AchieveLevelLevel.Fragments)
        {
            var slot = Assets.ThirdParty.Zenlenia.Unity.PrefabCache.PrefabList.InstantiateUsingPrefabName<RewadrSlot>(PrefabName.MoneyReward, RewardPivot);
            var icon = FragmentIcons.FirstOrDefault(t => t.Fragment == frag.Key).Icon;
            slot.SetupFrom(frag.Value.ToString(), icon);
        }
    }
}
