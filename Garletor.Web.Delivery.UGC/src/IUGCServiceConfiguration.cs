/*
 * Adds one read-only flag, UsingDiscoveryService, to the base service configuration contract.
 */
using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.UGC
{
	public interface IUGCServiceConfiguration : IServiceConfiguration
    {
		bool UsingDiscoveryService { get; }
    }
}
