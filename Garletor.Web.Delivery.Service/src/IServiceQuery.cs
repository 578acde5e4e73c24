namespace Garletor.Web.Delivery.Service
{
    using System.Collections.Generic;
    using System.Linq;

    using Microsoft.OData.Client;

    /// <summary>
    /// Interface for a service query.
    /// Both used with OData V2 and V4 classes.
    /// </summary>
    /// <typeparam name="T">The type of service expected.</typeparam>
    public interface IServiceQuery<T> : IQueryable<T>
    {
        /// <summary>
        /// Executes the query against the service (query uri is URLConfigured in this class).
        /// </summary>
        /// <returns>A set of targettype objects.</returns>
        IEnumerable<T> Execute();
    }
}
