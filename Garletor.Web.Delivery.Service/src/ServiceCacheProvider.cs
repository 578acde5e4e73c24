using System;
using Garletor.Web.Delivery.Caching;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// Singleton for providing dynamically configured cache instances.
    /// </summary>
    public class ServiceCacheProvider
    {
        /// <summary>
        /// The cache region used by the service layer.
        /// </summary>
        public static readonly string REGION = "CIL-INTERNAL";

        /// <summary>
        /// Lazy&lt;T&gt; creates the single instance on first use and is thread-safe by default.
        /// </summary>
        private static readonly Lazy<ServiceCacheProvider> _instance = new Lazy<ServiceCacheProvider>(() => new ServiceCacheProvider());

        public static ServiceCacheProvider Instance
        {
            get { return _instance.Value; }
        }

        private ICache<Object> _cache;

        private ICache<Object> _nullCache;

        private object _sync = new object();

        protected ServiceCacheProvider()
        {
            // The null cache is created up front so either disabled path can return it without
            // locking work.
            _nullCache = Caching.CacheFactory<Object>.CreateNullCache();
        }

        public bool DisableCaching
        {
            get; set;
        }

        public ICache<Object> Cache
        {
            get
            {
                // The lock guards the lazy creation and disposal of _cache while several threads
                // read the property.
                lock (_sync)
                {
                    if (DisableCaching)
                    {
                        return _nullCache;
                    }
                    // While a preview session is available caching is bypassed and any existing
                    // cache is disposed. _cache is cleared, so once preview ends a new instance
                    // is created.
                    if (Utils.IsPreviewSessionAvailable)
                    {
                        if (_cache != null)
                        {
                            _cache.Dispose();
                            _cache = null;
                        }
                        return _nullCache;
                    }
                    if (_cache == null)
                    {
                        _cache = Caching.CacheFactory<Object>.CreateFromConfiguration();
                    }
                    return _cache;
                }
            }
        }

    }
}
