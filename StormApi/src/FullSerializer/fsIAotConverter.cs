using System;

namespace FullSerializer {
    /// <summary>
    /// Similar to IAotType, except using non-static methods. This is convenient when using FullSerializer
    /// on a type that you do not own, as you can just write an IAotConverter instead.
    /// 
    /// Note that IAotConverters are lighter-weight than IAotTypes... they are not created until a
    /// serialization routine is actually hit for the specific type. This means that you can have the
    /// IAotConverter for *all* types that derive from some base type.
    /// </summary>
    public interface fsIAotConverter {
        /// <summary>
        /// The type that this IAotConverter is used for.
        /// </summary>
        Type ModelType { get; }

        /// <summary>
        /// Set version and ordering information about the serialized type.
        /// </summary>
        fsAotVersionInfo VersionInfo { get; }
    }
}
