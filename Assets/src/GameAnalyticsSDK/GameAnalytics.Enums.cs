namespace GameAnalyticsSDK
{
    /// <summary>
    /// The available error severities.
    /// </summary>
    public enum GAErrorSeverity
    {
        /// <summary>
        /// Undefined is 0, so a severity that was never set is not a valid level.
        /// </summary>
        Undefined = 0,
        Debug = 1,
        Info = 2,
        Warning = 3,
        Error = 4,
        Critical = 5
    }

    /// <summary>
    /// The available resource currency flow types.
    /// </summary>
    public enum GAResourceFlowType
    {
        /// <summary>
        /// Source and Sink are the two flow types. 0 stays Undefined.
        /// </summary>
        Undefined = 0,
        Source = 1,
        Sink = 2
    }

    /// <summary>
    /// The available player gender types.
    /// </summary>
    public enum GAGender
    {
        /// <summary>
        /// Lowercase member names are part of this enum and are kept as spelled.
        /// </summary>
        Undefined = 0,
        male = 1,
        female = 2
    }

    /// <summary>
    /// The available progression status types.
    /// </summary>
    public enum GAProgressionStatus
    {
        /// <summary>
        /// Start, Complete and Fail are the progression states. 0 stays Undefined.
        /// </summary>
        Undefined = 0,
        Start = 1,
        Complete = 2,
        Fail = 3
    }
}
