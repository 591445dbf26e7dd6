namespace StormTypes.BasicTypes.Resources
{
    public enum StormResource
    {
        /// <summary>
        /// Invalid is zero; members are numbered by position, so new ones go at the end.
        /// </summary>
        Invalid,
        Cloth,
        Leather,
        Iron,
    };
}
