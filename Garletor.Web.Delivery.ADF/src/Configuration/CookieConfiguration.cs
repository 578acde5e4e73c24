using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.ADF.ClaimStore.Cookie;

namespace Garletor.Web.Delivery.ADF.Configuration
{
    /// <summary>
    /// Reads the cookie settings from the ambient data configuration: name and path per cookie type and the
    /// default value of the cookie claim.
    /// </summary>
    internal sealed class CookieConfiguration : IAmbientConfiguration
    {
        private static readonly string DEFAULT_PATH = "/";

        private Dictionary<CookieType, CookieConfig> _cookies = new Dictionary<CookieType, CookieConfig>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CookieConfiguration"/> class.
        /// </summary>
        public CookieConfiguration()
        {}

        /// <summary>
        /// Configures the specified element.
        /// </summary>
        /// <param name="config">The configuration reader.</param>
        public void Configure(ConfigReader config)
        {
            _cookies = new Dictionary<CookieType, CookieConfig>();
            foreach (var cookie in config.GetElements("/Configuration/Cookies/Cookie", x => x.ToList(), new List<System.Xml.Linq.XElement>()))
            {
                CookieType cookieType;
                string type = config.GetAttributeValue(cookie, "Type", null);
                if (!Enum.TryParse(type, true, out cookieType))
                {
                    Logger.Warn("Ignoring cookie configuration of unknown type: " + type);
                    continue;
                }
                // A missing name falls back to the default name of the type; an empty one is kept.
                _cookies[cookieType] = new CookieConfig(config.GetAttributeValue(cookie, "Name", GetDefaultCookieName(cookieType)),
                    config.GetAttributeValue(cookie, "Path", DEFAULT_PATH));
            }

            // Cookies are allowed unless the configuration says otherwise.
            var cookieClaim = config.GetElements("/Configuration/CookieClaim").FirstOrDefault();
            DefaultCookieClaimValue = config.GetAttributeValue(cookieClaim, "DefaultValue", true);
        }

        /// <summary>
        /// Gets the value the cookie claim takes when no other value is set.
        /// </summary>
        public bool DefaultCookieClaimValue
        {
            get; private set;
        }

        /// <summary>
        /// Gets the configured cookie of a type, or the type's default name and the root path when none is configured.
        /// </summary>
        public CookieConfig GetCookieConfiguration(CookieType cookieType)
        {
            CookieConfig cookieConfig;
            return _cookies.TryGetValue(cookieType, out cookieConfig) ? cookieConfig : new CookieConfig(GetDefaultCookieName(cookieType), DEFAULT_PATH);
        }

        public string GetDefaultCookieName(CookieType cookieType)
        {
            switch (cookieType)
            {
                case CookieType.TRACKING:
                    return "TAFTrackingId";
                case CookieType.SESSION:
                    return "TAFSessionId";
                default:
                    return "TAFContext";
            }
        }

        public bool IsCookieTypePresent(CookieType cookieType)
        {
            return _cookies.ContainsKey(cookieType);
        }
    }
}
