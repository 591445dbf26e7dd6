/*
 * Layers optional QuickLZ compression over an inner IObjectSerializer: sending serializes then
 * compresses, receiving decompresses then deserializes, so both ends must use the same compression
 * setting. The parameterless constructor gives compression on over FullJsonSerializer.
 */
namespace StormApi.Serializers
{
    using System;

    using ImmGate.Base.Compression.QuickLZ;
    using ImmGate.Base.Serialization;

    public class DefaultStormSerializer : IObjectSerializer
    {
        private readonly bool useCompression = true;
        private readonly IObjectSerializer serializer = new FullJsonSerializer();

        public DefaultStormSerializer()
        {
        }

        public DefaultStormSerializer(bool useCompression, IObjectSerializer innerSerializer = null)
        {
            // A null inner serializer keeps the FullJsonSerializer default, so only the
            // compression flag changes.
            if (innerSerializer != null)
                this.serializer = innerSerializer;
            this.useCompression = useCompression;
        }

        #region Implementation of IDeserializer

        public object DeserializePacket(byte[] buffer, Type type)
        {
            if (useCompression)
            {
                // Decompression has to come before deserializing because the inner serializer
                // expects the bytes it produced itself.
                buffer = QuickLz.Decompress(buffer);
            }
            return this.serializer.DeserializePacket(buffer, type);
        }

        #endregion Implementation of IDeserializer

        #region Implementation of ISerializer

        public byte[] SerializePacket(object packet)
        {
            var buffer = this.serializer.SerializePacket(packet);
            if (useCompression)
            {
                buffer = QuickLz.Compress(buffer, 3);
            }
            return buffer;
        }

        #endregion Implementation of ISerializer
    }
}
