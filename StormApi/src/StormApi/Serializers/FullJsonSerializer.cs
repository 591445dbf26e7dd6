/*
 * Turns packets into compact UTF-8 JSON and back using FullSerializer, with one configured
 * fsSerializer instance reused for every call.
 */
namespace StormApi.Serializers
{
    using System;
    using System.Text;

    using FullSerializer;

    using ImmGate.Base.Serialization;

    public class FullJsonSerializer : IObjectSerializer
    {
        private readonly fsSerializer serializer;

        public FullJsonSerializer()
        {
            // OptOut includes members by default; with these flags, public fields and publicly
            // settable properties, auto or not, are written, while non-public fields and
            // properties whose setter is not public are skipped.
            this.serializer = new fsSerializer
                              {
                                  Config =
                                  {
                                      EnablePropertySerialization = true,
                                      DefaultMemberSerialization = fsMemberSerialization.OptOut,
                                      SerializeNonPublicSetProperties = false,
                                      SerializeNonAutoProperties = true,
                                      SerializeNonPublicFields = false
                                  }
                              };
        }

        #region Implementation of IDeserializer

        public object DeserializePacket(byte[] buffer, Type type)
        {
            // The buffer must already be plain UTF-8 JSON text; any compression is undone by the
            // caller, as DefaultStormSerializer does.
            fsData data = fsJsonParser.Parse(Encoding.UTF8.GetString(buffer));
            object deserialized = null;
            this.serializer.TryDeserialize(data, type, ref deserialized);

            return deserialized;
        }

        #endregion Implementation of IDeserializer

        #region Implementation of ISerializer

        public byte[] SerializePacket(object packet)
        {
            fsData data;
            this.serializer.TrySerialize(packet, out data);

            // CompressedJson prints without whitespace, keeping packets small.
            var json = fsJsonPrinter.CompressedJson(data);
            return Encoding.UTF8.GetBytes(json);
        }

        #endregion Implementation of ISerializer
    }
}
