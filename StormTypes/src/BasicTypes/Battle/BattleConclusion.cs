/*
 * Possible outcomes of a battle, plus the failure states Incorrect and Error.
 */
namespace StormTypes.BasicTypes.Battle
{
    public enum BattleConclusion
    {
        Incorrect,
        Error,
        Win,
        Loose,
        Draw
    }
}
