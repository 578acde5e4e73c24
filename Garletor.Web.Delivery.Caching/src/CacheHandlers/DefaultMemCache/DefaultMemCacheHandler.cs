using System;
using System.Linq;
using System.Runtime.Caching;
using System.Threading.Tasks;

namespace Garletor.Web.Delivery.Caching.CacheHandlers.DefaultMemCache
{
    /// <summary>
    /// Simplest possible cache to provide minimal cache functionality.
    /// A <see cref="DefaultMemCacheHandler{T}"/> can handle only one cache of type T.
    /// The configuration name must match a cache name in System.Runtime.MemoryCache cache element and 
    /// the type argument is used to store data, the run time or cache provider does not validate
    /// whether the type is correct since it used object.
    /// </summary>
    public class DefaultMemCacheHandler<T> : AbstractCacheHandler<T>
    {
        /// <summary>
        /// Entries are stored as object, so a value is cast back to T only when read.
        /// </summary>
        private readonly MemoryCache _cache;
        /// <summary>
        /// Already-completed task kept once and shared by every instance.
        /// </summary>
        private static readonly Task CompletedTask = Task.FromResult<object>(null);

        internal DefaultMemCacheHandler(DefaultMemCacheHandlerOptions cacheOptions) : base(null, cacheOptions)
        {            
            // Each handler owns its own MemoryCache named after the options, so two handlers never
            // see each other's entries.
            _cache = new MemoryCache(cacheOptions.Name);
        }

        /// <summary>
        /// An explicit policy wins, then the region's policy, then the global one. With none of
        /// these the result is null and the cache applies no expiry.
        /// </summary>
        protected System.Runtime.Caching.CacheItemPolicy CreatePolicy(string region, Caching.CacheItemPolicy cacheItemPolicy)
        {
			System.Runtime.Caching.CacheItemPolicy policy = null;

			if (cacheItemPolicy != null)
			{
				// Absolute expiry is checked first, so when both are set the sliding value is
				// ignored.
				if(cacheItemPolicy.AbsoluteExpiration.HasValue)
					policy = new System.Runtime.Caching.CacheItemPolicy { AbsoluteExpiration = cacheItemPolicy.AbsoluteExpirationFromNow.Value };
				else if(cacheItemPolicy.SlidingExpiration.HasValue)
					policy = new System.Runtime.Caching.CacheItemPolicy { SlidingExpiration = cacheItemPolicy.SlidingExpiration.Value};
			}
			else
			{
				// when the region is not null this is a named cache, with a specific policy, get it
				if (!string.IsNullOrEmpty(region) && _cacheOptions.GlobalCacheOptions.Regions.ContainsKey(region))
				{
					// Region policy is resolved with a null region so the recursion ends after one
					// step.
					return CreatePolicy(null, _cacheOptions.GlobalCacheOptions.Regions[region]);
				}
                if (_cacheOptions.GlobalCacheItemPolicy != null)
                    return CreatePolicy(null, _cacheOptions.GlobalCacheItemPolicy);
			}   				

			return policy;
		}

        #region ICache<T> members

        #region get
        public override T Get(string key)
        {
            return Get(key, null);
        }

        public override T Get(string key, string region)
        {
            // The key is the combined key and region from GetCacheKey, so the same key in two
            // regions gives two entries.
            object item = _cache[GetCacheKey(key, region)];
            // A missing entry and a stored null both give default(T); for value types that is
            // indistinguishable from a stored zero.
            if (item != null)
                return (T)item;
            
            return default(T);
        }

        public override async Task<T> GetAsync(string key)
        {
            // Blocks on the inner task, which has already finished because the region overload
            // runs synchronously.
            return GetAsync(key, null).Result;
        }

        public override async Task<T> GetAsync(string key, string region)
        {
            return Get(key, region);
        }

        #endregion

        #region set
        public override T Set(string key, T value, CacheItemPolicy cacheItemPolicy = null)
        {
            return Set(key, value, null, cacheItemPolicy);
        }

        public override T Set(string key, T value, string region, CacheItemPolicy cacheItemPolicy = null)
        {
            // Null values are never stored, so a later Get still misses.
            if (value != null)
            {
                // MemoryCache.Set replaces an existing entry, so a second Set on the same key
                // stores the new value.
                _cache.Set(GetCacheKey(key, region), value, CreatePolicy(region, cacheItemPolicy));
            }

            return value;
        }

        public override async Task<T> SetAsync(string key, T value, CacheItemPolicy cacheItemPolicy)
        {
            return SetAsync(key, value, null, cacheItemPolicy).Result;
        }

        public override async Task<T> SetAsync(string key, T value, string region, CacheItemPolicy cacheItemPolicy)
        {
            return Set(key, value, region, cacheItemPolicy);
        }

        #endregion

        #region set if not already there

        public override T SetOrGetExisting(string key, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy)
        {
            return SetOrGetExisting(key, null, valueFactory, cacheItemPolicy);
        }

        public override T SetOrGetExisting(string key, string region, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy)
        {
            // do we have an item by this key
            string normalizedKey = GetCacheKey(key, region);

            // Contains and the read are two steps, so an entry expiring in between can yield a
            // null cast to T.
            if (_cache.Contains(normalizedKey, null))
            {
                return (T)_cache[normalizedKey];
            }

            // The factory runs outside any lock; concurrent callers may each run it, and the last
            // value stored wins.
            return Set(key, valueFactory(), region, cacheItemPolicy);
        }

        public override async Task<T> SetOrGetExistingAsync(string key, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            return SetOrGetExistingAsync(key, null, valueFactory, cacheItemPolicy).Result;
        }

        public override async Task<T> SetOrGetExistingAsync(string key, string region, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy)
        {
            return SetOrGetExisting(key, region, valueFactory, cacheItemPolicy);
        }

        #endregion

        #region remove

        public override void Remove(string key)
        {
            Remove(key, null);
        }

        public override void Remove(string key, string region)
        {
            _cache.Remove(GetCacheKey(key, region));
        }

        public override async Task RemoveAsync(string key)
        {
            Remove(key, null);            
        }

        public override async Task RemoveAsync(string key, string region)
        {
            Remove(key, region);            
        }

        #endregion

        #endregion

        public override void Dispose()
        {
            // Disposes the owned MemoryCache; the handler can't be used afterwards.
            _cache.Dispose();
        }
    }
}
