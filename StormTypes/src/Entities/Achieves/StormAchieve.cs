/*
 * Achievements in two regions, start and end of game; values are implicit, so inserting a member
 * shifts the numbers of all members after it.
 */
namespace StormTypes.Entities.Achieves
{
    public enum StormAchieve
    {
        Invalid,
        #region start

        Fighter,
        CunningStrategist,
        Explorer,
        Blacksmith,
        Weaponsmith,
        Mercenary,
        Master,
        Trainer,

        #endregion start


        #region End Of Game

        Berserker,
        Slinger,
        Gladiator,
        Bowgirl,
        Shieldbearer,
        Crusher,
        Arbalester,
        Ironclad,
        Assassin,

        #endregion End Of Game
    };
}
