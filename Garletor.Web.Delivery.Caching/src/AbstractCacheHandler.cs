using System;
using System.Text;
using System.Threading.Tasks;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Caching
{
    /// <summary>
    /// Base of the cache handlers: holds the handler options and the serializer (null for the
    /// handlers that keep objects in memory), builds the cache keys, and gives the asynchronous
    /// members over the synchronous ones.
    /// </summary>
    public abstract class AbstractCacheHandler<T> : ICache<T>, ICacheHandler, ICacheHandlerSerializer<T>
    {
        private const uint HashSeed2 = 0x9747b28c;

        protected CacheHandlerOptions _cacheOptions;

        protected AbstractCacheHandler(ICacheSerializer<T> serializer, CacheHandlerOptions cacheOptions)
        {
            Serializer = serializer;
            _cacheOptions = cacheOptions;
        }

        public ICacheSerializer<T> Serializer { get; set; }

        /// <summary>
        /// "region:key", or the key alone without a region. With the hashkey option the key part
        /// is replaced by a 64-bit Murmur3 hash (two seeds) in hex, so long keys stay short.
        /// </summary>
        protected string GetCacheKey(string key, string region)
        {
            if (_cacheOptions != null && _cacheOptions.HashKey)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(key);
                key = Murmur3.Hash(key).ToString("x8") +
                      Murmur3.Hash(bytes, (uint)bytes.Length, HashSeed2).ToString("x8");
            }
            return string.IsNullOrEmpty(region) ? key : region + ":" + key;
        }

        public abstract T Get(string key);
        public abstract T Get(string key, string region);
        public abstract T Set(string key, T value, CacheItemPolicy cacheItemPolicy = null);
        public abstract T Set(string key, T value, string region, CacheItemPolicy cacheItemPolicy = null);
        public abstract T SetOrGetExisting(string key, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null);
        public abstract T SetOrGetExisting(string key, string region, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null);
        public abstract void Remove(string key);
        public abstract void Remove(string key, string region);
        public abstract void Dispose();

        public virtual Task<T> GetAsync(string key)
        {
            return Task.FromResult(Get(key));
        }

        public virtual Task<T> GetAsync(string key, string region)
        {
            return Task.FromResult(Get(key, region));
        }

        public virtual Task<T> SetAsync(string key, T value, CacheItemPolicy cacheItemPolicy = null)
        {
            return Task.FromResult(Set(key, value, cacheItemPolicy));
        }

        public virtual Task<T> SetAsync(string key, T value, string region, CacheItemPolicy cacheItemPolicy = null)
        {
            return Task.FromResult(Set(key, value, region, cacheItemPolicy));
        }

        public virtual Task<T> SetOrGetExistingAsync(string key, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            return Task.FromResult(SetOrGetExisting(key, valueFactory, cacheItemPolicy));
        }

        public virtual Task<T> SetOrGetExistingAsync(string key, string region, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            return Task.FromResult(SetOrGetExisting(key, region, valueFactory, cacheItemPolicy));
        }

        public virtual Task<TResult> SetOrGetExistingAsync<TResult>(string key, Func<Task<TResult>> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            return SetOrGetExistingAsync<TResult>(key, null, valueFactory, cacheItemPolicy);
        }

        /// <summary>
        /// A cached value of type TResult is returned; otherwise the factory's result is stored
        /// (when it is a T) and returned.
        /// </summary>
        public virtual async Task<TResult> SetOrGetExistingAsync<TResult>(string key, string region, Func<Task<TResult>> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            object existing = Get(key, region);
            if (existing is TResult)
            {
                return (TResult)existing;
            }
            TResult value = await valueFactory().ConfigureAwait(false);
            object stored = value;
            if (stored is T)
            {
                Set(key, (T)stored, region, cacheItemPolicy);
            }
            return value;
        }

        public virtual Task RemoveAsync(string key)
        {
            Remove(key);
            return Task.FromResult<object>(null);
        }

        public virtual Task RemoveAsync(string key, string region)
        {
            Remove(key, region);
            return Task.FromResult<object>(null);
        }
    }
}
