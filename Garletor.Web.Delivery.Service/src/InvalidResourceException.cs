/*
 * Exception raised for an invalid resource. The constructor taking only an inner exception
 * supplies the fixed message "Invalid Resource"; the other constructors pass their message and
 * inner exception straight to Exception.
 */
using System;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// Exception thrown when accessing an invalid OData endpoint
    /// </summary>
    public class InvalidResourceException : Exception
    {
        public InvalidResourceException()
            : base()
        {
        }

        public InvalidResourceException(string msg)
            : base(msg)
        {
        }

        public InvalidResourceException(Exception ex)
            : base("Invalid Resource", ex)
        {
        }

        public InvalidResourceException(string msg, Exception ex)
            : base(msg, ex)
        {
        }
    }
}
