// Stands in for FullSerializer's fsData: a JSON value, held as a Newtonsoft.Json token.
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
    public sealed class fsData
    {
        public readonly JToken Token;

        public fsData(JToken token)
        {
            Token = token ?? JValue.CreateNull();
        }

        public override string ToString()
        {
            return fsJsonPrinter.CompressedJson(this);
        }
    }
}
