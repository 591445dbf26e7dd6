namespace FullSerializer {
    /// <summary>
    /// Determines how a fsObjectProcessor handles serializing members.
    /// </summary>
    public enum fsMemberSerialization {
        /// <summary>
        /// Only include fields and properties using the [SerializeField] or [fsProperty] attribute.
        /// </summary>
        OptIn,

        /// <summary>
        /// Include everything except anything marked with the [NotSerialized] or [fsIgnore] attribute.
        /// </summary>
        OptOut,

        /// <summary>
        /// Include everything except fields with the NotSerialized attribute and everything with the [fsIgnore] attribute.
        /// </summary>
        Default
    }
}
