using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// An implementation of the IODataV4Service interface, which
    /// will act as the blueprint for most of the services in 
    /// the system that implement the OData v4 protocol.
    /// 
    /// Because WCF DataService generates a partial object
    /// that derives from DataServiceContext, we cannot implement
    /// anything we want by deriving from it.  Instead we have to
    /// employ containment (has-a) to a ODataV4Service as the 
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
    public abstract class ODataV4ServiceBaseImpl<T> : AbstractServiceClient, IODataV4Service where T
        : global::Microsoft.OData.Client.DataServiceContext
    {
        /// <summary>
        /// This instance member will be the delegated backing store
        /// </summary>
        protected IODataV4Service _service;

        /// <summary>
        /// Constructor
        /// </summary>
        public ODataV4ServiceBaseImpl()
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
            _service = new ODataV4Service(service, serviceConfiguration);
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
            _service = new ODataV4Service(service, serviceConfiguration, tokenProvider);
        }
        /// <summary>
        /// Exposes the the type-based instance of the service
        /// through the untype-based _service field.
        /// </summary>
        public virtual T Service => (T)(_service as Service.ODataV4Service).Service;

        /// <summary>
        /// delegates to _service.Query
        /// </summary>
        /// <typeparam name="T0"></typeparam>
        /// <returns></returns>
        public override IServiceQuery<T0> CreateQuery<T0>(ODataClientQuery query)
        {
            // Overrides the base client's query entry point so it goes through the inner v4
            // service.
            return _service.CreateQuery<T0>(query);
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
        public override IServiceQuery<T0> CreateQuery<T0>()
        {
            return _service.CreateQuery<T0>();
        }

        /// <summary>
        /// delegates to _service.Query
        /// </summary>
        /// <param name="function"></param>
        /// <returns></returns>
        public virtual IEnumerable<T0> Execute<T0>(ODataV4ClientFunction function, bool locking)
        {
            // With locking set, the inner service decides how concurrent executions are
            // serialised; this class only forwards the flag.
            return _service.Execute<T0>(function, locking);
        }

        /// <summary>
        /// delegates to _service.Query
        /// </summary>
        /// <param name="function"></param>
        /// <returns></returns>
        public virtual IEnumerable<T0> Execute<T0>(ODataV4ClientFunction function)
        {
            // Forwards the function to the inner v4 service unchanged.
            return _service.Execute<T0>(function);
        }

        /// <summary>
        /// delegates to _service.Query
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public virtual IEnumerable<T0> Execute<T0>(ODataV4ClientAction action, bool locking)
        {
            return _service.Execute<T0>(action, locking);
        }

        /// <summary>
        /// delegates to _service.Query
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public virtual IEnumerable<T0> Execute<T0>(ODataV4ClientAction action)
        {
            return _service.Execute<T0>(action);
        }

        /// <summary>
        /// delegates to _service.Query
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public virtual bool Execute(ODataV4ClientAction action)
        {
            // The untyped action call returns the inner service's success flag.
            return _service.Execute(action);
        }

        /// <summary>
        /// delegates to _service.Query
        /// </summary>
        /// <param name="function"></param>
        /// <returns></returns>
        public virtual Task<IEnumerable<T0>> ExecuteAsync<T0>(ODataV4ClientFunction function)
        {
            // Returns the inner service's task without awaiting it, so exceptions surface when the
            // caller awaits.
            return _service.ExecuteAsync<T0>(function);
        }

        /// <summary>
        /// delegates to _service.Query
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public virtual Task<IEnumerable<T0>> ExecuteAsync<T0>(ODataV4ClientAction action)
        {
            return _service.ExecuteAsync<T0>(action);
        }

        /// <summary>
        /// delegates to _service.Configuration
        /// </summary>
        public override IServiceConfiguration Configuration { get { return _service.Configuration; } set { } }

        /// <summary>
        /// delegates to _service.OAuthEnabled
        /// </summary>
        public virtual bool OAuthEnabled => _service.OAuthEnabled;

        /// <summary>
        /// Is the required service available
        /// </summary>
        public override bool ServiceAvailable => _service.ServiceAvailable;

        /// <summary>
        /// delegates to _service.ServiceUri
        /// </summary>
        public virtual string ServiceUri => _service.ServiceUri;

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
        /// Delegates to the shared service exception handling
        /// </summary>
        /// <param name="e"></param>
        protected void HandleException(Exception e)
        {
            // Gives derived clients the same exception handling the cached query provider uses.
            AbstractODataService.HandleException(e);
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

        public override bool IsOAuthEnabled => _service.OAuthEnabled;

        /// <summary>
        /// These two header properties dereference the token provider without a null check, so they
        /// throw when none is set; check IsOAuthEnabled first.
        /// </summary>
        public override string AuthRequestHeaderName => _service.TokenProvider.AuthRequestHeaderName;

        public override string AuthRequestHeaderValue => _service.TokenProvider.AuthRequestHeaderValue;

        /// <summary>
        /// These overrides connect the base client's action and function API to the Execute
        /// overloads above.
        /// </summary>
        public override IEnumerable<T0> ExecuteAction<T0>(ODataV4ClientAction action)
        {
            return Execute<T0>(action);
        }

        public override IEnumerable<T0> ExecuteAction<T0>(ODataV4ClientAction action, bool locking)
        {
            return Execute<T0>(action, locking);
        }

        public override IEnumerable<T0> ExecuteFunction<T0>(ODataV4ClientFunction function)
        {
            return Execute<T0>(function);
        }

        public override IEnumerable<T0> ExecuteFunction<T0>(ODataV4ClientFunction function, bool locking)
        {
            return Execute<T0>(function, locking);
        }
    }
}
