using System;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Static JSON entry points; a null JsonSettings means default settings.
    /// </summary>
    public static class Json
    {
        /// <summary>
        /// Parses the text into JsonObject, JsonArray or a primitive value.
        /// </summary>
        public static object Deserialize(string json)
        {
            return JsonParser.Parse(json);
        }

        public static T Deserialize<T>(string json)
        {
            return Deserialize<T>(json, null);
        }

        public static T Deserialize<T>(string json, JsonSettings settings)
        {
            return new JsonParser(settings).Deserialize<T>(json);
        }

        public static object Deserialize(string json, Type type, JsonSettings settings)
        {
            return new JsonParser(settings).Deserialize(json, type);
        }

        public static string Serialize(object obj)
        {
            return Serialize(obj, null);
        }

        public static string Serialize(object obj, JsonSettings settings)
        {
            return new JsonParser(settings).Serialize(obj);
        }
    }
}
