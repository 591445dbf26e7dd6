/*
 * Three directions for a tooltip's hand pointer: down, up, or to the right.
 */
namespace Assets.Scripts.Shared.Tooltips
{
    public enum TipDirection
    {
        HandShowDown = 0,
        HandShowUp =1,
        HandShowToRight = 2
    }
}
