using System;
using System.Collections.Generic;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.ServicesCore.ClaimStore.Cookie
{
    /// <summary>
    /// Writes claims into cookies: the claims as one JSON object keyed by claim URI, Base64
    /// encoded, and cut into cookies named "{cookieName}.0", "{cookieName}.1", … of at most
    /// MaxCookieValueLength characters each. ClaimCookieDeserializer reads them back.
    /// </summary>
    public class ClaimCookieSerializer
    {
        /// <summary>
        /// Longest value of one cookie, below the 4096 bytes browsers keep per cookie.
        /// </summary>
        public const int MaxCookieValueLength = 3500;

        private readonly string _cookieName;

        public ClaimCookieSerializer(string cookieName)
        {
            _cookieName = cookieName;
        }

        public IEnumerable<ClaimsCookie> SerializeClaims(IDictionary<Uri, object> claims)
        {
            var values = new Dictionary<string, object>();
            foreach (KeyValuePair<Uri, object> claim in claims)
            {
                values[claim.Key.ToString()] = claim.Value;
            }
            byte[] encoded = Base64.EncodeToBytes(Json.Serialize(values));

            var cookies = new List<ClaimsCookie>();
            int index = 0;
            for (int offset = 0; offset < encoded.Length; offset += MaxCookieValueLength)
            {
                var part = new byte[Math.Min(MaxCookieValueLength, encoded.Length - offset)];
                Buffer.BlockCopy(encoded, offset, part, 0, part.Length);
                cookies.Add(new ClaimsCookie(_cookieName + "." + index++, part));
            }
            return cookies;
        }
    }
}
