using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Web.Delivery.ADF.Configuration
{
    /// <summary>
    /// Reads the WhiteList element from the ambient data configuration.
    /// </summary>
    internal sealed class WhiteListConfiguration : IAmbientConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WhiteListConfiguration"/> class.
        /// </summary>
        public WhiteListConfiguration()
        {}

        /// <summary>
        /// Configures the specified element.
        /// </summary>
        /// <param name="config">The configuration reader.</param>
        public void Configure(Core.ConfigReader config)
        {
            // Only the first WhiteList element is used.
            var whiteListElement = config.GetElements("/Configuration/Security/WhiteList").FirstOrDefault();

            // The element's mere presence counts as configured, even with no addresses or Type.
            IsWhiteListConfigured = whiteListElement != null;

            // When the element is absent, IPAddresses and WhitelistFilterClassName stay unset
            // (null).
            if (IsWhiteListConfigured)
            {
                // Null when the Type attribute is missing.
                WhitelistFilterClassName = config.GetAttributeValue(whiteListElement, "Type", null);

                // Entries are trimmed and blank ones are dropped. Duplicates are kept, and no
                // entries gives an empty list.
                IPAddresses = config.GetElements("/Configuration/Security/WhiteList/IPAddresses/Ip",
                    ipAdressElements => (from x in ipAdressElements where !string.IsNullOrEmpty(x.Value.Trim()) select x.Value.Trim()).ToList(), new List<string>());
            }
        }

        /// <summary>
        /// Gets the ips.
        /// </summary>
        /// <value>The ips.</value>
        public List<string> IPAddresses
        {
            get; private set;
        }

        /// <summary>
        /// Gets the name of the whitelist filter class.
        /// </summary>
        /// <value>
        /// The name of the whitelist filter class.
        /// </value>
        public string WhitelistFilterClassName
        {
            get; private set;
        }

        /// <summary>
        /// True if configured
        /// </summary>
        /// <returns>true if configured.</returns>
        public bool IsWhiteListConfigured
        {
            get; private set;
        }
    }
}
