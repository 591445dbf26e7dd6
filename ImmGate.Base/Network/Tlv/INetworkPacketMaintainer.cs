using System;

namespace ImmGate.Base.Network.Tlv
{
    /// <summary>
    /// Turns packets into objects of T and back, and tells which type a packet holds.
    /// </summary>
    public interface INetworkPacketMaintainer<T>
    {
        Type GetDotNetTypeFrom(NetworkTlvPacket packet);
        T DeserializePacket(byte[] buffer, Type type);
        byte[] SerializePacket(T packet);
    }
}
