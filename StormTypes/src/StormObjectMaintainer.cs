/*
 * Adapts an injected object serializer to the packet maintainer interface for protocol messages.
 * It resolves a packet's concrete type by first reading the packet as the base message to get its
 * JTypeName.
 */
using System;
using System.Linq;
using System.Reflection;

using StormTypes.Messages;

using ImmGate.Base.Network.Tlv;
using ImmGate.Base.Serialization;

namespace StormTypes
{
    public class StormObjectMaintainer : INetworkPacketMaintainer<ProtocolMessageBase>
    {
        private readonly IObjectSerializer serializer;

        public StormObjectMaintainer(IObjectSerializer serializer)
        {
            this.serializer = serializer;
        }

        public Type GetDotNetTypeFrom(NetworkTlvPacket packet)
        {
            var stormEvent = DeserializePacket(packet.Value, typeof(ProtocolMessageBase));

            // Searches all types in the assembly that defines ProtocolMessageBase for a matching
            // simple name, returning null when none matches and the first match when names repeat
            // across namespaces.
            return Assembly.GetAssembly(typeof(ProtocolMessageBase)).GetTypes().FirstOrDefault(z => z.Name == stormEvent.JTypeName);
        }

        public ProtocolMessageBase DeserializePacket(byte[] buffer, Type type)
        {
            return (ProtocolMessageBase)serializer.DeserializePacket(buffer, type);
        }

        public byte[] SerializePacket(ProtocolMessageBase packet)
        {
            return serializer.SerializePacket(packet);
        }
    }
}
