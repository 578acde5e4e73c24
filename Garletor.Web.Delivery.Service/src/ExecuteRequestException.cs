using System;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// Exception thrown when accessing an invalid OData endpoint
    /// </summary>
    public class ExecuteRequestException : Exception
    {
        public ExecuteRequestException()
            : base()
        {
        }

        public ExecuteRequestException(string msg)
            : base(msg)
        {
        }
    }
}
