/*
 * Pairs an OData V2 and an OData V4 client built from one configuration's two endpoints and one
 * shared token provider, and exposes them as a single content service. Generic queries go to V2
 * when the entity type sits in the V2 generated namespace and to V4 otherwise. V2 actions go to
 * V2, while V4 actions, functions, async calls, streams and the request-building event go to V4.
 * Availability needs both clients, configuration and OAuth state come from V2, and setting the
 * token provider updates both.
 */
using System;
using Garletor.Web.Delivery.Service;
using System.Threading.Tasks;
using System.Collections.Generic;
using Garletor.Web.Delivery.Core;
using Microsoft.OData.Client;

namespace Garletor.Web.Delivery.ContentService
{
    public class ContentServiceClient : IContentService
    {
        /// <summary>
        /// Assigned only in the constructor, so the casts to the concrete service types further
        /// down hold for the life of the object.
        /// </summary>
        private readonly IODataV2Service _servicev2;
        private readonly IODataV4Service _servicev4;

        private static object _syncRoot = new Object();
        private static volatile ContentServiceClient _instance;

        public ContentServiceClient(IContentServiceConfiguration serviceConfiguration)
        {
            if (serviceConfiguration == null)
                throw new ArgumentNullException("content-service configuration not found.");

            // Both clients receive this same token provider instance, read from the discovery
            // provider at construction time.
            var oauthTokenProvider = DiscoveryService.DiscoveryServiceProvider.DefaultTokenProvider;

            // Reading the endpoints can throw; with AutoConfigure they throw
            // InvalidServiceEndpoint when no base endpoint can be found, and then no client is
            // built.
            _servicev2 = new ODataV2Service(new Tridion.ContentDelivery.ContentDeliveryService(serviceConfiguration.ODataV2ServiceEndpoint), serviceConfiguration, oauthTokenProvider);
            _servicev4 = new ODataV4Service(new TridionContentDelivery(serviceConfiguration.ODataV4ServiceEndpoint), serviceConfiguration, oauthTokenProvider);
        }

        /// <summary>
        /// Returns a Singleton use of the Content Service Client with a default configuration if any are available.
        /// </summary>
        [Obsolete("This is part of the 8.1.0 API and could result in performance issues. It is recommended you use ContentServiceProvider.Instance.ServiceClient")]
        public static ContentServiceClient Instance
        {
            get
            {
                // Double-checked locking: the volatile field lets readers skip the lock once it is
                // set, and the second check inside the lock stops two racing threads from each
                // building a client. This instance is separate from the one held by
                // ContentServiceProvider.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                            _instance = new ContentServiceClient(new AutoConfigure());
                    }
                }
                return _instance;
            }
        }

        //
        // IContentService
        //

        public string ServiceName
        {
            get
            {
                return "content";
            }
        }

        public bool ServiceAvailable
        {
            get
            {
                // Both versions must respond; one unavailable client makes the whole service
                // unavailable.
                return _servicev2.ServiceAvailable && _servicev4.ServiceAvailable;
            }
        }

        public string V2ServiceUri {
            get
            {
                return _servicev2.ServiceUri;
            }
        }

        public string V4ServiceUri
        {
            get
            {
                return _servicev4.ServiceUri;
            }
        }

        public string ServiceUri
        {
            get
            {
                // The general URI is the V4 one; V2ServiceUri gives the other.
                return _servicev4.ServiceUri;
            }
        }

        public Tridion.ContentDelivery.ContentDeliveryService ServiceV2
        {
            get
            {
                return (_servicev2 as ODataV2Service).Service as Tridion.ContentDelivery.ContentDeliveryService;
            }
        }

        public global::TridionContentDelivery ServiceV4
        {
            get
            {
                return (_servicev4 as ODataV4Service).Service as global::TridionContentDelivery;
            }
        }

        private bool IsODataV2Entity<T>()
        {
            // Exact, case-sensitive namespace match, so a type in a child namespace of the V2
            // generated types is routed to V4.
            return typeof(T).Namespace.Equals("Tridion.ContentDelivery");
        }

        public IServiceQuery<T> CreateQuery<T>()
        {
            if (IsODataV2Entity<T>())
            {
                return _servicev2.CreateQuery<T>();
            }
            else
            {
                return _servicev4.CreateQuery<T>();
            }
        }

        public IServiceQuery<T> CreateQuery<T>(string path)
        {
            if (IsODataV2Entity<T>())
            {
                return _servicev2.CreateQuery<T>(path);
            }
            else
            {
                return _servicev4.CreateQuery<T>(path);
            }
        }

        public IServiceQuery<T> CreateQuery<T>(ODataClientQuery query)
        {
            if (IsODataV2Entity<T>())
            {
                return _servicev2.CreateQuery<T>(query);
            }
            else
            {
                return _servicev4.CreateQuery<T>(query);
            }
        }

        /// <summary>
        /// V2 actions return nothing, unlike the V4 Execute overloads.
        /// </summary>
        public void ExecuteAction(ODataV2ClientAction action)
        {
            _servicev2.Execute(action);
        }

        public void ExecuteAction<T>(ODataV2ClientAction action)
        {
            _servicev2.Execute<T>(action);
        }

        public bool Execute(ODataV4ClientAction action)
        {
            return _servicev4.Execute(action);
        }

        public IEnumerable<T> Execute<T>(ODataV4ClientAction action)
        {
            return _servicev4.Execute<T>(action);
        }

        public IEnumerable<T> Execute<T>(ODataV4ClientAction action, bool locking)
        {
            return _servicev4.Execute<T>(action, locking);
        }

        public IEnumerable<T> Execute<T>(ODataV4ClientFunction function)
        {
            return _servicev4.Execute<T>(function);
        }

        public IEnumerable<T> Execute<T>(ODataV4ClientFunction function, bool locking)
        {
            return _servicev4.Execute<T>(function, locking);
        }

        public Task<IEnumerable<T>> ExecuteAsync<T>(ODataV4ClientAction action)
        {
            return _servicev4.ExecuteAsync<T>(action);
        }

        public Task<IEnumerable<T>> ExecuteAsync<T>(ODataV4ClientFunction function)
        {
            return _servicev4.ExecuteAsync<T>(function);
        }

        public IServiceConfiguration Configuration
        {
            // Read from the V2 client only; both clients were constructed with the same
            // configuration object.
            get { return _servicev2.Configuration; }
        }

        public IOAuthTokenProvider TokenProvider
        {
            get
            {
                return _servicev2.TokenProvider;
            }
            // Sets both clients, while the getter reads V2 only, so assigning here keeps the two
            // providers equal.
            set
            {
                _servicev2.TokenProvider = value;
                _servicev4.TokenProvider = value;
            }
        }

        public bool OAuthEnabled
        {
            get { return _servicev2.OAuthEnabled; }
        }

        /// <summary>
        /// Not part of the base V2 Interface. Just in for the V4 service.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="useCookies"></param>
        /// <returns></returns>
        public System.IO.Stream GetStream(Uri uri, bool useCookies = true)
        {
            // Streams come from the V4 client only.
            return (_servicev4 as ODataV4Service).GetStream(uri, useCookies);
        }

        /// <summary>
        /// Handlers attach to the V4 client only, so requests made through V2 queries or actions do
        /// not raise this event.
        /// </summary>
        public event EventHandler<BuildRequestArgs> PreBuildingRequest
        {
            add
            {
                _servicev4.PreBuildingRequest += value;
            }
            remove
            {
                _servicev4.PreBuildingRequest -= value;
            }
        }
    }
}
