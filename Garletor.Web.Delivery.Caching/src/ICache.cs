/*
 * Declares the caching contracts. ICache<T> offers get, set, get-or-create and remove, each in a
 * synchronous and a Task-returning form, and each with an overload that takes a region.
 * ICacheProvider<T> is such a cache that also exposes its CacheOptions, the policy for a region,
 * and cache instances per region. The serializer interfaces turn T into bytes and back, and
 * CacheSerializerFlags names serializer options.
 */
using System;
using System.Threading.Tasks;

namespace Garletor.Web.Delivery.Caching
{
    /// <summary>
    /// The values are distinct powers of two, so they combine bitwise; COMPRESSED | JSON is 9, and
    /// NONE (0) is the empty set.
    /// </summary>
    [Flags]
    public enum CacheSerializerFlags
    {
        NONE = 0,
        COMPRESSED = 1,
        NATIVE = 2,
        XML = 4,
        JSON = 8
    }

    public interface ICacheHandlerSerializer<T>
    {
        ICacheSerializer<T> Serializer { get; set; }
    }

    public interface ICacheProvider<T> : ICache<T>, IDisposable
    {
        CacheOptions CacheOptions
        {
            get;
        }

        CacheItemPolicy GetCacheItemPolicy(string region);
        ICache<T> GetCache();
        ICache<T> GetCache(string region);

    }

    /// <summary>
    /// Generic cache serializer interface
    /// </summary>
    public interface ICacheSerializer<T>
    {
        byte[] Serialize(T data);// binary serilization
        byte[] Serialize(T data, bool compress, int compression_limit);// binary serilization
        T Deserialize(byte[] data);//binary deserialization
    }

	/// <summary>
	/// Cache interface
	/// </summary>
	public interface ICache<T> : IDisposable
	{		
        T Get(string key);
        T Get(string key, string region);
        
        Task<T> GetAsync(string key);
        Task<T> GetAsync(string key, string region);

        /// <summary>
        /// The handlers in this document return the value that was passed in, whether or not it was
        /// stored.
        /// </summary>
        T Set(string key, T value, CacheItemPolicy cacheItemPolicy = null);
        T Set(string key, T value, string region, CacheItemPolicy cacheItemPolicy = null);

        Task<T> SetAsync(string key, T value, CacheItemPolicy cacheItemPolicy = null);
        Task<T> SetAsync(string key, T value, string region, CacheItemPolicy cacheItemPolicy = null);

        T SetOrGetExisting(string key, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null);
        T SetOrGetExisting(string key, string region, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null);

        Task<T> SetOrGetExistingAsync(string key, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null);
        Task<T> SetOrGetExistingAsync(string key, string region, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null);

        /// <summary>
        /// Unlike the overloads above, the result type TResult is chosen per call rather than fixed
        /// by T, and the factory itself returns a Task.
        /// </summary>
        Task<TResult> SetOrGetExistingAsync<TResult>(string key, Func<Task<TResult>> valueFactory, CacheItemPolicy cacheItemPolicy = null);
        Task<TResult> SetOrGetExistingAsync<TResult>(string key, string region, Func<Task<TResult>> valueFactory, CacheItemPolicy cacheItemPolicy = null);

        void Remove(string key);
        void Remove(string key, string region);
        Task RemoveAsync(string key);
        Task RemoveAsync(string key, string region);
    }
}
