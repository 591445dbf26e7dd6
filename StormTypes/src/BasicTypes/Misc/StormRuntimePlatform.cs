namespace StormTypes.BasicTypes.Misc
{
    /// <summary>
    /// The platform a client runs on, as it tells the server in TokenData.
    /// </summary>
    public enum StormRuntimePlatform
    {
        Unknown,
        Android,
        IPhonePlayer
    }
}
