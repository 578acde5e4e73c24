/*
 * Routes cache operations for type T to the handler registered for a region. Each call looks up
 * the CacheHandlerOptions for the region in the shared CacheOptions, with null meaning the
 * default. It casts that handler to ICache<T> and forwards the call with the same arguments, so
 * the provider itself stores no entries. Region policies are read from CacheOptions.Regions, keyed
 * by region name, and the default handler's name is used as the key when no region is given.
 */
using System;
using System.Threading.Tasks;

namespace Garletor.Web.Delivery.Caching
{
    /// <summary>
    /// Cache Provider for objects of a given type.
    /// </summary>
    /// <typeparam name="T">The type the Cache implementation will have to deal with.</typeparam>
    public class CacheProvider<T> : ICacheProvider<T>
    {
        /// <summary>
        /// A shared, already-completed task with no result.
        /// </summary>
        private static readonly Task CompletedTask = Task.FromResult((object)null);

        private readonly CacheOptions _cacheOptions;

        /// <summary>
        /// Constructs a CacheProvider instance based on the cache options given.
        /// </summary>
        /// <param name="cacheOptions"></param>
        public CacheProvider(CacheOptions cacheOptions)
        {
            this._cacheOptions = cacheOptions;
        }

        public CacheOptions CacheOptions
        {
            get
            {
                return this._cacheOptions;
            }
        }

        /// <summary>
        /// Returns null when no policy is registered. An empty region falls back to the policy
        /// keyed by DefaultHandler: with DefaultHandler "mem" and region "", Regions["mem"] is
        /// returned if present.
        /// </summary>
        public CacheItemPolicy GetCacheItemPolicy(string region)
        {
            CacheItemPolicy cacheItemPolicy=null;
            if (string.IsNullOrEmpty(region))
            {
                if (_cacheOptions.Regions.ContainsKey(_cacheOptions.DefaultHandler))
                {

                    cacheItemPolicy = _cacheOptions.Regions[_cacheOptions.DefaultHandler];
                }
            }
            else if (_cacheOptions.Regions.ContainsKey(region))
            {
                cacheItemPolicy = _cacheOptions.Regions[region];
            }

            return cacheItemPolicy;
        }

        public ICache<T> GetCache()
        {
            // The cast throws InvalidCastException if the registered handler does not implement
            // ICache<T> for this T.
            return (ICache<T>)this._cacheOptions.GetCacheHandlerOptionsForRegion(null).CacheHandler;
        }

        public ICache<T> GetCache(string region)
        {
            return (ICache<T>)this._cacheOptions.GetCacheHandlerOptionsForRegion(region).CacheHandler;
        }


        public T Get(string key)
        {
            return this.GetCache().Get(key);
        }

        public T Get(string key, string region)
        {
            return this.GetCache(region).Get(key, region);
        }

        public async Task<T> GetAsync(string key)
        {
            return await this.GetCache().GetAsync(key);
        }

        public async Task<T> GetAsync(string key, string region)
        {
            return await this.GetCache(region).GetAsync(key,region);
        }

        public T Set(string key, T value, CacheItemPolicy cacheItemPolicy = null)
        {
            return this.GetCache().Set(key, value, cacheItemPolicy);
        }

        public T Set(string key, T value,string region, CacheItemPolicy cacheItemPolicy = null)
        {
            return this.GetCache(region).Set(key, value,region, cacheItemPolicy);
        }

        public async Task<T> SetAsync(string key, T value, CacheItemPolicy cacheItemPolicy = null)
        {
            return await this.GetCache().SetAsync(key, value, cacheItemPolicy);
        }

        public async Task<T> SetAsync(string key, T value, string region, CacheItemPolicy cacheItemPolicy = null)
        {
            return await this.GetCache(region).SetAsync(key, value, region, cacheItemPolicy);
        }

        public T SetOrGetExisting(string key, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            // This overload has no region, so it passes null as the region to the handler.
            return this.GetCache().SetOrGetExisting(key, null, valueFactory, cacheItemPolicy);
        }

        public T SetOrGetExisting(string key,string region, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            return this.GetCache(region).SetOrGetExisting(key, region, valueFactory, cacheItemPolicy);
        }

        public async Task<T> SetOrGetExistingAsync(string key, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            return await this.GetCache().SetOrGetExistingAsync(key, valueFactory, cacheItemPolicy);
        }

        public async Task<T> SetOrGetExistingAsync(string key,string region, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            return await this.GetCache(region).SetOrGetExistingAsync(key, region, valueFactory, cacheItemPolicy);
        }

        /// <summary>
        /// TResult is independent of T, and how the factory's result is cached is left to the
        /// handler.
        /// </summary>
        public async Task<TResult> SetOrGetExistingAsync<TResult>(string key, Func<Task<TResult>> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            return await this.GetCache().SetOrGetExistingAsync<TResult>(key, valueFactory, cacheItemPolicy);
        }

        public async Task<TResult> SetOrGetExistingAsync<TResult>(string key,string region, Func<Task<TResult>> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            return await this.GetCache(region).SetOrGetExistingAsync<TResult>(key, region, valueFactory, cacheItemPolicy);
        }

        public void Remove(string key)
        {
            this.GetCache().Remove(key);
        }

        public void Remove(string key, string region)
        {
            this.GetCache(region).Remove(key,region);
        }

        public Task RemoveAsync(string key)
        {
            // A handler may return null here, and the shared completed task is substituted so
            // callers can always await the result.
            return this.GetCache().RemoveAsync(key) ?? CacheProvider<T>.CompletedTask;
        }

        public Task RemoveAsync(string key, string region)
        {
            return this.GetCache(region).RemoveAsync(key,region) ?? CacheProvider<T>.CompletedTask;
        }

        /// <summary>
        /// There is nothing to release: the provider does not dispose the handlers it routes to.
        /// </summary>
        public void Dispose()
        {
            
        }
    }
}
