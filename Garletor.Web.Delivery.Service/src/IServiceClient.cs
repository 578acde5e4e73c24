namespace Garletor.Web.Delivery.Service
{
    using System.Collections.Generic;
    using Microsoft.OData.Client;

    /// <summary>
    /// Interface for a ServiceClient.
    /// </summary>
    public interface IServiceClient
    {
        /// <summary>
        /// Checks whether service is reachable or not.
        /// </summary>
        bool ServiceAvailable { get; }

        /// <summary>
        /// Creates a query to execute against this service instance.
        /// Only provided OData V4; V2 never really used the approach this way.
        /// </summary>
        /// <typeparam name="T">Expected result type.</typeparam>
        /// <returns>A service query to use against this service type.</returns>
        IServiceQuery<T> CreateQuery<T>();

        /// <summary>
        /// Creates a query to execute against this service instance.
        /// Only provided OData V4; V2 never really used the approach this way.
        /// </summary>
        /// <typeparam name="T">Expected result type.</typeparam>
        /// <param name="query">Mapped OData query.</param>
        /// <returns>A service query to use against this service type.</returns>
        IServiceQuery<T> CreateQuery<T>(ODataClientQuery query);

        /// <summary>
        /// Executes an action.
        /// Only provided for OData V4; V2 never really used the approach this way.
        /// </summary>
        /// <typeparam name="T">Expected result type.</typeparam>
        /// <param name="action">Action to execute.</param>
        /// <returns>The result from invoking the action.</returns>
        IEnumerable<T> ExecuteAction<T>(ODataV4ClientAction action);

        /// <summary>
        /// Executes an action.
        /// Only provided for OData V4; V2 never really used the approach this way.
        /// </summary>
        /// <typeparam name="T">Expected result type.</typeparam>
        /// <param name="action">Action to execute.</param>
        /// <param name="locking">Specifies whether to lock or not</param>
        /// <returns>The result from invoking the action.</returns>
        IEnumerable<T> ExecuteAction<T>(ODataV4ClientAction action, bool locking);

        /// <summary>
        /// Executes a function.
        /// Only provided for OData V4; V2 never really used the approach this way.
        /// </summary>
        /// <typeparam name="T">Expected result type.</typeparam>
        /// <param name="function">Function to execute.</param>
        /// <returns>The result from invoking the function.</returns>
        IEnumerable<T> ExecuteFunction<T>(ODataV4ClientFunction function);

        /// <summary>
        /// Executes a function.
        /// Only provided for OData V4; V2 never really used the approach this way.
        /// </summary>
        /// <typeparam name="T">Expected result type.</typeparam>
        /// <param name="function">Function to execute.</param>
        /// <param name="locking">Specifies whether to lock or not</param>
        /// <returns>The result from invoking the function.</returns>
        IEnumerable<T> ExecuteFunction<T>(ODataV4ClientFunction function, bool locking);
    }
}
