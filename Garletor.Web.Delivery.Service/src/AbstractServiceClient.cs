using System.Collections.Generic;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// Defines the base implementation of a CIS client.
    /// </summary>
    /// <remarks>
    /// A client can be thought of as a service side 'data context'. The client provides the plumbing
    /// to enable CRUD operations on the underlying data store, as well as a query facility.
    /// </remarks>
    public abstract class AbstractServiceClient : IServiceClient
    {

        #region IServiceClient Members

        /// <summary>
        /// This reports whether the service can currently be reached.
        /// </summary>
        public abstract bool ServiceAvailable { get; }

        /// <summary>
        /// The configuration of service.
        /// </summary>
        public abstract IServiceConfiguration Configuration { get; set; }

        /// <summary>
        /// Flag indicating whether OAuth has been enabled for the service.
        /// </summary>
        public abstract bool IsOAuthEnabled { get; }


        /// <summary>
        /// Access to the name of the auth header.
        /// </summary>
        public abstract string AuthRequestHeaderName { get; }

        /// <summary>
        /// Access to the value of the auth header.
        /// </summary>
        public abstract string AuthRequestHeaderValue { get; }


        /// <summary>
        /// This creates a query over entities of type T.
        /// </summary>
        public abstract IServiceQuery<T> CreateQuery<T>();

        /// <summary>
        /// Create a query from provided string query.
        /// </summary>
        /// <typeparam name="T">The type of entity being returned by the call.</typeparam>
        /// <param name="query">The query.</param>
        /// <returns>a collection of objects from the underlying store.</returns>
        public abstract IServiceQuery<T> CreateQuery<T>(ODataClientQuery query);

        /// <summary>
        /// The overloads with a locking flag let the caller choose locking behaviour; the overloads
        /// without it leave that choice to the implementation.
        /// </summary>
        public abstract IEnumerable<T> ExecuteAction<T>(ODataV4ClientAction action);
        public abstract IEnumerable<T> ExecuteAction<T>(ODataV4ClientAction action, bool locking);
        
        public abstract IEnumerable<T> ExecuteFunction<T>(ODataV4ClientFunction function);
        public abstract IEnumerable<T> ExecuteFunction<T>(ODataV4ClientFunction function, bool locking);


        #endregion
    }
}
