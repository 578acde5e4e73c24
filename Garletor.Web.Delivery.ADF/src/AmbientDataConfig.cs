/*
 * Loads the ambient data settings once per application from cd_ambient_conf.xml in the config
 * folder under the bin directory and exposes them through a lazily created singleton. One
 * ConfigReader is passed to four section objects (white list, claims, cookies, security), each of
 * which reads its own part. The constructor then derives the instance ID and the ADF cookie prefix
 * from the read values. The internal members hold no data of their own and only delegate to those
 * section objects, so every read goes to the state fixed at construction.
 */
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.ADF.Configuration;
using Garletor.Web.Delivery.ADF.ClaimStore.Cookie;
using Garletor.Web.Delivery.ServicesCore;
using System;
using System.Collections.Generic;
using Garletor.Web.Delivery.ServicesCore.ClaimStore;
using System.Web;

namespace Garletor.Web.Delivery.ADF {
    public sealed class AmbientDataConfig {
        /// <summary>
        /// Appended to the instance ID to end it, so the ID itself may not contain it.
        /// </summary>
        public static readonly string INSTANCE_ID_SEPARATOR = "_";
        private static readonly string AMBIENT_CONFIG_FILE = "cd_ambient_conf.xml";

        /// <summary>
        /// AmbientDataConfig instance required to access configuration settings.
        /// </summary>
        private static readonly Lazy<AmbientDataConfig> _instance = new Lazy<AmbientDataConfig>(() => new AmbientDataConfig());


        public static AmbientDataConfig Instance { get { return _instance.Value; } }

        private ConfigReader _config;
        private WhiteListConfiguration _whiteListConfiguration;
        private ClaimConfiguration _claimConfiguration;
        private CookieConfiguration _cookieConfiguration;
        private SecurityConfiguration _securityConfiguration;

        /// <summary>
        /// Reads in settings from the ADF configuration file. 
        /// </summary>
        private AmbientDataConfig() {
            //get the configuration file
            string configFile = null;
            try {
                // If building this path throws, configFile stays null and the check below turns
                // that into a ConfigurationException.
                configFile = HttpRuntime.BinDirectory + "\\config\\" + AMBIENT_CONFIG_FILE;
            } catch {
                Logger.Debug("Unable to find bin folder location");
            }

            if (string.IsNullOrEmpty(configFile)) {
                throw new ConfigurationException("Unable to locate " + AMBIENT_CONFIG_FILE + " file.");
            }

            _config = new ConfigReader(configFile);
            _whiteListConfiguration = new WhiteListConfiguration();
            _claimConfiguration = new ClaimConfiguration();
            _cookieConfiguration = new CookieConfiguration();
            _securityConfiguration = new SecurityConfiguration();

            //configure everything
            _whiteListConfiguration.Configure(_config);
            // All four sections must be configured before the cookie lookup below, which reads
            // from the cookie section.
            _claimConfiguration.Configure(_config);
            _cookieConfiguration.Configure(_config);
            _securityConfiguration.Configure(_config);

            //instance ID can't contain any _ separator characters
            string instanceID = _config.GetStringValue("/Configuration/InstanceID", "tridion");
            // A value such as "web_1" is rejected here, while "web1" becomes "web1_" below.
            if (instanceID.Contains(INSTANCE_ID_SEPARATOR)) {
                throw new ConfigurationException("InstanceID contains reserved character: '" + INSTANCE_ID_SEPARATOR + "'.");
            }
            // A configured InstanceID is used as given; only when it is absent is the default
            // passed to GetStringValue used.
            this.InstanceId = instanceID + INSTANCE_ID_SEPARATOR;
            
            //Cookie names
            //determine cookie prefix for ADF cookies
            CookieConfig cc = _cookieConfiguration.GetCookieConfiguration(CookieType.ADF);
            // Falls back to the default ADF cookie name when none is configured; either way a dot
            // is appended, so a name "X" yields the prefix "X.".
            if (string.IsNullOrEmpty(cc.CookieName)) {
                this.ADFCookiePrefix = _cookieConfiguration.GetDefaultCookieName(CookieType.ADF) + ".";
            } else {
                this.ADFCookiePrefix = cc.CookieName + ".";
            }
            Logger.Debug("Configured ADF cookie prefix: " + ADFCookiePrefix);
        }

        /// <summary>
        /// Always ends with INSTANCE_ID_SEPARATOR, since the constructor appends it.
        /// </summary>
        internal string InstanceId { get; private set; }
        internal DateTime? GracePeriodEndDate { get { return _securityConfiguration.HeaderGracePeriodEndDate; } }

        internal Uri CookieClaimName { get { return _claimConfiguration.CookieClaimName; } }
        internal string CookieClaimNameString { get { return this.CookieClaimName.ToString(); } }

        internal bool DefaultCookieClaimValue  { get { return _cookieConfiguration.DefaultCookieClaimValue; } }

        internal string SharedSecret { get { return _securityConfiguration.SharedSecret; } }

        internal List<String> ExcludedPaths { get { return _securityConfiguration.ExcludedPaths; } }

        /// <summary>
        /// Set once in the constructor and always ends with a dot.
        /// </summary>
        internal string ADFCookiePrefix { get; private set; }

        internal CookieConfig GetCookieConfiguration(CookieType cookieType) {        
            return _cookieConfiguration.GetCookieConfiguration(cookieType);
        }

        internal bool IsCookieTypePresent(CookieType cookieType) {
            return _cookieConfiguration.IsCookieTypePresent(cookieType);
        }

        internal string DigestKey { get { return _securityConfiguration.DigestKey; } }

        internal bool IsWhiteListFilterConfigured { get { return _whiteListConfiguration.IsWhiteListConfigured; } }

        internal List<string> IPAddresses { get { return _whiteListConfiguration.IPAddresses; } }

        internal string WhiteListFilterCustomClassName { get { return _whiteListConfiguration.WhitelistFilterClassName; } }

        internal ClaimValueScope? GetConfiguredClaimScope(Uri claimUri) {
            return _claimConfiguration.GetConfiguredClaimScope(claimUri);
        }

        internal List<String> GloballyAcceptedClaims { get { return _claimConfiguration.GloballyAcceptedClaims; } }
        internal string GloballyAcceptedClaimsCookieName { get { return _claimConfiguration.GloballyAcceptedClaimsCookieName; } }

        internal List<String> ForwardedClaims { get { return _claimConfiguration.ForwardedClaims; } }
        internal string ForwardedClaimsCookieName { get { return _claimConfiguration.ForwardedClaimsCookieName; } }
    }
}
