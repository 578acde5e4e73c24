/*
 * Exception raised for an invalid service endpoint. The constructor taking only an inner exception
 * supplies the fixed message "Invalid Service Endpoint"; the other constructors pass their
 * arguments straight to Exception.
 */
using System;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// Exception thrown when accessing an invalid OData endpoint
    /// </summary>
    public class InvalidServiceEndpoint : Exception
    {
        public InvalidServiceEndpoint()
            : base()
        {
        }

        public InvalidServiceEndpoint(string msg)
            : base(msg)
        {
        }

        public InvalidServiceEndpoint(Exception ex)
            : base("Invalid Service Endpoint", ex)
        {
        }

        public InvalidServiceEndpoint(string msg, Exception ex)
            : base(msg, ex)
        {
        }
    }
}
