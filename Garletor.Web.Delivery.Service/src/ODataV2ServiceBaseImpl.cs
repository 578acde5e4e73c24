using System;
using System.Linq;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// An implementation of the IODataV2Service interface, which
    /// will act as the blueprint for most of the services in 
    /// the system that implement the OData v2 protocol.
    /// 
    /// Because WCF DataService generates a partial object
    /// that derives from DataServiceContext, we cannot implement
    /// anything we want by deriving from it.  Instead we have to
    /// employ containment (has-a) to a ODataV2Service as the 
    /// server-side handler.
    ///
    /// Implementations of this interface are sealed because
    /// this is the last implementaional step for the combinaion
    /// of WCF Data Service proxy class and this class, and the 
    /// scond type parameter is the concrete type
    /// of the WCF Data Service proxy (there should only be *one*
    /// of these and that is why we need this class).
    /// </summary>
    /// <typeparam name="T">
    /// The type parameter with a concrete WCF Data Service class
    /// </typeparam>
    public abstract class ODataV2ServiceBaseImpl<T> : IODataV2Service where T
        : System.Data.Services.Client.DataServiceContext
    {
        /// <summary>
        /// This instance member will be the delegated backing store
        /// </summary>
        protected IODataV2Service _service;

        /// <summary>
        /// Constructor
        /// </summary>
        public ODataV2ServiceBaseImpl()
        {
        }

        /// <summary>
        /// Creates the service using the supplied WCF Data Service type
        /// and configuration arguments.
        /// </summary>
        /// <param name="service">The WCF Data Service type (see ODataV2WebReference)</param>
        /// <param name="serviceConfiguration"></param>
        protected void CreateService(T service, IServiceConfiguration serviceConfiguration)
        {
            // _service stays null until a derived class calls one of these methods, and every
            // member below dereferences it.
            _service = new ODataV2Service(service, serviceConfiguration);
        }

        /// <summary>
        /// Creates the service using the supplied WCF Data Service type
        /// and configuration arguments.
        /// </summary>
        /// <param name="service">The WCF Data Service type (see ODataV2WebReference)</param>
        /// <param name="serviceConfiguration"></param>
        /// <param name="tokenProvider"></param>
        protected void CreateService(T service, IServiceConfiguration serviceConfiguration, IOAuthTokenProvider tokenProvider)
        {
            // Passing a token provider lets the inner service retry calls with token auth.
            _service = new ODataV2Service(service, serviceConfiguration, tokenProvider);
        }

        /// <summary>
        /// Exposes the the type-based instance of the service
        /// through the untype-based _service field.
        /// </summary>
        public virtual T Service => (T)(_service as Service.ODataV2Service).Service;

        /// <summary>
        /// delegates to _service.Configuration
        /// </summary>
        public virtual IServiceConfiguration Configuration => _service.Configuration;

        /// <summary>
        /// delegates to _service.OAuthEnabled
        /// </summary>
        public virtual bool OAuthEnabled => _service.OAuthEnabled;

        /// <summary>
        /// delegates to _service.ServiceUri
        /// </summary>
        public virtual string ServiceUri => _service.ServiceUri;

        /// <summary>
        /// Is the required service available
        /// </summary>
        public virtual bool ServiceAvailable => _service.ServiceAvailable;

        /// <summary>
        /// Deletegates to OAuthTokenProvider
        /// </summary>
        public virtual IOAuthTokenProvider TokenProvider
        {
            // Reads and writes go to the inner service, so a provider set here replaces the one
            // given to CreateService.
            get { return _service.TokenProvider; }
            set { _service.TokenProvider = value; }
        }

        /// <summary>
        /// delegates to _service.Query
        /// </summary>
        /// <typeparam name="T0"></typeparam>
        /// <returns></returns>
        public virtual IServiceQuery<T0> CreateQuery<T0>()
        {
            // Calls go through the inner service, which handles caching and token retries; this
            // class only forwards.
            return _service.CreateQuery<T0>();
        }

        /// <summary>
        /// delegates to _service.Query
        /// </summary>
        /// <typeparam name="T0"></typeparam>
        /// <returns></returns>
        public virtual IServiceQuery<T0> CreateQuery<T0>(string path)
        {
            return _service.CreateQuery<T0>(path);
        }

        /// <summary>
        /// delegates to _service.Query
        /// </summary>
        /// <typeparam name="T0"></typeparam>
        /// <returns></returns>
        public virtual IServiceQuery<T0> CreateQuery<T0>(ODataClientQuery query)
        {
            return _service.CreateQuery<T0>(query);
        }

        /// <summary>
        /// delegates to _service.Query
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public virtual void Execute(ODataV2ClientAction action)
        {
            // Forwards the v2 action to the inner service unchanged.
            _service.Execute(action);
        }

        /// <summary>
        /// delegates to _service.Query
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public virtual void Execute<T0>(ODataV2ClientAction action)
        {
            _service.Execute<T0>(action);
        }

        /// <summary>
        /// Event wired up at higher level allowing services to pass in
        /// data that the lower-level services need to behave differently. for
        /// example in Preview mode we need to pass in the preview login cookie
        /// </summary>
        public event EventHandler<BuildRequestArgs> PreBuildingRequest
        {
            // Handlers are attached to the inner service, so they are lost if CreateService is
            // called again afterwards.
            add { _service.PreBuildingRequest += value; }
            remove { _service.PreBuildingRequest -= value; }
        }

    }
}
