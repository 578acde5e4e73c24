// Stand-in for the OData client libraries (OData v4 client, WCF Data Services 5 client): turns JSON replies into the
// generated proxy CLR types by reflection — wire names through [OriginalName] (else the CLR name, then
// case-insensitively), type annotations through the context's ResolveType, expanded navigation, collections,
// nullable primitives, enums by name, ISO and \/Date(ms)\/ dates.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ODataClientStub.Runtime
{
    internal static class WireNames
    {
        private static readonly ConcurrentDictionary<Type, PropertyMap> Maps = new ConcurrentDictionary<Type, PropertyMap>();

        /// <summary>The OriginalName given to a member (an [OriginalName] attribute of either client namespace), or null.</summary>
        public static string OriginalName(MemberInfo member)
        {
            foreach (var attribute in member.GetCustomAttributes(false))
            {
                var type = attribute.GetType();
                if (type.Name == "OriginalNameAttribute")
                {
                    return type.GetProperty("OriginalName")?.GetValue(attribute, null) as string;
                }
            }
            return null;
        }

        public static string PropertyName(PropertyInfo property)
        {
            return OriginalName(property) ?? property.Name;
        }

        public static string EnumName(Enum value)
        {
            string name = value.ToString();
            var field = value.GetType().GetField(name, BindingFlags.Public | BindingFlags.Static);
            return field == null ? name : (OriginalName(field) ?? name);
        }

        public static object ParseEnum(Type enumType, string text)
        {
            foreach (var field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (string.Equals(OriginalName(field), text, StringComparison.Ordinal)) return field.GetValue(null);
            }
            return Enum.Parse(enumType, text, true);
        }

        public static PropertyMap Map(Type type)
        {
            return Maps.GetOrAdd(type, t => new PropertyMap(t));
        }
    }

    internal sealed class PropertyMap
    {
        private readonly Dictionary<string, PropertyInfo> _byWire = new Dictionary<string, PropertyInfo>(StringComparer.Ordinal);
        private readonly Dictionary<string, PropertyInfo> _byClr = new Dictionary<string, PropertyInfo>(StringComparer.Ordinal);
        private readonly Dictionary<string, PropertyInfo> _byWireIgnoreCase = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, PropertyInfo> _byClrIgnoreCase = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);

        public PropertyMap(Type type)
        {
            // Most derived declarations first, so a property hidden with "new" maps to the derived one.
            var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0)
                .OrderByDescending(p => Depth(p.DeclaringType));
            foreach (var p in properties)
            {
                string wire = WireNames.PropertyName(p);
                if (!_byWire.ContainsKey(wire)) _byWire[wire] = p;
                if (!_byClr.ContainsKey(p.Name)) _byClr[p.Name] = p;
                if (!_byWireIgnoreCase.ContainsKey(wire)) _byWireIgnoreCase[wire] = p;
                if (!_byClrIgnoreCase.ContainsKey(p.Name)) _byClrIgnoreCase[p.Name] = p;
            }
        }

        private static int Depth(Type t)
        {
            int depth = 0;
            for (; t != null; t = t.BaseType) depth++;
            return depth;
        }

        /// <summary>
        /// After the wire name this falls back to the CLR name and then to case-insensitive
        /// matches; the OData v4 client matches names case-sensitively by default.
        /// </summary>
        public PropertyInfo Find(string wireName)
        {
            PropertyInfo p;
            if (_byWire.TryGetValue(wireName, out p) || _byClr.TryGetValue(wireName, out p)
                || _byWireIgnoreCase.TryGetValue(wireName, out p) || _byClrIgnoreCase.TryGetValue(wireName, out p))
            {
                return p;
            }
            return null;
        }
    }

    internal static class Materializer
    {
        private static readonly Regex MsDate = new Regex(@"^/Date\((-?\d+)(?:([+-])(\d{2})(\d{2}))?\)/$", RegexOptions.Compiled);

        public static JToken Parse(string text)
        {
            using (var reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None })
            {
                return JToken.ReadFrom(reader);
            }
        }

        public static IList NewList(Type elementType)
        {
            return (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
        }

        public static IList ReadList(IClientContext ctx, string text, Type elementType)
        {
            var list = NewList(elementType);
            foreach (var item in Unwrap(Parse(text), elementType))
            {
                list.Add(Convert(ctx, item, elementType));
            }
            return list;
        }

        private static bool IsAnnotation(string name)
        {
            return name.StartsWith("@", StringComparison.Ordinal) || name.StartsWith("odata.", StringComparison.Ordinal)
                || name.StartsWith("__", StringComparison.Ordinal) || name.IndexOf('@') > 0;
        }

        /// <summary>The items of a reply: a v4 `value` wrapper (array or single value), a v2 `d` wrapper (`results`,
        /// array, entity, or `{"Name": primitive}` for a primitive result), a bare array or a bare object.</summary>
        private static IEnumerable<JToken> Unwrap(JToken root, Type elementType)
        {
            if (root is JArray array) return array;
            if (root is JObject o)
            {
                if (o.Count == 1 && o["d"] != null)
                {
                    var d = o["d"];
                    if (d is JArray da) return da;
                    if (d is JObject dobj)
                    {
                        if (dobj["results"] is JArray results) return results;
                        if (IsPrimitive(elementType))
                        {
                            var members = dobj.Properties().Where(p => !IsAnnotation(p.Name)).ToList();
                            if (members.Count == 1 && !(members[0].Value is JObject)) return Unwrap(members[0].Value, elementType);
                        }
                    }
                    return new[] { d };
                }
                var value = o["value"];
                if (value != null && o.Properties().All(p => p.Name == "value" || IsAnnotation(p.Name)))
                {
                    if (value is JArray va) return va;
                    return new[] { value };
                }
                return new[] { (JToken)o };
            }
            return new[] { root };
        }

        private static bool IsPrimitive(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
                || t == typeof(DateTimeOffset) || t == typeof(Guid) || t == typeof(TimeSpan) || t == typeof(byte[]) || t == typeof(object);
        }

        private static Type CollectionElementType(Type t)
        {
            if (t == typeof(string) || t == typeof(byte[])) return null;
            if (t.IsArray) return t.GetElementType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>)) return t.GetGenericArguments()[0];
            var enumerable = t.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable?.GetGenericArguments()[0];
        }

        public static object Convert(IClientContext ctx, JToken token, Type target)
        {
            if (token == null || token.Type == JTokenType.Null || token.Type == JTokenType.Undefined)
            {
                return target.IsValueType && Nullable.GetUnderlyingType(target) == null ? Activator.CreateInstance(target) : null;
            }
            var type = Nullable.GetUnderlyingType(target) ?? target;
            if (IsPrimitive(type))
            {
                if (token is JObject || token is JArray)
                {
                    if (type == typeof(string) || type == typeof(object)) return token.ToString(Formatting.None);
                    throw new InvalidOperationException("Cannot read a structured value as " + type.FullName + ".");
                }
                return ConvertPrimitive(((JValue)token).Value, type);
            }
            var elementType = CollectionElementType(type);
            if (elementType != null)
            {
                return ConvertCollection(ctx, token, type, elementType);
            }
            if (token is JObject jo)
            {
                return ConvertObject(ctx, jo, type);
            }
            throw new InvalidOperationException("Cannot read '" + token.ToString(Formatting.None) + "' as " + type.FullName + ".");
        }

        private static object ConvertCollection(IClientContext ctx, JToken token, Type type, Type elementType)
        {
            IEnumerable<JToken> items;
            if (token is JArray array) items = array;
            else if (token is JObject o && o["results"] is JArray results) items = results;
            else items = new[] { token };

            var list = NewList(elementType);
            foreach (var item in items) list.Add(Convert(ctx, item, elementType));

            if (type.IsArray)
            {
                var result = Array.CreateInstance(elementType, list.Count);
                list.CopyTo(result, 0);
                return result;
            }
            if (type.IsAssignableFrom(list.GetType())) return list;
            if (!type.IsAbstract && !type.IsInterface)
            {
                var ctor = type.GetConstructor(Type.EmptyTypes);
                if (ctor != null)
                {
                    var instance = ctor.Invoke(null);
                    AddAll(instance, list, elementType);
                    return instance;
                }
                var enumerableCtor = type.GetConstructor(new[] { typeof(IEnumerable<>).MakeGenericType(elementType) });
                if (enumerableCtor != null) return enumerableCtor.Invoke(new object[] { list });
            }
            throw new InvalidOperationException("Cannot create a collection of type " + type.FullName + ".");
        }

        private static void AddAll(object collection, IList items, Type elementType)
        {
            if (collection is IList target)
            {
                foreach (var item in items) target.Add(item);
                return;
            }
            var add = collection.GetType().GetMethod("Add", new[] { elementType });
            if (add == null) throw new InvalidOperationException("Cannot add to a collection of type " + collection.GetType().FullName + ".");
            foreach (var item in items) add.Invoke(collection, new[] { item });
        }

        private static string TypeAnnotation(JObject o)
        {
            var name = o["@odata.type"] ?? o["odata.type"] ?? (o["__metadata"] as JObject)?["type"];
            if (name == null || name.Type != JTokenType.String) return null;
            return ((string)name).TrimStart('#');
        }

        private static object ConvertObject(IClientContext ctx, JObject o, Type type)
        {
            var actual = type;
            string typeName = TypeAnnotation(o);
            if (typeName != null && ctx.ResolveType != null)
            {
                var resolved = ctx.ResolveType(typeName);
                if (resolved != null && type.IsAssignableFrom(resolved)) actual = resolved;
            }
            // For an abstract or interface target this stub takes a concrete type from the same
            // assembly that has a parameterless constructor, preferring one named like the
            // annotation; the real clients create only the declared or resolved type.
            if (actual.IsAbstract || actual.IsInterface)
            {
                var simpleName = typeName?.Substring(typeName.LastIndexOf('.') + 1);
                actual = actual.Assembly.GetTypes()
                    .Where(t => !t.IsAbstract && type.IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                    .OrderBy(t => simpleName != null && (t.Name == simpleName || WireNames.OriginalName(t) == simpleName) ? 0 : 1)
                    .FirstOrDefault();
                if (actual == null) throw new InvalidOperationException("Cannot create an instance of " + type.FullName + ".");
            }

            object instance = Activator.CreateInstance(actual, true);
            var map = WireNames.Map(actual);
            foreach (var member in o.Properties())
            {
                if (IsAnnotation(member.Name)) continue;
                var property = map.Find(member.Name);
                if (property == null)
                {
                    if (ctx.IgnoreMissingProperties) continue;
                    throw new InvalidOperationException("The property '" + member.Name + "' does not exist on type '" + actual.FullName + "'.");
                }
                // A v2 navigation that was not expanded.
                if (member.Value is JObject deferred && deferred["__deferred"] != null) continue;
                if (!property.CanWrite) continue;
                property.SetValue(instance, Convert(ctx, member.Value, property.PropertyType), null);
            }
            return instance;
        }

        private static object ConvertPrimitive(object raw, Type type)
        {
            var ic = CultureInfo.InvariantCulture;
            if (raw == null) return null;
            if (type == typeof(object)) return raw;
            if (type == typeof(string))
            {
                if (raw is bool b) return b ? "true" : "false";
                return System.Convert.ToString(raw, ic);
            }
            if (type.IsEnum)
            {
                if (raw is string es) return WireNames.ParseEnum(type, es);
                return Enum.ToObject(type, raw);
            }
            if (type == typeof(DateTime)) return ToDateTime(raw);
            if (type == typeof(DateTimeOffset)) return ToDateTimeOffset(raw);
            if (type == typeof(Guid)) return raw is Guid g ? g : Guid.Parse(System.Convert.ToString(raw, ic));
            if (type == typeof(TimeSpan))
            {
                string s = System.Convert.ToString(raw, ic);
                return s.StartsWith("P") || s.StartsWith("-P") ? System.Xml.XmlConvert.ToTimeSpan(s) : TimeSpan.Parse(s, ic);
            }
            if (type == typeof(byte[])) return System.Convert.FromBase64String(System.Convert.ToString(raw, ic));
            if (type == typeof(bool) && raw is string bs) return bool.Parse(bs);
            return System.Convert.ChangeType(raw, type, ic);
        }

        private static DateTime ToDateTime(object raw)
        {
            if (raw is DateTime dt) return dt;
            if (raw is DateTimeOffset dto) return dto.UtcDateTime;
            if (raw is long || raw is int) return DateTimeOffset.FromUnixTimeMilliseconds(System.Convert.ToInt64(raw)).UtcDateTime;
            string s = System.Convert.ToString(raw, CultureInfo.InvariantCulture).Trim();
            var m = MsDate.Match(s);
            if (m.Success)
            {
                return DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).UtcDateTime;
            }
            if (HasZone(s))
            {
                return DateTimeOffset.Parse(s, CultureInfo.InvariantCulture).UtcDateTime;
            }
            return DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        private static DateTimeOffset ToDateTimeOffset(object raw)
        {
            if (raw is DateTimeOffset dto) return dto;
            if (raw is DateTime dt) return new DateTimeOffset(dt.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(dt, DateTimeKind.Utc) : dt);
            if (raw is long || raw is int) return DateTimeOffset.FromUnixTimeMilliseconds(System.Convert.ToInt64(raw));
            string s = System.Convert.ToString(raw, CultureInfo.InvariantCulture).Trim();
            var m = MsDate.Match(s);
            if (m.Success)
            {
                var utc = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture));
                if (!m.Groups[2].Success) return utc;
                var offset = new TimeSpan(int.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture), int.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture), 0);
                return utc.ToOffset(m.Groups[2].Value == "-" ? offset.Negate() : offset);
            }
            return DateTimeOffset.Parse(s, CultureInfo.InvariantCulture, HasZone(s) ? DateTimeStyles.None : DateTimeStyles.AssumeUniversal);
        }

        private static bool HasZone(string s)
        {
            return s.EndsWith("Z", StringComparison.OrdinalIgnoreCase) || Regex.IsMatch(s, @"T.*[+-]\d{2}:?\d{2}$");
        }
    }
}
