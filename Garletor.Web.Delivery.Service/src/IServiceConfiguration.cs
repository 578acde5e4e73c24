namespace Garletor.Web.Delivery.Service
{
    using System;

    /// <summary>
    /// Service configuration interface.
    /// </summary>
    public interface IServiceConfiguration
    {
        /// <summary>
        /// Service endpoint to connect to.
        /// </summary>
        Uri ServiceEndpoint { get; }

        /// <summary>
        /// Connection configurable timeout.
        /// </summary>
        int Timeout { get; }

        /// <summary>
        /// Oauth is enabled.
        /// </summary>
        bool IsOAuthEnabled { get; }

        /// <summary>
        /// Token service endpoint to connect to.
        /// </summary>
        Uri TokenServiceEndpoint { get; }

        /// <summary>
        /// Client id.
        /// </summary>
        string ClientId { get; }

        /// <summary>
        /// Client password.
        /// </summary>
        string ClientSecret { get; }
    }
}
