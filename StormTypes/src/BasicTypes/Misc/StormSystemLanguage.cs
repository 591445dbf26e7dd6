namespace StormTypes.BasicTypes.Misc
{
    /// <summary>
    /// Languages the game's texts come in.
    /// </summary>
    public enum StormSystemLanguage
    {
        Unknown,
        English,
        Russian,
        French
    }
}
