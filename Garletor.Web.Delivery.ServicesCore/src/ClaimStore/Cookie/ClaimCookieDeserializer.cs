using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.ServicesCore.ClaimStore.Cookie
{
    /// <summary>
    /// Reads the claims that ClaimCookieSerializer wrote: the cookies are grouped by the name
    /// before their numeric suffix, joined in suffix order, Base64 decoded and read as JSON.
    /// A group that can't be read is logged and skipped.
    /// </summary>
    public static class ClaimCookieDeserializer
    {
        public static IDictionary<Uri, object> DeserializeClaims(List<ClaimsCookie> cookies)
        {
            var claims = new Dictionary<Uri, object>();
            if (cookies == null)
            {
                return claims;
            }
            foreach (IGrouping<string, ClaimsCookie> group in cookies.GroupBy(c => Split(c.Name).Key))
            {
                try
                {
                    byte[] encoded = group.OrderBy(c => Split(c.Name).Value).SelectMany(c => c.Value ?? new byte[0]).ToArray();
                    var root = (JsonObject)Json.Deserialize(Base64.Decode(encoded));
                    foreach (string key in root.Keys)
                    {
                        claims[new Uri(key, UriKind.RelativeOrAbsolute)] = JsonObject.Native(root[key]);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Warn("Unable to read the claims cookie " + group.Key, ex);
                }
            }
            return claims;
        }

        /// <summary>
        /// "name.3" gives (name, 3); a name without a numeric suffix gives (name, 0).
        /// </summary>
        private static KeyValuePair<string, int> Split(string cookieName)
        {
            int dot = cookieName.LastIndexOf('.');
            int index;
            if (dot >= 0 && int.TryParse(cookieName.Substring(dot + 1), out index))
            {
                return new KeyValuePair<string, int>(cookieName.Substring(0, dot), index);
            }
            return new KeyValuePair<string, int>(cookieName, 0);
        }
    }
}
