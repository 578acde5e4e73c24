using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.ServicesCore.ClaimStore;

namespace Garletor.Web.Delivery.ADF.Configuration
{
    /// <summary>
    /// Reads the claim settings from the ambient data configuration: the cookie claim, the configured claim
    /// scopes, and the globally accepted and forwarded claims with their cookie names.
    /// </summary>
    internal sealed class ClaimConfiguration : IAmbientConfiguration
    {
        private static readonly string DEFAULT_CLAIMS_COOKIE_NAME = "TAFContext";

        private Dictionary<Uri, ClaimValueScope> _claimScopes = new Dictionary<Uri, ClaimValueScope>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ClaimConfiguration"/> class.
        /// </summary>
        public ClaimConfiguration()
        {}

        /// <summary>
        /// Configures the specified element.
        /// </summary>
        /// <param name="config">The configuration reader.</param>
        public void Configure(ConfigReader config)
        {
            // Null when absent; an absolute URI is required, so a relative name fails here.
            string cookieClaimName = config.GetStringValueOfAttribute("/Configuration/CookieClaim", "Name", null);
            CookieClaimName = string.IsNullOrEmpty(cookieClaimName) ? null : new Uri(cookieClaimName.Trim());

            _claimScopes = new Dictionary<Uri, ClaimValueScope>();
            foreach (var claim in config.GetElements("/Configuration/ClaimScopes/Claim", x => x.ToList(), new List<System.Xml.Linq.XElement>()))
            {
                string uri = config.GetAttributeValue(claim, "Uri", null);
                string scope = config.GetAttributeValue(claim, "Scope", null);
                ClaimValueScope claimScope;
                if (string.IsNullOrEmpty(uri) || !Enum.TryParse(scope, true, out claimScope))
                {
                    Logger.Warn(string.Format("Ignoring claim scope configuration: uri={0}, scope={1}", uri, scope));
                    continue;
                }
                _claimScopes[new Uri(uri.Trim())] = claimScope;
            }

            GloballyAcceptedClaims = ReadClaimList(config, "/Configuration/GloballyAcceptedClaims/Claim");
            GloballyAcceptedClaimsCookieName = config.GetStringValueOfAttribute("/Configuration/GloballyAcceptedClaims", "CookieName", DEFAULT_CLAIMS_COOKIE_NAME);

            ForwardedClaims = ReadClaimList(config, "/Configuration/ForwardedClaims/Claim");
            ForwardedClaimsCookieName = config.GetStringValueOfAttribute("/Configuration/ForwardedClaims", "CookieName", DEFAULT_CLAIMS_COOKIE_NAME);
        }

        private static List<string> ReadClaimList(ConfigReader config, string path)
        {
            // Entries are trimmed and blank ones are dropped; no entries gives an empty list.
            return config.GetElements(path,
                claims => (from x in claims let uri = config.GetAttributeValue(x, "Uri", "").Trim() where uri.Length > 0 select uri).ToList(), new List<string>());
        }

        /// <summary>
        /// Gets the URI of the claim that allows the tracking cookie to be written.
        /// </summary>
        public Uri CookieClaimName
        {
            get; private set;
        }

        /// <summary>
        /// Gets the configured scope of a claim, or null when the claim has none configured.
        /// </summary>
        public ClaimValueScope? GetConfiguredClaimScope(Uri claimUri)
        {
            ClaimValueScope scope;
            if (claimUri != null && _claimScopes.TryGetValue(claimUri, out scope))
            {
                return scope;
            }
            return null;
        }

        public List<string> GloballyAcceptedClaims
        {
            get; private set;
        }

        public string GloballyAcceptedClaimsCookieName
        {
            get; private set;
        }

        public List<string> ForwardedClaims
        {
            get; private set;
        }

        public string ForwardedClaimsCookieName
        {
            get; private set;
        }
    }
}
