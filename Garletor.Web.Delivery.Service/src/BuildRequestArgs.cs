using System;
using System.Collections.Generic;

namespace Garletor.Web.Delivery.Service
{

    /// <summary>
    /// Event args used when building a request for consumption by the OData (CIS) data service.
    /// </summary>
    public class BuildRequestArgs
    {

        /// <summary>
        /// Gets or sets the <see cref="Uri"/> for the request.
        /// </summary>
        public Uri RequestUri { get; set; }

        /// <summary>
        /// Get or sets the HTTP Method to use. 
        /// </summary>
        /// <remarks>This will typically be one of HTTP.GET, HTTP.PUT, HTTP.POST or HTTP.DELETE.</remarks>
        public string Method { get; set; }

        /// <summary>
        /// Gets or sets the headers for the request.
        /// </summary>
        public IDictionary<string, string> Headers { get; set; }
        
        /// <summary>
        /// Create a new instance of <see cref="BuildRequestArgs"/>.
        /// </summary>
        /// <param name="requestUri">Should <see cref="UriKind.Absolute"/>.</param>
        /// <param name="method">The HTTP method for the request.</param>
        /// <param name="headers">Any headers that should be added to the request.</param>
        public BuildRequestArgs(Uri requestUri, string method, IDictionary<string, string> headers)
        {
            // The URI, method and header dictionary are stored as given, so handlers of the
            // pre-build event that change Headers change the same dictionary the request is later
            // built from.
            RequestUri = requestUri;
            // Method holds the method name string, such as "GET", not an HttpMethod instance.
            Method = method;
            Headers = headers;
        }
    }
}
