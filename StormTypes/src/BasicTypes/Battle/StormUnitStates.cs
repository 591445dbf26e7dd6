/*
 * States a battle unit can be in, with Invalid as the zero value.
 */
namespace StormTypes.BasicTypes.Battle
{
    public enum StormUnitStates
    {
        Invalid,
        Idle,
        Stunned,
        Hidden,
        TwoHanded

    };
}
