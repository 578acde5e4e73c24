using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Rules for JsonParser (writing) and ObjectDeserializer (reading): name casing, renamed and
    /// excluded properties, hooks on objects, enums by name and the date format.
    /// </summary>
    public class JsonSettings
    {
        /// <summary>
        /// The direction a rule applies to.
        /// </summary>
        public enum SerializiationType
        {
            Serialize,
            Deserialize
        }

        private readonly Dictionary<Type, Func<object, object>> _typeDeserializers = new Dictionary<Type, Func<object, object>>();
        private readonly List<Tuple<Type, string, SerializiationType>> _excluded = new List<Tuple<Type, string, SerializiationType>>();
        private readonly Dictionary<SerializiationType, Dictionary<string, string>> _remaps = new Dictionary<SerializiationType, Dictionary<string, string>>
        {
            { SerializiationType.Serialize, new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) },
            { SerializiationType.Deserialize, new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) }
        };
        private readonly HashSet<string> _ignoreCamelCase = new HashSet<string>();
        private readonly HashSet<Type> _enumsAsString = new HashSet<Type>();

        public JsonSettings()
        {
            CamelCase = StringUtils.CamelCase.None;
            UseUTC = true;
        }

        /// <summary>
        /// Casing of the property names (not of dictionary keys). Default: as written.
        /// </summary>
        public StringUtils.CamelCase CamelCase { get; set; }

        /// <summary>
        /// Reading hook: given the target type and the JSON value, returns the type and value to
        /// use instead (for example from a CLASSNAME/INSTANCE envelope).
        /// </summary>
        public Func<Type, object, KeyValuePair<Type, object>> DeserializeObject { get; set; }

        /// <summary>
        /// Writing hook: given the JSON object built from an object's properties and the object,
        /// returns the JSON object to write (for example an envelope around it). Called for every
        /// object written as a JSON object from its properties, the root included, innermost first.
        /// </summary>
        public Func<JsonObject, object, JsonObject> SerializeObject { get; set; }

        /// <summary>
        /// Reading hook creating instances (type, constructor arguments or null); a null result
        /// falls back to reflection.
        /// </summary>
        public Func<Type, object[], object> CustomInstanceCreator { get; set; }

        /// <summary>
        /// Dates are written in UTC (default) or else in local time.
        /// </summary>
        public bool UseUTC { get; set; }

        /// <summary>
        /// Java-style format of written dates (see TimeUtils); null gives ISO 8601.
        /// </summary>
        public string SerializedDateFormat { get; set; }

        public void AddTypeSpecificDeserialization(Type type, Func<object, object> deserializer)
        {
            _typeDeserializers[type] = deserializer;
        }

        /// <summary>
        /// Applies a registered deserializer of the type; enums are always read from their name or
        /// number. False when nothing applies (or the value is null).
        /// </summary>
        public bool TypeSpecificDeserializer(Type type, object value, out object result)
        {
            result = null;
            if (value == null)
            {
                return false;
            }
            Func<object, object> deserializer;
            if (_typeDeserializers.TryGetValue(type, out deserializer))
            {
                result = deserializer(value);
                return true;
            }
            Type enumType = Nullable.GetUnderlyingType(type) ?? type;
            if (enumType.IsEnum && (value is string || value is long))
            {
                result = ReflectionUtils.ToNullableType(value, enumType);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Leaves the property out for the type and every type derived from it (or implementing it).
        /// </summary>
        public void ExcludeProperty(Type type, string propertyName, SerializiationType direction)
        {
            _excluded.Add(Tuple.Create(type, propertyName, direction));
        }

        public bool ExcludedProperty(Type type, string propertyName, SerializiationType direction)
        {
            return _excluded.Any(e => e.Item3 == direction && e.Item2 == propertyName && e.Item1.IsAssignableFrom(type));
        }

        /// <summary>
        /// The property (matched ignoring case) is named 'to' in JSON in that direction.
        /// </summary>
        public void RemapPropertyName(string from, string to, SerializiationType direction)
        {
            _remaps[direction][from] = to;
        }

        /// <summary>
        /// The property is named 'to' in JSON in both directions.
        /// </summary>
        public void RemapPropertyName(string from, string to)
        {
            RemapPropertyName(from, to, SerializiationType.Serialize);
            RemapPropertyName(from, to, SerializiationType.Deserialize);
        }

        public string RemapProperty(string propertyName, SerializiationType direction)
        {
            string to;
            return _remaps[direction].TryGetValue(propertyName, out to) ? to : propertyName;
        }

        /// <summary>
        /// True when the property keeps its name as written whatever CamelCase says.
        /// </summary>
        public bool IgnoreCamelCaseConversion(string propertyName)
        {
            return _ignoreCamelCase.Contains(propertyName);
        }

        /// <summary>
        /// Registers properties that keep their names as written.
        /// </summary>
        public void IgnoreCamelCaseConversion(string propertyName, params string[] propertyNames)
        {
            _ignoreCamelCase.Add(propertyName);
            foreach (string name in propertyNames)
            {
                _ignoreCamelCase.Add(name);
            }
        }

        /// <summary>
        /// Values of the enum type are written by member name instead of by number.
        /// </summary>
        public void SerializeEnumValueAsString(Type enumType)
        {
            _enumsAsString.Add(enumType);
        }

        public bool IsEnumValueSerializedAsString(Type enumType)
        {
            return _enumsAsString.Contains(enumType);
        }
    }
}
