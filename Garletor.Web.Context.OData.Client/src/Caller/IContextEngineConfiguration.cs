using System;
using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Context.OData.Client.Caller
{
    /// <summary>
    /// Extends the service configuration with the endpoint of the OData-based context engine service.
    /// </summary>
    public interface IContextEngineConfiguration : IServiceConfiguration
    {
        /// <summary>
        /// Gets or sets the service endpoint.
        /// </summary>
        /// <value>The service endpoint.</value>
        Uri ServiceEndpoint { get; set; }
    }
}
