namespace Garletor.Web.Delivery.Service
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    using Microsoft.OData.Client;

    /// <summary>
    /// Service client interface for OData V4 services.
    /// Uses the new OWIN rest based OData service, see http://odata.github.io/odata.net/
    /// </summary>
    public interface IODataV4Service : IODataServiceBase
    {
        /// <summary>
        /// Creates a service query to be used for any queries against the service.
        /// </summary>
        /// <typeparam name="T">Type of service query.</typeparam>
        /// <returns>An ODataV4ServiceQuery.</returns>
        IServiceQuery<T> CreateQuery<T>();

        /// <summary>
        /// Creates a service query with no type for un-typed data.
        /// </summary>
        /// <param name="path">Service operation uri path.</param>
        /// <returns>An ODataV4ServiceQuery.</returns>
        IServiceQuery<T> CreateQuery<T>(string path);

        /// <summary>
        /// Creates a service query using a ODataClientQuery.
        /// </summary>
        /// <param name="query">The ODataClientQuery to use.</param>
        /// <returns>An ODataV4ServiceQuery.</returns>
        IServiceQuery<T> CreateQuery<T>(ODataClientQuery query);

        /// <summary>
        /// Invoke an action not expecting any results.
        /// </summary>
        /// <param name="action">The action to execute.</param>
        /// <returns>True if successful; otherwise false.</returns>
        bool Execute(ODataV4ClientAction action);

        /// <summary>
        /// Invoke an action expecting result.
        /// </summary>
        /// <typeparam name="T">The type of results expected.</typeparam>
        /// <param name="action">The action to execute.</param>
        /// <returns>Expected result(s).</returns>
        IEnumerable<T> Execute<T>(ODataV4ClientAction action);

        /// <summary>
        /// Invokes an action asynchronously, expecting a result.
        /// </summary>
        /// <typeparam name="T">The type of results expected.</typeparam>
        /// <param name="action">The action to execute.</param>
        /// <returns>Expected result(s).</returns>
        Task<IEnumerable<T>> ExecuteAsync<T>(ODataV4ClientAction action);

        /// <summary>
        /// Invoke an action expecting result.
        /// </summary>
        /// <typeparam name="T">The type of results expected.</typeparam>
        /// <param name="action">The action to execute.</param>
        /// <param name="locking">Whether to use thredsafety logic or not.</param>
        /// <returns>Expected result(s).</returns>
        IEnumerable<T> Execute<T>(ODataV4ClientAction action, bool locking);

        /// <summary>
        /// Invoke an unbound function expecting a result.
        /// </summary>
        /// <typeparam name="T">The type of results expected.</typeparam>
        /// <param name="function">The function to execute.</param>
        /// <returns>Expected result(s).</returns>
        IEnumerable<T> Execute<T>(ODataV4ClientFunction function);

        /// <summary>
        /// Invokes an function asynchronously, expecting a result.
        /// </summary>
        /// <typeparam name="T">The type of results expected.</typeparam>
        /// <param name="function">The function to execute.</param>
        /// <returns>Expected result(s).</returns>
        Task<IEnumerable<T>> ExecuteAsync<T>(ODataV4ClientFunction function);

        /// <summary>
        /// Invoke an unbound function expecting a result.
        /// </summary>
        /// <typeparam name="T">The type of results expected.</typeparam>
        /// <param name="function">The function to execute.</param>
        /// <param name="locking">Whether to use thredsafety logic or not.</param>
        /// <returns>Expected result(s).</returns>
        IEnumerable<T> Execute<T>(ODataV4ClientFunction function, bool locking);
    }
}
