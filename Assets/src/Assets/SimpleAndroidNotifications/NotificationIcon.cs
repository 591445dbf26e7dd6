namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Icons that can be shown in notifications.
    /// </summary>
    public enum NotificationIcon
    {
        /// <summary>
        /// The order gives each icon its implicit value, so inserting a member shifts later ones.
        /// </summary>
        Bell,
        Clock,
        Event,
        Heart,
        Message,
        Star
    }
}
