/*
 * Converts packets to and from UTF-8 JSON with TinyJson's JsonWriter and JsonParser and no
 * settings; it fits as the inner serializer of DefaultStormSerializer, which adds optional
 * compression around it.
 */
namespace StormApi.Serializers
{
    using System;
    using System.Text;

    using ImmGate.Base.Serialization;

    using TinyJson;

    public class TinyJsonSerializer : IObjectSerializer
    {
        #region Implementation of IDeserializer

        public object DeserializePacket(byte[] buffer, Type type)
        {
            return JsonParser.FromJson(Encoding.UTF8.GetString(buffer), type);
        }

        #endregion Implementation of IDeserializer

        #region Implementation of ISerializer

        public byte[] SerializePacket(object packet)
        {
            return Encoding.UTF8.GetBytes(JsonWriter.ToJson(packet));
        }

        #endregion Implementation of ISerializer
    }
}
