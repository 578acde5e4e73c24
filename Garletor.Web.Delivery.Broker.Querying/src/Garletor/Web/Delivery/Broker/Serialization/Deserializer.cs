using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model.Meta;

namespace Garletor.Web.Delivery.Broker.Serialization
{
    /// <summary>
    /// Class Deserializer
    /// Deserializes JSON fragments into strings and items
    /// </summary>
    public class Deserializer
    {
        /// <summary>
        /// tries to deserialize list of entries
        /// </summary>
        /// <param name="json"></param>
        /// <param name="strings"></param>
        /// <returns></returns>
        public bool TryDeserialize(string json, out string[] strings)
        {
            // Stays null when the JSON is not an array; the result is true even for an empty
            // array.
            strings = null;
            JsonArray jsonVal = Json.Deserialize(json) as JsonArray;
            if (jsonVal != null)
            {
                strings = new string[jsonVal.Count];
                for (int i = 0; i < jsonVal.Count; i++)
                {
                    // Elements that are not strings become null entries, so the array length
                    // always matches the JSON array.
                    strings[i] = jsonVal[i] as string;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Try to deserialize item
        /// </summary>
        /// <param name="json"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool TryDeserialize(string json, out IItem item)
        {
            item = null;
            // Only a JSON object is accepted; an array or a scalar leaves item null and returns
            // false.
            JsonObject jsonVal = Json.Deserialize(json) as JsonObject;
            if (jsonVal != null)
            {
                Item.ItemSerializer serializer = new Item.ItemSerializer();
                item = serializer.Deserialize(jsonVal);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Try to deserialize items
        /// </summary>
        /// <param name="json"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public bool TryDeserialize(string json, out IItem[] items)
        {
            items = null;
            JsonArray jsonVal = Json.Deserialize(json) as JsonArray;
            if (jsonVal != null)
            {
                Item.ItemSerializer serializer = new Item.ItemSerializer();
                items = new IItem[jsonVal.Count];
                for (int i = 0; i < jsonVal.Count; i++)
                {
                    // An element that is not an object is passed on as null, so the output keeps
                    // one slot per input element.
                    items[i] = serializer.Deserialize(jsonVal[i] as JsonObject);
                }
                return true;
            }
            return false;
        }

    }
}
