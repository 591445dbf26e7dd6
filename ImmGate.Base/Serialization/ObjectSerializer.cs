using System;

namespace ImmGate.Base.Serialization
{
    public interface IDeserializer
    {
        object DeserializePacket(byte[] buffer, Type type);
    }

    public interface ISerializer
    {
        byte[] SerializePacket(object packet);
    }

    /// <summary>
    /// A serializer that works both ways.
    /// </summary>
    public interface IObjectSerializer : IDeserializer, ISerializer
    {
    }
}
