using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.ServicesCore;
using System;
using System.Linq;

namespace Garletor.Web.Delivery.DiscoveryService
{
    /// <summary>
    /// Class encapsulates logic for reading service configurations from app.config file(s).
    /// </summary>
    public class AutoConfigure : IDiscoveryServiceConfiguration
    {
        /// <summary>
        /// Get the configured timeout.
        /// </summary>
        public int Timeout
        {
            // The timeout is read from the shared config reader each time it is accessed. Nothing
            // is cached here.
            get { return CommonConfigReader.Timeout; }
        }

        /// <summary>
        /// Get the configured url to the discovery-service application, if any.
        /// </summary>
        public Uri ServiceEndpoint
        {
            // The setting is parsed as an absolute URI on every read. The provider treats a null
            // result as "no discovery endpoint".
            get { return HttpUtils.CreateUri(AppConfigReader.GetSetting("discovery-service-uri"), UriKind.Absolute); }
        }

        /// <summary>
        /// Gets the URI for the token service.
        /// </summary>
        public Uri TokenServiceEndpoint
        {
            // Used as the fallback token endpoint when discovery does not advertise a
            // token-service capability.
            get { return HttpUtils.CreateUri(AppConfigReader.GetSetting("token-service-uri"), UriKind.Absolute); }
        }

        /// <summary>
        /// Does the Tridion Discovery Service has OAuth enabled
        /// </summary>
        public bool IsOAuthEnabled
        {
            // Reading this goes through the provider singleton, so the first access constructs
            // DiscoveryServiceProvider. The provider constructor must therefore never read this
            // property, or Instance would be re-entered while _instance is still null.
            get { return DiscoveryServiceProvider.Instance.ServiceClient.OAuthEnabled; }
        }

        /// <summary>
        /// Get the configured client ID.
        /// </summary>
        public string ClientId
        {
            get { return CommonConfigReader.ClientId; }
        }

        /// <summary>
        /// Get the configured client secret.
        /// </summary>
        public string ClientSecret
        {
            get { return CommonConfigReader.ClientSecret; }
        }
    }
}
