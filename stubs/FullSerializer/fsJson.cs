// Stands in for FullSerializer's fsJsonParser and fsJsonPrinter, on Newtonsoft.Json.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
    public static class fsJsonParser
    {
        /// <summary>
        /// Throws JsonReaderException on malformed text.
        /// </summary>
        public static fsData Parse(string input)
        {
            using (var reader = new JsonTextReader(new System.IO.StringReader(input)) { DateParseHandling = DateParseHandling.None })
            {
                return new fsData(JToken.ReadFrom(reader));
            }
        }
    }

    public static class fsJsonPrinter
    {
        public static string CompressedJson(fsData data)
        {
            return data.Token.ToString(Formatting.None);
        }
    }
}
