using System;
using System.Collections.Generic;
using System.Web;

namespace Garletor.Web.Delivery.ServicesCore.ClaimStore
{
    /// <summary>
    /// The ambient data of the current request: its claim store, user agent and the claims
    /// forwarded to services in cookies. Within an HTTP request the values live in the request's
    /// HttpContext items, so they follow the request across threads; without an HttpContext they
    /// are kept per thread.
    /// </summary>
    public static class AmbientDataContext
    {
        /// <summary>
        /// Key of the claim store in HttpContext.Items (where the ADF HttpModule puts it) and of
        /// the per-user claim store template in the session.
        /// </summary>
        public const string SessionKeyClaimstore = "Tridion.ContentDelivery.AmbientData.ClaimStore";

        private const string ItemPrefix = "Garletor.Web.Delivery.ServicesCore.AmbientData.";

        [ThreadStatic]
        private static Dictionary<string, object> _threadItems;

        public static IClaimStore CurrentClaimStore
        {
            get { return GetItem(SessionKeyClaimstore) as IClaimStore; }
            set { SetItem(SessionKeyClaimstore, value); }
        }

        public static string UserAgent
        {
            get { return GetItem(ItemPrefix + "UserAgent") as string; }
            set { SetItem(ItemPrefix + "UserAgent", value); }
        }

        public static List<string> GloballyAcceptedClaims
        {
            get { return GetItem(ItemPrefix + "GloballyAcceptedClaims") as List<string>; }
            set { SetItem(ItemPrefix + "GloballyAcceptedClaims", value); }
        }

        public static string GloballyAcceptedClaimsCookieName
        {
            get { return GetItem(ItemPrefix + "GloballyAcceptedClaimsCookieName") as string; }
            set { SetItem(ItemPrefix + "GloballyAcceptedClaimsCookieName", value); }
        }

        public static List<string> ForwardedClaims
        {
            get { return GetItem(ItemPrefix + "ForwardedClaims") as List<string>; }
            set { SetItem(ItemPrefix + "ForwardedClaims", value); }
        }

        public static string ForwardedClaimsCookieName
        {
            get { return GetItem(ItemPrefix + "ForwardedClaimsCookieName") as string; }
            set { SetItem(ItemPrefix + "ForwardedClaimsCookieName", value); }
        }

        private static object GetItem(string key)
        {
            HttpContext context = HttpContext.Current;
            if (context != null)
            {
                return context.Items[key];
            }
            object value = null;
            if (_threadItems != null)
            {
                _threadItems.TryGetValue(key, out value);
            }
            return value;
        }

        private static void SetItem(string key, object value)
        {
            HttpContext context = HttpContext.Current;
            if (context != null)
            {
                context.Items[key] = value;
                return;
            }
            if (_threadItems == null)
            {
                _threadItems = new Dictionary<string, object>();
            }
            _threadItems[key] = value;
        }
    }
}
