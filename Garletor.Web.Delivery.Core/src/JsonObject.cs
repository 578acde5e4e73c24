using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// A parsed JSON object: names to values (string, long, double, bool, null, JsonObject,
    /// JsonArray).
    /// </summary>
    public class JsonObject : Dictionary<string, object>
    {
        /// <summary>
        /// The value as text (numbers in invariant form, objects and arrays as JSON); null when
        /// the name is missing or the value is null.
        /// </summary>
        public string Get(string name)
        {
            object value;
            if (!TryGetValue(name, out value) || value == null)
            {
                return null;
            }
            if (value is string)
            {
                return (string)value;
            }
            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }
            if (value is JsonObject || value is JsonArray)
            {
                return value.ToString();
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The value converted to T; default(T) when the name is missing or the value is null.
        /// </summary>
        public T Get<T>(string name)
        {
            object value;
            if (!TryGetValue(name, out value) || value == null)
            {
                return default(T);
            }
            if (value is T)
            {
                return (T)value;
            }
            if (typeof(T) == typeof(string))
            {
                return (T)(object)Get(name);
            }
            return (T)ReflectionUtils.ToNullableType(value, typeof(T));
        }

        /// <summary>
        /// The JSON text.
        /// </summary>
        public override string ToString()
        {
            return Json.Serialize(this);
        }

        /// <summary>
        /// A Dictionary&lt;string, object&gt; with nested objects and arrays converted too.
        /// </summary>
        public static object ToNative(JsonObject jsonObject)
        {
            return jsonObject.ToDictionary(p => p.Key, p => Native(p.Value));
        }

        /// <summary>
        /// A JsonObject or JsonArray converted as ToNative does; any other value as it is.
        /// </summary>
        public static object Native(object value)
        {
            if (value is JsonObject)
            {
                return ToNative((JsonObject)value);
            }
            if (value is JsonArray)
            {
                return JsonArray.ToNative((JsonArray)value);
            }
            return value;
        }
    }
}
