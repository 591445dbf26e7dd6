/*
 * Whose turn it is in battle; None is the zero default.
 */
namespace StormTypes.BasicTypes.Battle
{
    public enum NowTurn
    {
        None,
        PlayerOne,
        PlayerTwo
    }
}
