/*
 * Three outcomes of the rate-us prompt: rated, remind, or declined.
 */
namespace Assets.RateUsPopUp
{
    public enum MessageState
    {
        Rated = 0,
        Remind = 1,
        Declined = 2
    }
}
