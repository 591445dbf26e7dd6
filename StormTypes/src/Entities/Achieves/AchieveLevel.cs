/*
 * One level of an achievement: its level number, a requirement value, and its coin, mushroom,
 * resource and fragment rewards.
 */
using StormTypes.BasicTypes;
using StormTypes.BasicTypes.Resources;

namespace StormTypes.Entities.Achieves
{
    public class AchieveLevel
    {
        public int Level;
        public int RequirementValue;

        public int Coins;
        public int Mushrooms;
        public QuantityDictionary<StormResource> Resource;
        public QuantityDictionary<ItemFragment> Fragments;
    }
}
