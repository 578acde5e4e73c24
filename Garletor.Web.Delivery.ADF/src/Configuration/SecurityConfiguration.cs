using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.ADF.Configuration;

namespace Garletor.Web.Delivery.ADF.Configuration
{
    /// <summary>
    /// Handles the configuration of security paths
    /// </summary>
    internal sealed class SecurityConfiguration : IAmbientConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityConfiguration"/> class.
        /// </summary>
        public SecurityConfiguration()
        {}

        /// <summary>
        /// Configures the specified element.
        /// </summary>
        /// <param name="config">The element.</param>
        public void Configure(ConfigReader config)
        {
            // With no Path elements this yields an empty list, never null.
            ExcludedPaths = config.GetElements("/Configuration/ExcludedPaths/Path", paths => (from x in paths select x.Value).ToList(), new List<string>());
            
            // Null when the element is absent.
            SharedSecret = config.GetStringValue("/Configuration/Security/AuthenticationServer/SharedSecret",null);
            // Null when absent, which turns header signing off in the processor.
            DigestKey = config.GetStringValue("/Configuration/Security/HeaderValidation/DigestKey",null);

            LoadGracePeriodEndDate(config);
        }

        /// <summary>
        /// Get or set the request validator.
        /// </summary>
        /// <value>The request validator.</value>
        public String RequestValidator
        {
            get;
            private set;
        }

        /// <summary>
        /// Get or set the shared secret.
        /// </summary>
        /// <value>The shared secret.</value>
        public string SharedSecret
        {
            get;
            private set;
        }

        /// <summary>
        /// Get or set the digest key.
        /// </summary>
        /// <value>The digest key.</value>
        public string DigestKey
        {
            get;
            private set;
        }

        /// <summary>
        /// Get or set the list of paths that are ignored by security processor.
        /// </summary>
        /// <value>The excluded paths.</value>
        public List<string> ExcludedPaths
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the header grace period end date.
        /// </summary>
        /// <value>The header grace period end date.</value>
        public DateTime? HeaderGracePeriodEndDate
        {
            get;
            private set;
        }

        /// <summary>
        /// Loads the grace period end date from config.
        /// </summary>
        /// <param name="config">The element.</param>
        private void LoadGracePeriodEndDate(ConfigReader config)
        {
            // Reset first, so a configuration without a date, or with one that fails to parse,
            // leaves no grace period.
            HeaderGracePeriodEndDate = null;
            try
            {
                // Defaults to an empty string so Trim cannot fail when the element is missing.
                string strGracePeriodEndDate = config.GetStringValue("/Configuration/Security/HeaderValidation/GracePeriodEndDate", "").Trim();
                if (!String.IsNullOrEmpty(strGracePeriodEndDate))
                {
                    // The value must match the given pattern exactly: date, a literal "T", then
                    // 24-hour time.
                    HeaderGracePeriodEndDate = TimeUtils.ParseDate(strGracePeriodEndDate, "yyyy-MM-dd'T'HH:mm:ss");
                }
            }
            catch (Exception ex)
            {
                Logger.Error(
                    "Could not parse the configured GracePeriodEndDate! Please check that the GracePeriodEndDate is in the right format: yyyy-MM-dd'T'HH:mm:ss",
                    ex);
            }
        }
    }
}
