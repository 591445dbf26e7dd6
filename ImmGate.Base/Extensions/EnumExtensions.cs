using System;

namespace ImmGate.Base.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The member declared after this one; the last member is followed by the first.
        /// </summary>
        public static T Next<T>(this Enum value) where T : struct
        {
            var values = (T[])Enum.GetValues(typeof(T));
            var index = Array.IndexOf(values, (T)(object)value) + 1;
            return values[index % values.Length];
        }
    }
}
