/*
 * Keeps one process-wide DiscoveryServiceProvider, created lazily with double-checked locking, and
 * hands out discovery-service clients from it. Construction reads the AutoConfigure settings and
 * builds a single DiscoveryServiceClient only when a discovery endpoint is configured.
 * ServiceClient then creates a new client on each access that reuses that client's token provider.
 * DefaultTokenProvider resolves one token provider per process and falls back to building it from
 * the configured token-service endpoint.
 */
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.ServicesCore;
using System;

namespace Garletor.Web.Delivery.DiscoveryService
{
    public class DiscoveryServiceProvider
    {
        private static object _syncRoot = new object();

        /// <summary>
        /// volatile makes the unlocked null check see a fully constructed instance once another
        /// thread has published it.
        /// </summary>
        private static volatile DiscoveryServiceProvider _instance;

        public static DiscoveryServiceProvider Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            // If the constructor throws a ConfigurationException, _instance stays
                            // null and the next access tries to construct again.
                            _instance = new DiscoveryServiceProvider();
                        }
                    }
                }

                return _instance;
            }
        }

        private object _sync = new object();

        private static object _syncOAuth = new object();

        /// <summary>
        /// Only the first caller resolves the token provider, even if that attempt fails;
        /// _tokenProviderReady is set afterwards so later reads skip the lock.
        /// </summary>
        private static volatile bool _createTokenProvider = true;

        private static volatile bool _tokenProviderReady;

        private static volatile IOAuthTokenProvider _defaultTokenProvider;

        private IDiscoveryServiceConfiguration _config;

        /// <summary>
        /// Null when the configuration or endpoint is missing or construction failed; this client
        /// owns the token provider that ServiceClient shares.
        /// </summary>
        private readonly IDiscoveryService _singleton;

        protected DiscoveryServiceProvider()
        {
            try
            {
                Logger.Debug("Attempting to construct discovery-service provider.");

                var config = ServiceConfiguration;
                if (config == null)
                {
                    Logger.Debug("Unable to construct discovery-service singleton -- could not find discovery-service configuration.");
                }
                else
                {
                    // Without a discovery endpoint no client is built and _singleton stays null
                    // instead of construction failing.
                    if (config.ServiceEndpoint != null)
                    {
                        _singleton = new DiscoveryServiceClient(config);
                    }
                    else
                    {
                        Logger.Debug("Unable to construct discovery-service singleton -- discovery-service endpoint not found!");
                    }
                }

                Logger.Debug("Finished constructing discovery-service provider.");
            }
            catch (ConfigurationException ce)
            {
                Logger.Error("CIL Configuration exception.", ce);
                // Configuration errors are logged and rethrown so Instance fails. All other errors
                // are only logged and leave _singleton null.
                throw ;
            }
            catch (Exception ex)
            {
                Logger.Debug("Failed creating instance of discovery-service.", ex);
            }
        }

        /// <summary>
        /// Create new service client.
        /// </summary>
        public IDiscoveryService ServiceClient
        {
            get 
            {
                try
                {
                    // Each access builds a new client from the cached configuration but passes in
                    // the singleton's token provider, so no extra token is fetched. When
                    // _singleton is null the access throws, and the exception is logged and
                    // rethrown.
                    return new DiscoveryServiceClient(ServiceConfiguration, _singleton.TokenProvider);
                }
                catch (Exception ex)
                {
                    Logger.Debug("Failed to create discovery-service client", ex);
                    throw ex;
                }
            }
        }

        public IDiscoveryService ServiceClientSingleton
        {
            get { return _singleton; }
        }
        
        public static IOAuthTokenProvider DefaultTokenProvider
        {
            get
            {
                if (!_tokenProviderReady)
                {
                    lock (_syncOAuth)
                    {
                        if (_createTokenProvider)
                        {
                            _createTokenProvider = false;

                            // With OAuth disabled nothing is resolved and the property returns
                            // null for the life of the process.
                            if (CommonConfigReader.IsOAuthEnabled)
                            {
                                try
                                {
                                    // Reading the singleton's provider throws when the singleton
                                    // was never built, which leads to the manual build below.
                                    _defaultTokenProvider = Instance.ServiceClientSingleton.TokenProvider;
                                }
                                catch
                                {
                                    // discovery service builds token provider automatically, but if it fails then fallback is to build it manually
                                    var config = Instance.ServiceConfiguration;

                                    if (config != null)
                                    {
                                        try
                                        {
                                            _defaultTokenProvider = DiscoveryServiceClient.CreateTokenProvider(config.TokenServiceEndpoint);
                                        }
                                        catch
                                        {
                                            Logger.Warn("No token-service for authentication configured.");
                                        }
                                    }
                                }
                            }
                        }

                        _tokenProviderReady = true;
                    }
                }
                
                return _defaultTokenProvider;
            }
        }

        private IDiscoveryServiceConfiguration ServiceConfiguration
        {
            get
            {
                lock (_sync)
                {
                    if (_config == null)
                    {
                        // The AutoConfigure object is created once and then shared by the
                        // constructor and every ServiceClient call; its properties read the
                        // settings again on each access.
                        _config = new AutoConfigure();
                    }
                }

                return _config;
            }
        }
    }
}
