namespace Garletor.Web.Delivery.Service
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Interface for OData V2 services.
    /// Uses WCF Data Services under the hood.
    /// </summary>
    public interface IODataV2Service : IODataServiceBase
    {
        /// <summary>
        /// Creates a service query to be used for any queries against the service.
        /// </summary>
        /// <typeparam name="T">Type of service query.</typeparam>
        /// <returns>An ODataV2ServiceQuery.</returns>
        IServiceQuery<T> CreateQuery<T>();

        /// <summary>
        /// Creates a service query with no type for un-typed data.
        /// </summary>
        /// <param name="path">Service operation uri path.</param>
        /// <returns>An ODataV2ServiceQuery.</returns>
        IServiceQuery<T> CreateQuery<T>(string path);

        /// <summary>
        /// Creates a service query using a ODataClientQuery.
        /// </summary>
        /// <param name="query">The ODataClientQuery to use.</param>
        /// <returns>An ODataV2ServiceQuery.</returns>
        IServiceQuery<T> CreateQuery<T>(ODataClientQuery query);

        /// <summary>
        /// Executes a static method.
        /// </summary>
        /// <param name="action">The action to execute.</param>
        void Execute(ODataV2ClientAction action);

        /// <summary>
        /// Executes a static method.
        /// </summary>
        /// <typeparam name="T">The type of all the expected results.</typeparam>
        /// <param name="action">The action to execute.</param>
        void Execute<T>(ODataV2ClientAction action);
    }
}
