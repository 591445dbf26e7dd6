// Stands in for the TinyJson library (JsonParser.FromJson, JsonWriter.ToJson), on Newtonsoft.Json.
using System;
using System.Reflection;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace TinyJson
{
    public static class JsonParser
    {
        public static object FromJson(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type, TinyJsonSettings.Settings);
        }
    }

    public static class JsonWriter
    {
        public static string ToJson(object item)
        {
            return JsonConvert.SerializeObject(item, TinyJsonSettings.Settings);
        }
    }

    /// <summary>
    /// Public fields and public read-write properties; enums as their names.
    /// </summary>
    internal static class TinyJsonSettings
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
                                                                 {
                                                                     ContractResolver = new ReadWriteResolver(),
                                                                     ObjectCreationHandling = ObjectCreationHandling.Replace,
                                                                     Converters = { new StringEnumConverter() }
                                                                 };

        /// <summary>
        /// Leaves out properties without a public setter (computed views such as lists built on
        /// each read).
        /// </summary>
        private sealed class ReadWriteResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                var p = member as PropertyInfo;
                if (p != null && p.GetSetMethod() == null)
                {
                    property.Ignored = true;
                }
                return property;
            }
        }
    }
}
