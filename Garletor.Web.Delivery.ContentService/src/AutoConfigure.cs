using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.DiscoveryService;
using Garletor.Web.Delivery.Service;
using System;
using System.Security.Authentication;

namespace Garletor.Web.Delivery.ContentService
{
    /// <summary>
    /// Given a client name will detect the configuration settings for the ContentServiceClient automatically
    /// </summary>
    public class AutoConfigure : IContentServiceConfiguration
    {
        /// <summary>
        /// Cached once resolved; a null result is not cached, so each read retries discovery and
        /// the config setting until one yields a URI.
        /// </summary>
        private Uri _baseUri;

        /// <summary>
        /// The request timeout in milliseconds
        /// </summary>
        public int Timeout
        {
            get
            {
                return ServicesCore.CommonConfigReader.Timeout;
            }
        }

        /// <summary>
        /// The uri of the service we want to connect to
        /// </summary>
        public Uri ServiceEndpoint
        {
            get
            {
                if (_baseUri == null)
                {
                    // Discovery is tried first. Authentication and configuration errors propagate
                    // to the caller; any other failure falls back to the application setting.
                    try
                    {
                        _baseUri = DiscoveryServiceProvider.Instance.ServiceClient.ContentServiceUri;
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

                    // Fallback to the "content-service-uri" app setting. If that is absent or not
                    // absolute the property returns null, and the OData endpoint getters turn that
                    // into InvalidServiceEndpoint.
                    if (_baseUri == null)
                    {
                        _baseUri = HttpUtils.CreateUri(AppConfigReader.GetSetting("content-service-uri"), UriKind.Absolute);
                        if (_baseUri != null)
                            Logger.Info("content-service endpoint found from application config.");
                    }
                    else
                        Logger.Info("content-service endpoint found from discovery service.");
                }

                return _baseUri;
            }
        }

        /// <summary>
        /// Creates a URI for the V2 Cis and Cil odata Services
        /// </summary>
        public Uri ODataV2ServiceEndpoint
        {
            get
            {
                var baseUri = this.ServiceEndpoint;
                if (null == baseUri)
                {
                    throw new InvalidServiceEndpoint("Invalid v2 service endpoint for content-service");
                }

                var serviceUri = HttpUtils.CreateUri(baseUri.ToString().Replace("content.svc", "client/v2/content.svc"), UriKind.Absolute);

                if (null == serviceUri)
                {
                    throw new InvalidServiceEndpoint("Invalid v2 service endpoint for content-service");
                }

                return serviceUri;
            }
        }

        /// <summary>
        /// Creates a URI for the V4 Cis and Cil odata Services
        /// </summary>
        public Uri ODataV4ServiceEndpoint
        {
            get
            {
                var baseUri = this.ServiceEndpoint;
                if (null == baseUri)
                {
                    throw new InvalidServiceEndpoint("Invalid v4 service endpoint for content-service");
                }

                // Same substitution as the v2 endpoint, giving ".../client/v4/content.svc".
                var serviceUri = HttpUtils.CreateUri(baseUri.ToString().Replace("content.svc", "client/v4/content.svc"), UriKind.Absolute);

                if (null == serviceUri)
                {
                    throw new InvalidServiceEndpoint("Invalid v4 service endpoint for content-service");
                }

                return serviceUri;
            }
        }

        /// <summary>
        /// Has OAuth been enabled?
        /// </summary>
        public bool IsOAuthEnabled
        {
            // Read from discovery on every call, with no fallback to application config.
            get { return DiscoveryServiceProvider.Instance.ServiceClient.OAuthEnabled; }
        }

        /// <summary>
        /// The client id used for OAuth
        /// </summary>
        public string ClientId
        {
            get { return ServicesCore.CommonConfigReader.ClientId; }
        }

        /// <summary>
        /// The client secret used for OAuth
        /// </summary>
        public string ClientSecret
        {
            get { return ServicesCore.CommonConfigReader.ClientSecret; }
        }

        /// <summary>
        /// The uri of the token service we want to connect to, this will be ignored if IsOAuthEnabled is false
        /// </summary>
        public Uri TokenServiceEndpoint
        {
            // Throws NotSupportedException on every read, so callers must not rely on this
            // property.
            get { throw new NotSupportedException(); }
        }
    }
}
