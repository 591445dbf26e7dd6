/*
 * An exception type that only passes its message to the base Exception.
 */
using System;

namespace StormTypes.BasicTypes
{
    public class StormVisibleException : Exception
    {
        public StormVisibleException(string message) : base(message)
        {
        }
    }
}
