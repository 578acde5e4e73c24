using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.DiscoveryService;
using Garletor.Web.Delivery.ServicesCore;
using System;
using System.Security.Authentication;

namespace Garletor.Web.Delivery.UGC
{
    /// <summary>
    /// Detects the configuration settings for the UGCServiceClient: the default UGC community
    /// service from discovery, else the "ugc-service-uri" application setting.
    /// </summary>
    public class AutoConfigure : IUGCServiceConfiguration
    {
        private Uri _baseUri;

        private bool _usingDiscoveryService;

        /// <summary>
        /// The request timeout in milliseconds
        /// </summary>
        public int Timeout
        {
            get { return CommonConfigReader.Timeout; }
        }

        /// <summary>
        /// The uri of the default UGC community service (discovery's first target), else the
        /// "ugc-service-uri" setting; null when neither gives one.
        /// </summary>
        public Uri ServiceEndpoint
        {
            get
            {
                if (_baseUri == null)
                {
                    try
                    {
                        _baseUri = DiscoveryServiceProvider.Instance.ServiceClient.UGCCommunityServiceUri;
                    }
                    catch (AuthenticationException)
                    {
                        throw;
                    }
                    catch (ConfigurationException)
                    {
                        throw;
                    }
                    catch
                    {
                    }

                    _usingDiscoveryService = _baseUri != null;
                    if (_baseUri == null)
                    {
                        _baseUri = HttpUtils.CreateUri(AppConfigReader.GetSetting("ugc-service-uri"), UriKind.Absolute);
                        if (_baseUri != null)
                            Logger.Info("ugc-service endpoint found from application config.");
                    }
                    else
                        Logger.Info("ugc-service endpoint found from discovery service.");
                }

                return _baseUri;
            }
        }

        /// <summary>
        /// True when the endpoint came from discovery, so each publication's UGC target can be
        /// looked up there too.
        /// </summary>
        public bool UsingDiscoveryService
        {
            get { return ServiceEndpoint != null && _usingDiscoveryService; }
        }

        /// <summary>
        /// Has OAuth been enabled?
        /// </summary>
        public bool IsOAuthEnabled
        {
            get { return DiscoveryServiceProvider.Instance.ServiceClient.OAuthEnabled; }
        }

        /// <summary>
        /// The client id used for OAuth
        /// </summary>
        public string ClientId
        {
            get { return CommonConfigReader.ClientId; }
        }

        /// <summary>
        /// The client secret used for OAuth
        /// </summary>
        public string ClientSecret
        {
            get { return CommonConfigReader.ClientSecret; }
        }

        /// <summary>
        /// No separate token endpoint: the client takes its token provider from discovery.
        /// </summary>
        public Uri TokenServiceEndpoint
        {
            get { return null; }
        }
    }
}
