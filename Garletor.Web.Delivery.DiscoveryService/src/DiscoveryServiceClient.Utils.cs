/*
 * Asks the discovery service over OData for the endpoints of other platform services (token,
 * content and UGC community) and builds the OAuth token provider that authenticates its own
 * requests. Each constructor first wraps the configured discovery endpoint in a query context
 * through CreateService. It then either builds a token provider by looking up the token-service
 * URI, or stores one passed in by the caller. The endpoint lookups are lazy: each runs a
 * capability query on first use, caches what it finds in an instance field and takes the shared
 * _sync lock, so lookups on one client run one at a time. An assembly load failure during a lookup
 * becomes a ConfigurationException, while most other lookup errors are logged or swallowed and
 * give null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.ServicesCore;

namespace Garletor.Web.Delivery.DiscoveryService
{
    /// <summary>
    /// Service client for discovery service implementation. This client shoud be the base implementation for all client implementations
    /// for the discovery service and any supporting platform services for discovery. The client provides lookups for those services.
    /// </summary>
    public class DiscoveryServiceClient : ODataV4ServiceBaseImpl<TridionWebDiscovery>, IDiscoveryService
    {
        private static object _syncRoot = new object();

        //The uri for the token service
        private Uri _tokenServiceUri;

        //The uri for the content service
        private Uri _conentServiceUri;

        //The uri mappings for the ugc community services
        private IDictionary<int, Uri> _ugcCommunityServiceUriMappings;

        //A local sync object
        private object _sync = new object();

        /// <summary>
        /// Constructs a service client for the discovery service.
        /// </summary>
        public DiscoveryServiceClient(IDiscoveryServiceConfiguration serviceConfiguration)
        {
            // A null configuration is rejected before any query context exists, because the next
            // step reads the service endpoint from it.
            if (serviceConfiguration == null)
            {
                throw new ArgumentNullException("discovery-service configuration not found.");
            }

            // CreateService has to run before the token provider is built, because the
            // token-service lookup queries _service and reads the discovery configuration back
            // from it.
            CreateService(new TridionWebDiscovery(serviceConfiguration.ServiceEndpoint), serviceConfiguration);

            // The result is null when OAuth is disabled, when no token-service URI is found or
            // when the first refresh fails; only a ConfigurationException escapes and aborts
            // construction.
            TokenProvider = CreateTokenProvider();
        }

        /// <summary>
        /// Constructs a service client for the discovery service.
        /// </summary>
        public DiscoveryServiceClient(IDiscoveryServiceConfiguration serviceConfiguration, IOAuthTokenProvider tokenProvider)
        {
            if (serviceConfiguration == null)
            {
                throw new ArgumentNullException("discovery-service configuration not found.");
            }

            CreateService(new TridionWebDiscovery(serviceConfiguration.ServiceEndpoint), serviceConfiguration);

            // Reusing the caller's provider lets many clients share one token instead of each
            // fetching its own; a null provider is stored as given.
            TokenProvider = tokenProvider;
        }

        [Obsolete("This is part of the 8.1.0 API and now it is recommended to use DiscoveryServiceProvider.Instance.ServiceClient")]
        public static DiscoveryServiceClient Instance
        {
            // Each access asks the provider for a fresh client, so two reads return different
            // objects; the cast holds because the provider's ServiceClient constructs a
            // DiscoveryServiceClient.
            get { return (DiscoveryServiceClient) DiscoveryServiceProvider.Instance.ServiceClient; }
        }

        /// <summary>
        /// Gets the service name.
        /// </summary>
        public string ServiceName
        {
            get { return "discovery"; }
        }

        /// <summary>
        /// Gets the service configuration.
        /// </summary>
        private IDiscoveryServiceConfiguration DiscoveryServiceConfiguration
        {
            // The configuration is read back from the query context; the as cast gives null when
            // that configuration is of another type.
            get { return ((IODataServiceBase)_service).Configuration as IDiscoveryServiceConfiguration; }
        }

        /// <summary>
        /// Create the token provider used for authenticating requests to the discovery service.
        /// </summary>
        /// <param name="tokenServiceUri"></param>
        /// <returns></returns>
        internal static IOAuthTokenProvider CreateTokenProvider(Uri tokenServiceUri)
        {
            // Without a URI no provider can be built, so the caller receives null.
            if (tokenServiceUri == null)
            {
                Logger.Warn("No token-servuce uri was available so unable to use authentication.");
                return null;
            }

            // Client ID and secret come from the common configuration, and the token-service URI,
            // URL-encoded, is passed as the last argument.
            IOAuthTokenProvider tokenProvider = new OAuthTokenProvider(tokenServiceUri, CommonConfigReader.ClientId, CommonConfigReader.ClientSecret, HttpUtils.UrlEncode(tokenServiceUri.ToString()));

            try
            {
                // The first token is fetched here, so bad credentials show up at creation. An
                // AuthenticationException turns into a null provider, while other exceptions from
                // Refresh reach the caller.
                tokenProvider.Refresh();
            }
            catch (AuthenticationException)
            {
                return null;
            }

            return tokenProvider;
        }

        private IOAuthTokenProvider CreateTokenProvider()
        {
            try
            {
                // With OAuth disabled the method skips the discovery query entirely and returns
                // null.
                if (CommonConfigReader.IsOAuthEnabled)
                {
                    var tokenServiceUri = OAuthTokenServiceUri;
                    return CreateTokenProvider(tokenServiceUri);
                }
            }
            catch (ConfigurationException)
            {
                // A ConfigurationException, such as the one OAuthTokenServiceUri raises on an
                // assembly load failure, is rethrown so the constructor fails; every other
                // exception yields a null provider.
                throw;
            }
            catch (Exception)
            {
                // We are obviously running unprotected!
                return null;
            }

            return null;
        }

        /// <summary>
        /// Returns the token-service uri, if available. 
        /// </summary>
        /// <returns></returns>
        public Uri OAuthTokenServiceUri
        {
            get
            {
                // The lock covers both the discovery query and the configured fallback, so
                // concurrent first readers never query in parallel and then see the same cached
                // URI.
                lock (_sync)
                {
                    if (_tokenServiceUri == null)
                    {

                        try
                        {
                            // Only the first token-service capability is used. Any exception other
                            // than FileLoadException is swallowed here, including authentication
                            // errors, and the configured endpoint is tried instead.
                            var capability = _service.CreateQuery<TokenServiceCapability>().Take(1).FirstOrDefault();

                            if (capability != null)
                            {
                                _tokenServiceUri = HttpUtils.CreateUri(capability.URI, UriKind.Absolute);
                            }
                        }
                        catch (FileLoadException)
                        {
                            throw new ConfigurationException("Assembly version mismatch! Unable to correctly configure CIL.");
                        }
                        catch (Exception)
                        {}
                    }

                    if (_tokenServiceUri == null)
                    {
                        // Example: no capability is found and token-service-uri is set, so that
                        // value is cached and discovery is not asked again. If both are null,
                        // nothing is cached and the next read queries once more.
                        _tokenServiceUri = DiscoveryServiceConfiguration.TokenServiceEndpoint;
                    }

                    return _tokenServiceUri;
                }
            }
        }
       
        /// <summary>
        /// Returns the content-service uri, if available. 
        /// </summary>
        /// <returns></returns>
        public Uri ContentServiceUri
        {
            get
            {
                lock (_sync)
                {
                    // Unlike the token URI there is no configured fallback. Null is returned until
                    // a query finds a content-service capability, and a found URI is then kept for
                    // the life of this client.
                    if (_conentServiceUri == null)
                    {
                        try
                        {
                            var capability = _service.CreateQuery<ContentServiceCapability>().FirstOrDefault();

                            if (capability != null)
                            {
                                _conentServiceUri = HttpUtils.CreateUri(capability.URI, UriKind.Absolute);
                            }
                        }
                        catch (FileLoadException)
                        {
                            throw new ConfigurationException("Assembly version mismatch! Unable to correctly configure CIL.");
                        }
                        catch (AuthenticationException)
                        {
                            // Authentication failures reach the caller unchanged, while other
                            // query errors are only logged at debug level and give null.
                            throw;
                        }
                        catch (Exception)
                        {
                            Logger.Debug("Unable to find content-service endpoint from discovery service.");
                        }
                    }

                    return _conentServiceUri;
                }
            }
        }

        /// <summary>
        /// Returns the UGC community-service uri, if available.
        /// </summary>
        /// <returns>The URI for the UGC Community Service</returns>
        public Uri UGCCommunityServiceUri
        {
            get
            {
                try
                {
                    // -1 is the key under which GetUGCCommunityServiceUri stores the default
                    // target, so this returns the first UGC target's URI.
                    return GetUGCCommunityServiceUri(-1);
                }
                catch (FileLoadException)
                {
                    throw new ConfigurationException("Assembly version mismatch! Unable to correctly configure CIL.");
                }
                catch(AuthenticationException)
                {
                    throw;
                }
                catch (Exception)
                {
                    Logger.Debug("Unable to find UGC community-service endpoint from discovery service.");
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the UGC community-service URI for the specified publication if available.
        /// </summary>
        /// <param name="publicationId">The target publication's ID</param>
        /// <returns>The URI for the UGC Community Service</returns>
        public Uri GetUGCCommunityServiceUri(int publicationId)
        {
            // The build and the lookup both run under _sync, which also guards the token and
            // content lookups.
            lock (_sync)
            {
                try
                {
                    // The map is built only once, on the first successful call. It is stored only
                    // after the queries complete, so a failed build is retried on the next call.
                    if (_ugcCommunityServiceUriMappings == null)
                    {
                        var mappings = new Dictionary<int, Uri>();
                        var clientQuery = new ODataClientQuery();
                        // The expand asks for the targets in the same response as the capability,
                        // so the target list read below is filled in.
                        clientQuery.WithExpand("UGCCommunityServiceTargets");
                        var capability = _service.CreateQuery<UGCCommunityServiceCapability>(clientQuery).FirstOrDefault();
                        if(capability != null)
                        {
                            var targets = capability.UGCCommunityServiceTargets.ToList();
                            if (targets != null && targets.Count > 0)
                            {
                                // The first target becomes the default. A malformed URI here is
                                // outside the per-mapping catch, so it ends the whole build, and
                                // because nothing is stored the next call builds again.
                                var defaultUri = new Uri(targets.FirstOrDefault().URI);

                                var publicationMappings = Service.PublicationMappings.ToList();
                                if (publicationMappings != null && publicationMappings.Count > 0)
                                {
                                    foreach (var mapping in publicationMappings)
                                    {
                                        try
                                        {
                                            // The mapping's UGCTargetName extension property names
                                            // a target, and that target's URI is stored under the
                                            // publication ID parsed as an integer. Example:
                                            // targets A=uri1 and B=uri2, with publication "5"
                                            // naming B, give {5: uri2, -1: uri1}.
                                            var targetName = mapping.ExtensionProperties.Where(x => x.Key == "UGCTargetName").Select(x => x.Value).First();
                                            var uri = new Uri(targets.Where(x => x.Name == targetName).Select(x => x.URI).First());
                                            // A missing property, an unknown target name, a
                                            // non-numeric ID or a repeated ID throws here, and
                                            // only that mapping is skipped with a log entry; for a
                                            // repeated ID the first one added wins.
                                            mappings.Add(Int32.Parse(mapping.Id), uri);
                                        }
                                        catch (UriFormatException)
                                        {
                                            Logger.Error("Malformed Uri for UGC communuty-service found in discovery-service capability.");
                                        }
                                        catch (Exception)
                                        {
                                            Logger.Warn("Problem constructing publication mapping -> UGC service uri. Does the UGCTargetName extension property exist ?");
                                        }
                                    }
                                }

                                mappings.Add(-1, defaultUri);
                            }
                            else
                            {
                                Logger.Info("No UGC community-service targets found in discovery-service capability.");
                            }
                        }
                        else
                        {
                            Logger.Info("No UGC community-service capability found.");
                        }

                        // An empty map is stored as well when there is no capability or no
                        // targets, so later calls return null without querying again.
                        _ugcCommunityServiceUriMappings = mappings;
                    }

                    // Only exact IDs match. In the example above, 5 returns uri2 but 7 returns
                    // null, not the -1 default.
                    if(_ugcCommunityServiceUriMappings.ContainsKey(publicationId))
                    {
                        return _ugcCommunityServiceUriMappings[publicationId];
                    }
                }
                catch (FileLoadException)
                {
                    throw new ConfigurationException("Assembly version mismatch! Unable to correctly configure CIL.");
                }
                catch (AuthenticationException)
                {
                    throw;
                }
                catch (Exception)
                {
                    // Any other failure, including one while the map is being built, is logged and
                    // gives null.
                    Logger.Warn("Problem constructing publication mapping -> UGC service uri");
                }

                return null;
            }
        }
    }
}
