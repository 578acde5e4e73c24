using System;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// General exception for querying the service.
    /// </summary>
    public class ServiceQueryException : Exception
    {
        /// <summary>
        /// Wraps any query failure under a fixed message.
        /// </summary>
        public ServiceQueryException(Exception ex)
            : base("Failed to execute query", ex)
        {
        }
    }
}
