/*
 * Converts JSON text into a tree of JsonObject, JsonArray, string, long, double, bool and null,
 * then hands that tree to ObjectDeserializer to build typed objects. Writing goes the other way:
 * ToTree turns an object graph into the same kind of tree, applying the settings' exclusions,
 * renames, casing, enum, date and hook rules, and Write emits it token by token through a
 * JsonTextWriter. A parser instance only reads its settings. The property cache is static and
 * shared by every instance.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Reflection;
using Newtonsoft.Json;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// JSON text to and from objects under one JsonSettings. Reading parses into JsonObject /
    /// JsonArray / string / long / double / bool / null and hands the tree to ObjectDeserializer;
    /// writing turns the object graph into such a tree (public readable properties, names after
    /// the settings, SerializeObject hook on every object) and writes it with Newtonsoft.Json.
    /// </summary>
    public class JsonParser
    {
        /// <summary>
        /// Public readable properties per type, shared across all parsers and threads; the entries
        /// do not depend on the settings, so sharing them is sound.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, PropertyInfo[]> _readableProperties =
            new ConcurrentDictionary<Type, PropertyInfo[]>();

        private readonly JsonSettings _settings;

        public JsonParser(JsonSettings settings)
        {
            // A null settings argument means defaults: UTC dates, no casing change, no hooks.
            _settings = settings ?? new JsonSettings();
        }

        public string Serialize(object obj)
        {
            // The set compares objects by identity and holds only the chain from the root to the
            // current object.
            object tree = ToTree(obj, new HashSet<object>(ReferenceComparer.Instance));
            using (var text = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (var writer = new JsonTextWriter(text))
                {
                    // The writer is disposed, and so flushed, before the StringWriter's text is
                    // read below.
                    Write(writer, tree);
                }
                return text.ToString();
            }
        }

        public T Deserialize<T>(string json)
        {
            // Each call uses a fresh ObjectDeserializer under this parser's settings.
            return new ObjectDeserializer(_settings).Deserialize<T>(Parse(json));
        }

        public T Deserialize<T>(JsonObject jsonObject)
        {
            return new ObjectDeserializer(_settings).Deserialize<T>(jsonObject);
        }

        public object Deserialize(string json, Type type)
        {
            return new ObjectDeserializer(_settings).Deserialize(Parse(json), type);
        }

        /// <summary>
        /// Parses JSON text into the tree; null text gives null, malformed text throws
        /// JsonReaderException.
        /// </summary>
        public static object Parse(string json)
        {
            if (json == null)
            {
                return null;
            }
            using (var reader = new JsonTextReader(new StringReader(json)))
            {
                // Date-like strings stay plain strings; ObjectDeserializer or a type-specific
                // deserializer decides what they become.
                reader.DateParseHandling = DateParseHandling.None;
                // Fractional numbers come back as double rather than decimal, matching the tree's
                // number types.
                reader.FloatParseHandling = FloatParseHandling.Double;
                if (!reader.Read())
                {
                    return null;
                }
                object result = ReadValue(reader);
                // Any token after the first complete value, such as in "1 2" or "{}{}", is
                // rejected.
                if (reader.Read())
                {
                    throw new JsonReaderException("Additional text after the JSON value at position " + reader.LinePosition + ".");
                }
                return result;
            }
        }

        private static object ReadValue(JsonTextReader reader)
        {
            // The reader is already on the value's first token when this is called; leading
            // comments are skipped here.
            while (reader.TokenType == JsonToken.Comment)
            {
                reader.Read();
            }
            switch (reader.TokenType)
            {
                case JsonToken.StartObject:
                    var jsonObject = new JsonObject();
                    while (reader.Read() && reader.TokenType != JsonToken.EndObject)
                    {
                        if (reader.TokenType == JsonToken.Comment)
                        {
                            continue;
                        }
                        // The current token is the property name. The read below moves to its
                        // value, which the recursive call consumes.
                        string name = (string)reader.Value;
                        if (!reader.Read())
                        {
                            throw new JsonReaderException("Unexpected end of JSON.");
                        }
                        // With duplicate names the later value overwrites the earlier one.
                        jsonObject[name] = ReadValue(reader);
                    }
                    // The loop also stops when Read returns false, so reaching this point without
                    // EndObject means the text was cut off.
                    if (reader.TokenType != JsonToken.EndObject)
                    {
                        throw new JsonReaderException("Unexpected end of JSON.");
                    }
                    return jsonObject;
                case JsonToken.StartArray:
                    var jsonArray = new JsonArray();
                    while (reader.Read() && reader.TokenType != JsonToken.EndArray)
                    {
                        if (reader.TokenType != JsonToken.Comment)
                        {
                            jsonArray.Add(ReadValue(reader));
                        }
                    }
                    if (reader.TokenType != JsonToken.EndArray)
                    {
                        throw new JsonReaderException("Unexpected end of JSON.");
                    }
                    return jsonArray;
                case JsonToken.Integer:
                    // Integers beyond the long range come as BigInteger and are kept as double,
                    // losing precision. For example, 18446744073709551616 becomes
                    // 1.8446744073709552E+19.
                    if (reader.Value is BigInteger)
                    {
                        return (double)(BigInteger)reader.Value;
                    }
                    return Convert.ToInt64(reader.Value, CultureInfo.InvariantCulture);
                case JsonToken.Float:
                    return Convert.ToDouble(reader.Value, CultureInfo.InvariantCulture);
                case JsonToken.String:
                case JsonToken.Boolean:
                    return reader.Value;
                case JsonToken.Null:
                case JsonToken.Undefined:
                    return null;
                // Tokens such as raw JSON or bytes are not part of the tree model.
                default:
                    throw new JsonReaderException("Unexpected JSON token " + reader.TokenType + ".");
            }
        }

        /// <summary>
        /// Builds the tree to write: primitives and dates as written values, dictionaries as
        /// objects keyed by their keys' text, other enumerables as arrays, every other object as
        /// a JsonObject of its properties passed through the SerializeObject hook.
        /// </summary>
        private object ToTree(object value, HashSet<object> path)
        {
            if (value == null || value is string || value is bool)
            {
                return value;
            }
            Type type = value.GetType();
            if (type.IsEnum)
            {
                if (_settings.IsEnumValueSerializedAsString(type))
                {
                    return value.ToString();
                }
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            // Uri keeps its text as given and Type its full name; the other types use ToString.
            if (value is char || value is Guid || value is Uri || value is Version || value is TimeSpan || value is Type)
            {
                return value is Uri ? ((Uri)value).OriginalString : value is Type ? ((Type)value).FullName : value.ToString();
            }
            if (value is DateTime)
            {
                return FormatDate((DateTime)value);
            }
            if (value is DateTimeOffset)
            {
                var date = (DateTimeOffset)value;
                // Without a format, an offset date is always written in UTC ISO form whatever
                // UseUTC says. With a format, the UTC or local DateTime is passed on, and
                // FormatDate does not shift it again.
                return _settings.SerializedDateFormat == null
                    ? date.UtcDateTime.ToString("yyyy-MM-dd'T'HH:mm:ss.FFFFFFF'Z'", CultureInfo.InvariantCulture)
                    : FormatDate(_settings.UseUTC ? date.UtcDateTime : date.LocalDateTime);
            }
            if (type.IsPrimitive || value is decimal)
            {
                return value;
            }

            // Boxed value types are skipped because each boxing is a new object and cannot form a
            // cycle. An object met twice in separate branches is allowed; only one that contains
            // itself throws.
            if (!type.IsValueType && !path.Add(value))
            {
                throw new JsonSerializationException("Circular reference to an object of type " + type.FullName + ".");
            }
            try
            {
                // Dictionaries must be tested before IEnumerable, which they also implement;
                // otherwise they would be written as arrays of entries.
                var dictionary = value as IDictionary;
                if (dictionary != null)
                {
                    var result = new JsonObject();
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        // Keys are not camel-cased. Two keys with the same text, such as 1 and
                        // "1", leave only the later entry.
                        result[KeyText(entry.Key)] = ToTree(entry.Value, path);
                    }
                    return result;
                }
                var enumerable = value as IEnumerable;
                if (enumerable != null)
                {
                    var result = new JsonArray();
                    foreach (object item in enumerable)
                    {
                        result.Add(ToTree(item, path));
                    }
                    return result;
                }

                var jsonObject = new JsonObject();
                foreach (PropertyInfo property in ReadableProperties(type))
                {
                    string name = property.Name;
                    // Exclusion and the camel-case exemption match the CLR property name, not the
                    // remapped one.
                    if (_settings.ExcludedProperty(type, name, JsonSettings.SerializiationType.Serialize))
                    {
                        continue;
                    }
                    string jsonName = _settings.RemapProperty(name, JsonSettings.SerializiationType.Serialize);
                    if (!_settings.IgnoreCamelCaseConversion(name))
                    {
                        jsonName = StringUtils.ToCamelCase(jsonName, _settings.CamelCase);
                    }
                    jsonObject[jsonName] = ToTree(property.GetValue(value, null), path);
                }
                // A hook returning null keeps the object built from the properties. Nested objects
                // pass through the hook before their parent does.
                return _settings.SerializeObject != null ? _settings.SerializeObject(jsonObject, value) ?? jsonObject : jsonObject;
            }
            finally
            {
                path.Remove(value);
            }
        }

        private static PropertyInfo[] ReadableProperties(Type type)
        {
            return _readableProperties.GetOrAdd(type, t =>
            {
                var seen = new HashSet<string>();
                var result = new List<PropertyInfo>();
                // Walking up the hierarchy with DeclaredOnly lets the name set keep a derived
                // property that hides a base one with new, dropping the base one.
                for (Type current = t; current != null && current != typeof(object); current = current.BaseType)
                {
                    var declared = current.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                    // Base-class properties come after the derived ones; within a class the declared order holds.
                    foreach (PropertyInfo property in declared)
                    {
                        // Indexers, properties without a public getter and those marked
                        // JsonIgnoreSerialization (inherited too) are left out.
                        if (property.GetIndexParameters().Length == 0 && property.GetGetMethod() != null &&
                            !property.IsDefined(typeof(JsonIgnoreSerializationAttribute), true) && seen.Add(property.Name))
                        {
                            result.Add(property);
                        }
                    }
                }
                return result.ToArray();
            });
        }

        private string KeyText(object key)
        {
            // A fresh path set keeps the key's graph separate from the value's. An enum key
            // becomes its name or number, and an object key becomes its JSON text via
            // JsonObject.ToString.
            object tree = ToTree(key, new HashSet<object>(ReferenceComparer.Instance));
            return tree is string ? (string)tree : Convert.ToString(tree, CultureInfo.InvariantCulture);
        }

        private string FormatDate(DateTime date)
        {
            if (_settings.UseUTC)
            {
                // Unspecified kinds are treated as local by ToUniversalTime. In local mode, only
                // UTC dates are shifted; local and unspecified dates are written as they are.
                date = date.Kind == DateTimeKind.Utc ? date : date.ToUniversalTime();
            }
            else if (date.Kind == DateTimeKind.Utc)
            {
                date = date.ToLocalTime();
            }
            if (_settings.SerializedDateFormat != null)
            {
                return TimeUtils.FormatDate(date, _settings.SerializedDateFormat);
            }
            // The F digits drop trailing zeros, so half a second gives ".5" and a whole second
            // gives no fraction. zzz appends the local offset, such as +02:00.
            return _settings.UseUTC
                ? date.ToString("yyyy-MM-dd'T'HH:mm:ss.FFFFFFF'Z'", CultureInfo.InvariantCulture)
                : date.ToString("yyyy-MM-dd'T'HH:mm:ss.FFFFFFFzzz", CultureInfo.InvariantCulture);
        }

        private static void Write(JsonTextWriter writer, object tree)
        {
            if (tree == null)
            {
                writer.WriteNull();
            }
            else if (tree is JsonObject)
            {
                writer.WriteStartObject();
                foreach (var pair in (JsonObject)tree)
                {
                    writer.WritePropertyName(pair.Key);
                    Write(writer, pair.Value);
                }
                writer.WriteEndObject();
            }
            else if (tree is JsonArray)
            {
                writer.WriteStartArray();
                foreach (object item in (JsonArray)tree)
                {
                    Write(writer, item);
                }
                writer.WriteEndArray();
            }
            else if (tree is ulong)
            {
                writer.WriteValue((ulong)tree);
            }
            else if (tree is double || tree is float)
            {
                writer.WriteValue(Convert.ToDouble(tree, CultureInfo.InvariantCulture));
            }
            else if (tree is decimal)
            {
                writer.WriteValue((decimal)tree);
            }
            else if (tree is bool)
            {
                writer.WriteValue((bool)tree);
            }
            else if (tree is string)
            {
                writer.WriteValue((string)tree);
            }
            else
            {
                // The remaining primitives from ToTree (int, long, short, byte, uint and so on)
                // are written through Int64.
                writer.WriteValue(Convert.ToInt64(tree, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Identity comparison keeps types that override Equals or GetHashCode from making two
        /// distinct but equal objects look like a cycle.
        /// </summary>
        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
