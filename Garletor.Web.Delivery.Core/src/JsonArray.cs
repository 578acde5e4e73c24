using System.Collections.Generic;
using System.Linq;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// A parsed JSON array.
    /// </summary>
    public class JsonArray : List<object>
    {
        /// <summary>
        /// The JSON text.
        /// </summary>
        public override string ToString()
        {
            return Json.Serialize(this);
        }

        /// <summary>
        /// A List&lt;object&gt; with nested objects and arrays converted too.
        /// </summary>
        public static object ToNative(JsonArray jsonArray)
        {
            return jsonArray.Select(JsonObject.Native).ToList();
        }
    }
}
