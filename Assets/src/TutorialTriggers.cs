/*
 * Holds the animator trigger names used by the shadow tutorials and a table mapping trigger and
 * tutorial-state names to analytics step numbers. SendTutorAnalyticsEvent reads that table. The
 * static constructor sets every field once, before the type is first used.
 */
using System.Collections.Generic;

/// <summary>
/// Trigger names must match the animator parameters exactly. Keys in TriggersOrder act as analytics
/// step IDs.
/// </summary>
public class TutorialTriggers{
    /// <summary>
    /// Each field is given a string equal to its own name, so SetTrigger passes that exact name to
    /// the animator.
    /// </summary>
    public static string GetFirstPointReward;
    public static string SecondWorldPointLookup;
    public static string FirstCampArrived;
    public static string FirstWorldPointLookup;
    public static string SelectBerserker;
    public static string SelectAxesSlot;
    public static string SelectHelmetSlot;
    public static string CloseUnitPanel_;
    public static string BackToMapRequired;
    public static string SkillUpgradeRequired;
    public static string ExitX_;
    public static string Disabled;
    /// <summary>
    /// Keys mix trigger names with TutorialState names such as "Shadow1". For FirstCampArrived the
    /// value 7 becomes the design event "tutorial:7" and TutorialStep 7. This is sent only once per
    /// device, guarded by the PlayerPrefs key "First_Tutorial_FirstCampArrived".
    /// </summary>
    public static Dictionary<string, int> TriggersOrder;
  


    /// <summary>
    /// The fields are set before the dictionary is built so its keys read their strings; built
    /// first, they would still be null and Add would throw.
    /// </summary>
    static TutorialTriggers()
    {
        GetFirstPointReward = "GetFirstPointReward";
        SecondWorldPointLookup = "SecondWorldPointLookup";
        FirstCampArrived = "FirstCampArrived";
        FirstWorldPointLookup = "FirstWorldPointLookup";
        SelectBerserker = "SelectBerserker";
        SelectAxesSlot = "SelectAxesSlot";
        SelectHelmetSlot = "SelectHelmetSlot";
        CloseUnitPanel_ = "CloseUnitPanel_";
        BackToMapRequired = "BackToMapRequired";
        SkillUpgradeRequired = "SkillUpgradeRequired";
        // ExitX_ also appears in TriggersOrder with step 13, but SendTutorAnalyticsEvent returns
        // for this key before any lookup, so that step is never sent.
        ExitX_ = "ExitX_";
        Disabled = "Disabled";
        // Entries with value 0 all report as step 0, so they cannot be told apart. Duplicate keys
        // would throw in the static constructor and make the whole type unusable.
        TriggersOrder = new Dictionary<string, int>()
        {
            {GetFirstPointReward, 0},
            {SecondWorldPointLookup, 0},
            {FirstWorldPointLookup, 0},
            {BackToMapRequired, 0},
            {"Invalid", 0},
            {"BearBattleReady", 0 },
            {"FirstCampArrived_status", 0},
            {"FullyCompleted", 0},
            {"AttackUsingFrontRowDone", 0},
            {"WaitingForBearAttack", 0},
            {"Started", 0},
            {"Shadow0", 0},
            {"Shadow1", 0},
            {"Shadow2", 0},
            {"TakeFirstReward", 0},
            {"AttackUsingFrontRow", 1},
            {"AttackUsingBackRow", 2},
            {"FirstSkillUse", 3},
            {"LastState", 4},
            {"GladiatorBattleReady", 5},
            {"RobbersBattleReady", 6},
            {FirstCampArrived, 7},
            {SelectBerserker, 8 },
            {SelectAxesSlot, 9 },
            {SelectHelmetSlot, 10},
            {CloseUnitPanel_, 11},
            {SkillUpgradeRequired, 12},
            {ExitX_, 13},

        };
    }
}
