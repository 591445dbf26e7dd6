using System;
using System.Collections.Generic;

namespace ImmGate.Base.Extensions
{
    /// <summary>
    /// Equality decided by a function. Every item has the same hash code, so hashing callers
    /// (Except, Distinct) always reach the function.
    /// </summary>
    public class FuncEqualityComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> equals;

        public FuncEqualityComparer(Func<T, T, bool> equals)
        {
            this.equals = equals;
        }

        public bool Equals(T x, T y)
        {
            return equals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return 0;
        }
    }
}
