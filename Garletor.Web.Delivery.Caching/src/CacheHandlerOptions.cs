/*
 * Holds per-handler settings (name, handler instance, default item policy, compression switch and
 * threshold, key hashing flag) plus the CacheOptions passed at construction.
 */
namespace Garletor.Web.Delivery.Caching
{
    public class CacheHandlerOptions
    {
        public string Name { get; set; }

        public CacheOptions GlobalCacheOptions { get; protected set; }

        public ICacheHandler CacheHandler { get; set; }

        public CacheItemPolicy GlobalCacheItemPolicy { get; set; }

        public bool Compression { get; set; }

        public int CompressionLimit { get; set; }

        public bool HashKey { get; set; }

        public CacheHandlerOptions(CacheOptions cacheOptions)
        {
            this.GlobalCacheOptions = cacheOptions;
        }

        

    }
}
