/*
 * Lists the kinds of battle taunt with fixed numeric values, keeping 0 as Invalid; the enum is
 * marked Serializable.
 */
using System;

namespace Assets.Data.Prefabs.Battle.Taunts
{
    [Serializable]
    public enum BattleTauntLocalized
    {
        Invalid = 0,
        Dots = 1,
        Greetings = 2,
        WellPlayed = 3,
        ThankYou = 4,
        Incredible = 5,
        Threat = 6,
        Whoops = 7
    }
}
