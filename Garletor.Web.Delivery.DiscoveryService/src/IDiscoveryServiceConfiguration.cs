using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.DiscoveryService
{
    /// <summary>
    /// Configuration of the discovery service client: its endpoint and the token-service fallback.
    /// </summary>
    public interface IDiscoveryServiceConfiguration : IServiceConfiguration
    {
    }
}
