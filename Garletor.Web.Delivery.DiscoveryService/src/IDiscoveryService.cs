using System;
using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.DiscoveryService
{
    /// <summary>
    /// Client of the discovery service: an OData v4 service that also looks up the endpoints of
    /// the other platform services.
    /// </summary>
    public interface IDiscoveryService : IODataV4Service
    {
        /// <summary>
        /// The content-service uri, if available.
        /// </summary>
        Uri ContentServiceUri { get; }

        /// <summary>
        /// The default UGC community-service uri, if available.
        /// </summary>
        Uri UGCCommunityServiceUri { get; }

        /// <summary>
        /// The UGC community-service uri for the specified publication, if available.
        /// </summary>
        Uri GetUGCCommunityServiceUri(int publicationId);
    }
}
