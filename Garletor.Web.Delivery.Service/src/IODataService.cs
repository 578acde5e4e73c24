namespace Garletor.Web.Delivery.Service
{
    using System;
    using System.IO;
    using System.Net;

    /// <summary>
    /// Interface for an OData (WCF Data Services) service.
    /// </summary>
    /// <remarks>
    /// Works for OData V2 and V3; both have a DataServiceContext as core class in WCF Data Services.
    /// 
    /// Has support for the following OOTB features:
    /// <list type="bullet">
    /// <item>Proxy support.</item>
    /// <item>Redirect support.</item>
    /// <item>API key support.</item>
    /// <item>Forwarded claims support (from DXA web application, thanks to ambient data context).</item>
    /// <item>Preview support (forwards preview token in cookie OR in header; configurable).</item>
    /// <item>OAuth support.</item>
    /// <item>Automatically handles cookies (session affinity) for solution clusters.</item>
    /// <item>Automatically handles gzip deflating of incoming data from service.</item>
    /// <item>Advanced debug log for all request/response (full URL used, full return data, etc).</item>
    /// <item>Always pings for availability; if not available, throws appropriate exception.</item>
    /// </list>
    /// </remarks>
    public interface IODataService
    {
        /// <summary>
        /// Get a stream from a service Uri.
        /// Used to fetch media items for example.
        /// </summary>
        /// <param name="uri">The Uri to request.</param>
        /// <param name="useCookies">Controls whether cookies (for session) are used or not (always returns a new cookie for sessions).</param>
        /// <returns>A stream, ready from service call.</returns>
        Stream GetStream(Uri uri, bool useCookies = true);

        /// <summary>
        /// The service metadata.
        /// </summary>
        string Metadata { get; }

        /// <summary>
        /// Whether OAuth is enabled or not.
        /// </summary>
        bool OAuthEnabled { get; }

        /// <summary>
        /// Event invoked when building request.
        /// </summary>
        event EventHandler<BuildRequestArgs> PreBuildingRequest;
    
        /// <summary>
        /// The forwaded claims; as a <i>CookieContainer</i>.
        /// </summary>
        CookieContainer ForwardedClaims { get; }
    
        /// <summary>
        /// Whether service is available or not. Pings the configured Uri for the service.
        /// Does the ping automatically, so remember to only initialize this class when needed.
        /// </summary>
        bool ServiceAvailable { get; }

        /// <summary>
        /// The OAuth token provider
        /// </summary>
        IOAuthTokenProvider TokenProvider { get; }
    }
}
