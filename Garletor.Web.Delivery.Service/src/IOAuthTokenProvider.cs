namespace Garletor.Web.Delivery.Service
{
    using Garletor.Web.Delivery.OAuthClient;

    /// <summary>
    /// Interface for OAuth token provider.
    /// Used for WCF Data Services.
    /// </summary>
    public interface IOAuthTokenProvider
    {
        /// <summary>
        /// The actual OAuth token.
        /// </summary>
        Token Token { get; }

        /// <summary>
        /// Refreshes tokens and updates <i>Token</i>.
        /// </summary>
        /// <returns>True if refresh with success (no exceptions); otherwise false.</returns>
        bool Refresh();

        /// <summary>
        /// The authentication request header name.
        /// </summary>
        string AuthRequestHeaderName { get; }

        /// <summary>
        /// The authentication request header value.
        /// </summary>
        string AuthRequestHeaderValue { get; }
    }
}
