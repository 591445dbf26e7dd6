/*
 * Four states a count change can report: increment, decrement, empty, or max.
 */
namespace UniRx
{
    public enum CountChangedStatus
    {
        Increment,
        Decrement,
        Empty,
        Max
    }
}
