using System;

namespace FullSerializer {
    /// <summary>
    /// Allows objects to receive serialization callbacks.
    /// </summary>
    public interface fsISerializationCallbacks {
        void OnBeforeSerialize(Type storageType);
        /// <summary>
        /// Data is passed by ref, so an implementation can replace the serialized output.
        /// </summary>
        void OnAfterSerialize(Type storageType, ref fsData data);
        /// <summary>
        /// Data can be replaced here before it is read into the object.
        /// </summary>
        void OnBeforeDeserialize(Type storageType, ref fsData data);
        void OnAfterDeserialize(Type storageType);
    }
}
