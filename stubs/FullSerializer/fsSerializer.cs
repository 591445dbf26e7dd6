// Stands in for FullSerializer's fsSerializer, on Newtonsoft.Json, honouring the fsConfig settings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace FullSerializer
{
    /// <summary>
    /// A member holding a base type keeps its value's concrete type ($type); enums travel as names.
    /// </summary>
    public class fsSerializer
    {
        public fsConfig Config = new fsConfig();

        /// <summary>
        /// Built on first use, from the Config as it is then.
        /// </summary>
        private JsonSerializer json;

        public fsResult TrySerialize<T>(T instance, out fsData data)
        {
            try
            {
                // Newtonsoft's default settings throw on a reference loop, so a cyclic object
                // graph makes this stub return a failure, unlike FullSerializer, which writes such
                // graphs using $id and $ref.
                data = new fsData(instance == null ? null : JToken.FromObject(instance, Json));
                return fsResult.Success;
            }
            catch (Exception ex)
            {
                data = new fsData(null);
                return fsResult.Fail(ex.Message);
            }
        }

        /// <summary>
        /// On failure result keeps what it held.
        /// </summary>
        public fsResult TryDeserialize(fsData data, Type storageType, ref object result)
        {
            try
            {
                // ToObject always builds a new object, so an instance already held in result is
                // replaced rather than filled in, unlike FullSerializer, which deserializes into
                // an existing instance of the right type.
                result = data.Token.ToObject(storageType, Json);
                return fsResult.Success;
            }
            catch (Exception ex)
            {
                return fsResult.Fail(ex.Message);
            }
        }

        private JsonSerializer Json
        {
            get { return json ?? (json = CreateSerializer()); }
        }

        private JsonSerializer CreateSerializer()
        {
            // With Auto, Newtonsoft writes $type as "Namespace.Type, Assembly", unlike
            // FullSerializer, which writes only the type's full name.
            var serializer = JsonSerializer.Create(new JsonSerializerSettings
                                                   {
                                                       ContractResolver = new ConfigContractResolver(Config),
                                                       TypeNameHandling = TypeNameHandling.Auto,
                                                       ObjectCreationHandling = ObjectCreationHandling.Replace,
                                                       ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
                                                       DateParseHandling = DateParseHandling.None
                                                   });
            serializer.Converters.Add(new StringEnumConverter());
            return serializer;
        }

        /// <summary>
        /// Fields (public ones unless SerializeNonPublicFields; never [NonSerialized] ones) and, when
        /// EnablePropertySerialization, properties with a getter and a setter (public setters only
        /// unless SerializeNonPublicSetProperties; auto-properties only unless
        /// SerializeNonAutoProperties). No member carries an opt-in attribute here, so OptIn takes
        /// none.
        /// </summary>
        private sealed class ConfigContractResolver : DefaultContractResolver
        {
            private const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            private readonly fsConfig config;

            public ConfigContractResolver(fsConfig config)
            {
                this.config = config;
            }

            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                for (var t = objectType; t != null && t != typeof(object); t = t.BaseType)
                {
                    var declared = BindingFlags.DeclaredOnly | Instance;
                    members.AddRange(t.GetFields(declared).Where(IsSerialized).Cast<MemberInfo>());
                    members.AddRange(t.GetProperties(declared).Where(IsSerialized).Cast<MemberInfo>());
                }
                return members.Where(m => members.First(x => x.Name == m.Name) == m).ToList();
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                var field = member as FieldInfo;
                property.Readable = true;
                property.Writable = field == null || !field.IsInitOnly;
                return property;
            }

            private bool IsSerialized(FieldInfo f)
            {
                if (f.IsDefined(typeof(CompilerGeneratedAttribute), false) || f.IsNotSerialized)
                {
                    return false;
                }
                return config.DefaultMemberSerialization != fsMemberSerialization.OptIn
                       && (f.IsPublic || config.SerializeNonPublicFields);
            }

            private bool IsSerialized(PropertyInfo p)
            {
                var getter = p.GetGetMethod(true);
                var setter = p.GetSetMethod(true);
                if (getter == null || setter == null || p.GetIndexParameters().Length > 0)
                {
                    return false;
                }
                var isAuto = getter.IsDefined(typeof(CompilerGeneratedAttribute), false);
                return config.DefaultMemberSerialization != fsMemberSerialization.OptIn
                       && config.EnablePropertySerialization && getter.IsPublic
                       && (setter.IsPublic || config.SerializeNonPublicSetProperties)
                       && (isAuto || config.SerializeNonAutoProperties);
            }
        }
    }
}
