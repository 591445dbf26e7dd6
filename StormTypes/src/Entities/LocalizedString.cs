/*
 * Wraps a single string that converts implicitly to string; converting a null wrapper throws
 * NullReferenceException.
 */
using StormTypes.BasicTypes.Strings;

namespace StormTypes.Entities
{
    public sealed class LocalizedString
    {
        public string Value;

        public static implicit operator string(LocalizedString d)
        {
            return d.Value;
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
