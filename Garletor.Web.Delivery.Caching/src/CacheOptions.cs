using System.Collections.Generic;

namespace Garletor.Web.Delivery.Caching
{
    /// <summary>
    /// The cache handlers of a provider by name, the default handler, and the regions: each
    /// region names the handler that holds it and may carry its own expiry policy.
    /// </summary>
    public class CacheOptions
    {
        private readonly Dictionary<string, CacheHandlerOptions> _handlers = new Dictionary<string, CacheHandlerOptions>();
        private readonly Dictionary<string, string> _regionHandlers = new Dictionary<string, string>();
        private readonly Dictionary<string, CacheItemPolicy> _regions = new Dictionary<string, CacheItemPolicy>();

        /// <summary>
        /// Name of the handler used without a region, and for a region that names no handler.
        /// </summary>
        public string DefaultHandler { get; set; }

        /// <summary>
        /// Policy of each region by name; null for a region configured without a policy.
        /// </summary>
        public IDictionary<string, CacheItemPolicy> Regions
        {
            get { return _regions; }
        }

        public void AddCacheHandler(CacheHandlerOptions cacheHandlerOptions)
        {
            _handlers[cacheHandlerOptions.Name] = cacheHandlerOptions;
        }

        public void AddRegion(string name, string cacheName, CacheItemPolicy cacheItemPolicy)
        {
            _regions[name] = cacheItemPolicy;
            _regionHandlers[name] = cacheName;
        }

        /// <summary>
        /// The options of the handler named by the region's cacheName; the default handler's for a
        /// null, unknown or unmapped region.
        /// </summary>
        public CacheHandlerOptions GetCacheHandlerOptionsForRegion(string region)
        {
            string cacheName;
            CacheHandlerOptions options;
            if (region != null && _regionHandlers.TryGetValue(region, out cacheName) &&
                !string.IsNullOrEmpty(cacheName) && _handlers.TryGetValue(cacheName, out options))
            {
                return options;
            }
            return _handlers[DefaultHandler];
        }
    }
}
