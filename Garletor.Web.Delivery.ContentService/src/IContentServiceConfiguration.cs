using Garletor.Web.Delivery.Service;
using System;

namespace Garletor.Web.Delivery.ContentService
{
    /// <summary>
    /// Adds derived endpoints for both OData interfaces to the base service settings.
    /// </summary>
    public interface IContentServiceConfiguration : IServiceConfiguration
    {
        /// <summary>
        /// Creates a URI for the OData V2 Service
        /// </summary>
        Uri ODataV2ServiceEndpoint { get; }

        /// <summary>
        /// Creates a URI for the OData V4 Service
        /// </summary>
        Uri ODataV4ServiceEndpoint { get; }
    }
}
