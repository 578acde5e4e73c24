/*
 * Supplies the settings the context engine client is created with: a fixed timeout, the service
 * endpoint and no token service endpoint. The OAuth flag comes from the discovery service client,
 * and the client credentials come from common configuration.
 */
using System;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.DiscoveryService;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.ServicesCore;

namespace Garletor.Web.Context.OData.Client.Caller
{
    public class ContextEngineConfiguration : IContextEngineConfiguration, IServiceConfiguration
    {
        private Uri _baseUri;
        public int Timeout
        {
            get { return 30000; }
        }

        public Uri ServiceEndpoint
        {
            get
            {
                // The app setting is read only when no endpoint has been set first.
                // ODataContextEngineServiceClient.Init always sets it, so configurations created
                // there never read the setting.
                if (_baseUri == null)
                {
                    _baseUri = HttpUtils.CreateUri(AppConfigReader.GetSetting("context-engine-service-uri"), UriKind.Absolute);
                }
                return _baseUri;
            }
            set { _baseUri = value; }
        }

        public Uri TokenServiceEndpoint
        {
            get { return null; }
        }

        public bool IsOAuthEnabled
        {
            get { return DiscoveryServiceProvider.Instance.ServiceClient.OAuthEnabled; }
        }

        public string ClientId
        {
            get { return CommonConfigReader.ClientId; }
        }

        public string ClientSecret
        {
            get { return CommonConfigReader.ClientSecret; }
        }

    }
}
