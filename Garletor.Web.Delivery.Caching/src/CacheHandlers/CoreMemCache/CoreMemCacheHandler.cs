/*
 * Stores values of T in an in-process Microsoft.Extensions.Caching.Memory cache that each handler
 * instance owns, under keys that the base class's GetCacheKey builds from key and region. Set
 * turns the caller's policy into entry options through CreatePolicy, or, when no policy is given,
 * a region or global policy from the handler options. The overloads without a region pass null to
 * the region-aware ones. SetOrGetExisting is a Get followed, on a miss, by a call to the factory
 * and then Set.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;

namespace Garletor.Web.Delivery.Caching.CacheHandlers.CoreMemCache
{
    public class CoreMemCacheHandlerOptions : CacheHandlerOptions
    {
        public CoreMemCacheHandlerOptions(CacheOptions cacheOptions) : base (cacheOptions)
        {

        }
    }
    public class CoreMemCacheHandler<T> : AbstractCacheHandler<T>
    {
        private readonly MemoryCacheOptions _options;
        /// <summary>
        /// Each handler instance creates its own cache, so two handlers never see each other's
        /// entries.
        /// </summary>
        private readonly MemoryCache _cache;

        
        internal CoreMemCacheHandler(CoreMemCacheHandlerOptions cacheOptions) : base(null, cacheOptions)
        {
            _options = new MemoryCacheOptions();                        
            _cache = new MemoryCache(_options);
        }

        /// <summary>
        /// An explicit policy wins, and absolute expiration takes precedence over sliding; a policy
        /// with neither yields null and does not fall back to region or global settings. With no
        /// policy, a region listed in the options' Regions is used first, then
        /// GlobalCacheItemPolicy. Each recursion passes a null region and a non-null policy, so it
        /// goes only one level deep. The result is null when nothing applies.
        /// </summary>
        protected MemoryCacheEntryOptions CreatePolicy(string region, CacheItemPolicy cacheItemPolicy)
        {
            MemoryCacheEntryOptions policy = null;

            if (cacheItemPolicy != null)
            {
                if(cacheItemPolicy.AbsoluteExpiration.HasValue)
                    policy = new MemoryCacheEntryOptions { AbsoluteExpiration = cacheItemPolicy.AbsoluteExpirationFromNow.Value };
                else if(cacheItemPolicy.SlidingExpiration.HasValue)
                    policy = new MemoryCacheEntryOptions { SlidingExpiration = cacheItemPolicy.SlidingExpiration.Value};
            }
            else
            {
                // when the region is not null this is a named cache, with a specific policy, get it
                if (!string.IsNullOrEmpty(region) && _cacheOptions.GlobalCacheOptions.Regions.ContainsKey(region))
                {
                    return CreatePolicy(null, _cacheOptions.GlobalCacheOptions.Regions[region]);
                }
                if (_cacheOptions.GlobalCacheItemPolicy != null)
                    return CreatePolicy(null, _cacheOptions.GlobalCacheItemPolicy);
            }   				

            return policy;
        }
        #region ICache MEMBERS
        #region get
        public override T Get(string key)
        {
            return Get(key, null);
        }

        public override T Get(string key, string region)
        {
            var item = _cache.Get(GetCacheKey(key, region));
            // A miss returns default(T), so for value types a miss looks the same as a stored
            // default, for example 0 for int.
            if (item != null)
                return (T)item;
            
            return default(T);
        }
        #endregion

        #region set
        public override T Set(string key, T value, CacheItemPolicy cacheItemPolicy = null)
        {
            return Set(key, value, null, cacheItemPolicy);
        }

        public override T Set(string key, T value, string region, CacheItemPolicy cacheItemPolicy = null)
        {
            // Null values are not stored but are still returned, so caching a null result leaves
            // the key empty.
            if (value != null)
            {
                _cache.Set(GetCacheKey(key, region), value, CreatePolicy(region, cacheItemPolicy));
            }

            return value;
        }
        #endregion

        #region set if not already there

        public override T SetOrGetExisting(string key, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            return SetOrGetExisting(key, null, valueFactory, cacheItemPolicy);
        }

        public override T SetOrGetExisting(string key, string region, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            // do we have an item by this key
            string normalizedKey = GetCacheKey(key, region);

            var item = _cache.Get(normalizedKey);
            if (item != null)
            {
                return (T)item;
            }

            // The lookup and the store are separate steps, so concurrent callers may each run the
            // factory. A null factory result is not stored, so the factory runs again on the next
            // call.
            return Set(key, valueFactory(), region, cacheItemPolicy);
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

        #endregion
        #endregion

        public override void Dispose()
        {

        }
    }
}
