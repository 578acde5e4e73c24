using System;
using System.Text;
using System.Web;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.ADF.ClaimStore.Cookie
{
    /// <summary>
    /// Helpers for the ambient data cookies. The session and tracking id cookies carry an instance-bound id:
    /// the configured InstanceId (with its separator) followed by a unique id, e.g. "tridion_3f2504e0-4f89-11d3-9a0c-0305e82c3301",
    /// so that an id issued by another instance is not taken over.
    /// </summary>
    internal static class CookieHelpers
    {
        /// <summary>
        /// True when the cookie carries an id bound to this instance.
        /// </summary>
        public static bool IsCookieValid(HttpCookie cookie)
        {
            if (cookie == null || string.IsNullOrEmpty(cookie.Value))
            {
                return false;
            }

            string instanceId = AmbientDataConfig.Instance.InstanceId;
            Guid id;
            return cookie.Value.StartsWith(instanceId, StringComparison.Ordinal) &&
                   Guid.TryParse(cookie.Value.Substring(instanceId.Length), out id);
        }

        /// <summary>
        /// The bytes of a claims cookie: the ASCII of its text, as the claims cookie serializer writes it.
        /// </summary>
        public static byte[] GetCookieValue(HttpCookie cookie)
        {
            return Encoding.ASCII.GetBytes(cookie.Value ?? string.Empty);
        }

        /// <summary>
        /// A new id cookie with the configured name and path and no value yet; GetOrCreateIdAndCookieValue gives it its id.
        /// </summary>
        public static HttpCookie CreateInstanceBoundUniqueIdCookie(CookieConfig cookieConfig)
        {
            return new HttpCookie(cookieConfig.CookieName)
            {
                Path = string.IsNullOrEmpty(cookieConfig.Path) ? "/" : cookieConfig.Path,
                HttpOnly = true
            };
        }

        /// <summary>
        /// Keeps a present id or creates a new instance-bound one; the cookie value is the id itself.
        /// </summary>
        /// <returns>true when a new id was created.</returns>
        public static bool GetOrCreateIdAndCookieValue(string name, ref string id, out string cookieValue)
        {
            bool created = string.IsNullOrEmpty(id);
            if (created)
            {
                id = AmbientDataConfig.Instance.InstanceId + GuidHelpers.GenerateUniqueId;
                if (Logger.AllowDebug)
                {
                    Logger.Debug("Created new " + name + ": " + id);
                }
            }
            cookieValue = id;
            return created;
        }
    }
}
