namespace Garletor.Web.Delivery.Service
{
    using System;

    /// <summary>
    /// Base interface common for OData V2 and V4 services.
    /// </summary>
    public interface IODataServiceBase
    {
        /// <summary>
        /// Checks the <i>ServiceUri</i> to see if service is available.
        /// </summary>
        bool ServiceAvailable { get; }

        /// <summary>
        /// The configured service endpoint used.
        /// </summary>
        string ServiceUri { get; }

        /// <summary>
        /// Shows if OAuth is enabled or not.
        /// </summary>
        bool OAuthEnabled { get; }

        /// <summary>
        /// Service configuration.
        /// </summary>
        IServiceConfiguration Configuration { get; }

        /// <summary>
        /// OAuth token provider.
        /// </summary>
        IOAuthTokenProvider TokenProvider { get; set; }

        /// <summary>
        /// <para>
        /// Event for requets are being built, right before it is executed against the backend.
        /// You can use this event, if you need to add anything to the request, like a request header.
        /// </para>
        /// <para>
        /// When adding a request headers, means headers for a specific request to the backend.
        /// Multiple coexisting requests in the same application might set request headers.
        /// </para>
        /// </summary>
        event EventHandler<BuildRequestArgs> PreBuildingRequest;
    }
}
