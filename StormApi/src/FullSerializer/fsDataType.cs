using System;

namespace FullSerializer {
    /// <summary>
    /// Denotes the type of a fsData object.
    /// </summary>
    public enum fsDataType {
        /// <summary>
        /// A list of values.
        /// </summary>
        Array,
        /// <summary>
        /// A grouping of key-value pairs.
        /// </summary>
        Object,
        /// <summary>
        /// A floating point number, stored as a Double.
        /// </summary>
        Double,
        /// <summary>
        /// Any integer number, stored as an Int64.
        /// </summary>
        Int64,
        /// <summary>
        /// A boolean (true or false).
        /// </summary>
        Boolean,
        /// <summary>
        /// A textual string, stored as a String.
        /// </summary>
        String,
        /// <summary>
        /// Represents the Null JSON type.
        /// </summary>
        Null
    }
}
