namespace StormTypes.BasicTypes.Resources
{
    public enum ItemFragment
    {
        /// <summary>
        /// Invalid is zero; members are numbered by position, so new ones go at the end.
        /// </summary>
        Invalid,
        Axe,
        Bow,
        Blade,
        Bullet,
        BigShield,
        Hammer,
        Crossbow,
        Shield,
        Knife,
    }
}
