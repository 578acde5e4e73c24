/*
 * Holds one process-wide provider that builds content service clients from a lazily created
 * AutoConfigure and attaches OData version checking to each one. The version checker is created in
 * the constructor from the V4 endpoint and the discovery provider's default token provider, so the
 * first access to Instance resolves the endpoint and can throw. ServiceClient builds a new client
 * on every read, while ServiceClientSingleton keeps the first one it builds.
 */
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.DiscoveryService;
using Garletor.Web.Delivery.Service;
using System;
using System.Security.Authentication;

namespace Garletor.Web.Delivery.ContentService
{
    /// <summary>
    /// Configured Content Service Client
    /// </summary>
    public class ContentServiceProvider
    {
        /// <summary>
        /// Shared by Instance and ServiceClientSingleton, so those two lazy initialisations never
        /// run at the same time.
        /// </summary>
        private static object _syncRoot = new Object();

        private static volatile ContentServiceProvider _instance;
        public static ContentServiceProvider Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                            _instance = new ContentServiceProvider();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Created on first use under _sync and then reused, so every client from this provider
        /// shares one configuration and the endpoint it caches.
        /// </summary>
        private IContentServiceConfiguration _config;
        private readonly object _sync = new object();

        // Only one instance
        private IContentService _singleton;
        private readonly ODataClientVersionChecking _versioning;

        /// <summary>
        /// Create the Service Client using the default settings if any are available.
        /// </summary>
        protected ContentServiceProvider()
        {
            // If this throws, Instance leaves _instance null, so a later access tries again;
            // authentication failures are logged once before rethrowing, and other exceptions pass
            // through unlogged.
            try
            {
                _versioning = new ODataClientVersionChecking(ServiceConfiguration.ODataV4ServiceEndpoint.ToString(), DiscoveryServiceProvider.DefaultTokenProvider);
            }
            catch (AuthenticationException)
            {
                Logger.ErrorOnce("Problem authenticating with service. Please make sure your authentication settings are correct and you have enabled authentication.");
                throw;
            }
        }

        /// <summary>
        /// Returns the Service Client.
        /// </summary>
        public IContentService ServiceClient
        {
            get
            {
                // Builds and wires a new client on each read; keep the result rather than reading
                // this property repeatedly.
                return ContentServiceClient;
            }
        }

        /// <summary>
        /// Returns the Service Client Singleton
        /// </summary>
        public IContentService ServiceClientSingleton
        {
            get
            {
                if (_singleton == null)
                {
                    lock (_syncRoot)
                    {
                        if (_singleton == null)
                            _singleton = ContentServiceClient;
                    }
                }
                return _singleton;
            }
        }

        private IContentService ContentServiceClient
        {
            get
            {
                // Version checking is attached before the client is returned, so no client from
                // this provider lacks it.
                IContentService client = new ContentServiceClient(ServiceConfiguration);
                _versioning.AttachServiceRequestVersionChecking(client);
                return client;
            }
        }

        private IContentServiceConfiguration ServiceConfiguration
        {
            get
            {
                lock (_sync)
                {
                    if (_config == null)
                    {
                        _config = new AutoConfigure();
                    }
                }
                return _config;
            }
        }

        /// <summary>
        /// OData V2 Version Number
        /// </summary>
        public Version CisVersion
        {
            get { return _versioning.CisVersion; }
        }

        /// <summary>
        /// OData V4 Version Number
        /// </summary>
        public Version CilVersion
        {
            get { return _versioning.CilVersion; }
        }

        /// <summary>
        /// Check that the CIS Version is less than the specified version number.
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public bool CisVersionLessThan(string version)
        {
            Version v;

            // Text that fails to parse gives false; for example a CisVersion of 8.5 against "10.0"
            // gives true, since Version compares component by component.
            if (System.Version.TryParse(version, out v))
            {
                if (CisVersion < v)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
