namespace ImmGate.Base.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// string.Format with this string as the format.
        /// </summary>
        public static string Format(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
