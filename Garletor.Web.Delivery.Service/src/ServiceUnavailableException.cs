using System;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// Exception thrown when accessing an invalid OData endpoint
    /// </summary>
    public class ServiceUnavailableException : Exception
    {
        /// <summary>
        /// Thrown when the service cannot be reached.
        /// </summary>
        public ServiceUnavailableException()
            : base()
        {
        }

        public ServiceUnavailableException(string msg)
            : base(msg)
        {
        }

        public ServiceUnavailableException(string msg, Exception ex)
            : base(msg, ex)
        {
        }
    }
}
