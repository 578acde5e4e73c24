/*
 * Types for caches reached over the network: a policy subtype that adds nothing, and options
 * holding the server host, port and instance name, which are set from configuration.
 */
namespace Garletor.Web.Delivery.Caching
{
    public class DistributedCacheItemPolicy : CacheItemPolicy { }

    public class DistributedCacheHandlerOptions : CacheHandlerOptions
    {
        public DistributedCacheHandlerOptions(CacheOptions cacheOptions)
            : base(cacheOptions) { }

        public string Hostname { get; set; }

        public int Port { get; set; }

        public string InstanceName { get; set; }
    }
}
