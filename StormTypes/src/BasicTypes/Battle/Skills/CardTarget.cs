/*
 * How a card picks its target; Aoe and Owner cards need no chosen target.
 */
namespace StormTypes.BasicTypes.Battle.Skills
{
    public enum CardTarget
    {
        Invalid,
        Anyone,
        RowLogic,
        Owner,
        Aoe,
        Ally,
    }
}
