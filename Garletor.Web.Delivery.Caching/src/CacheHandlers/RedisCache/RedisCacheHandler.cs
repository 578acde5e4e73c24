/*
 * Every operation builds its key through GetRedisKey, and the overloads without a region pass
 * null. Set serializes the value, takes its expiry from ResolvePolicy and replaces the hash in one
 * transaction. TryGet reads both fields in one call and renews a sliding entry before
 * deserializing. All calls share one lazily opened connection, which Dispose closes.
 */
using System;
using Garletor.Web.Delivery.Core;
using StackExchange.Redis;

namespace Garletor.Web.Delivery.Caching.CacheHandlers.RedisCache
{
    /// <summary>
    /// Cache in a Redis server. Each entry is a Redis hash under "{InstanceName}{region}:{key}"
    /// whose field "data" holds the serialized value (flag byte and payload) and, for a sliding
    /// expiry, field "sldexp" the window in ticks, which every read renews. Redis being
    /// unreachable reads as a miss and skips the write.
    /// </summary>
    public class RedisCacheHandler<T> : AbstractCacheHandler<T>
    {
        private const string DataField = "data";
        private const string SlidingField = "sldexp";

        private readonly RedisCacheHandlerOptions _redisOptions;
        /// <summary>
        /// This is a Lazy in its default thread-safe mode, so concurrent first calls connect only
        /// once. With AbortOnConnectFail false, Connect returns while the server is down and
        /// retries in the background. Calls made meanwhile throw RedisException or
        /// TimeoutException, which the catch blocks log and turn into misses or skipped writes.
        /// </summary>
        private readonly Lazy<ConnectionMultiplexer> _connection;

        public RedisCacheHandler(CacheSerializer<T> serializer, RedisCacheHandlerOptions cacheOptions)
            : base(serializer, cacheOptions)
        {
            _redisOptions = cacheOptions;
            _connection = new Lazy<ConnectionMultiplexer>(() => ConnectionMultiplexer.Connect(new ConfigurationOptions
            {
                EndPoints = { { cacheOptions.Hostname, cacheOptions.Port } },
                AbortOnConnectFail = false
            }));
        }

        private IDatabase Database
        {
            get { return _connection.Value.GetDatabase(); }
        }

        private RedisKey GetRedisKey(string key, string region)
        {
            // No separator is added after the instance name: InstanceName "site1", region "pages"
            // and key "home" give "site1pages:home", and with no region the result is "site1home".
            return (_redisOptions.InstanceName ?? string.Empty) + GetCacheKey(key, region);
        }

        /// <summary>
        /// An explicit policy wins, then the region's policy, then the handler's global policy.
        /// </summary>
        private CacheItemPolicy ResolvePolicy(string region, CacheItemPolicy cacheItemPolicy)
        {
            if (cacheItemPolicy != null)
            {
                return cacheItemPolicy;
            }
            CacheItemPolicy regionPolicy;
            // A region configured without a policy holds null and falls through to the global
            // policy, which may be null too; Set then writes no expiry.
            if (!string.IsNullOrEmpty(region) && _cacheOptions.GlobalCacheOptions != null &&
                _cacheOptions.GlobalCacheOptions.Regions.TryGetValue(region, out regionPolicy) && regionPolicy != null)
            {
                return regionPolicy;
            }
            return _cacheOptions.GlobalCacheItemPolicy;
        }

        private bool TryGet(string key, string region, out T value)
        {
            value = default(T);
            try
            {
                RedisKey redisKey = GetRedisKey(key, region);
                // Values come back in the order asked, so index 0 is data and index 1 is sldexp; a
                // missing key yields two nulls and reads as a miss.
                RedisValue[] fields = Database.HashGet(redisKey, new RedisValue[] { DataField, SlidingField });
                if (fields[0].IsNull)
                {
                    return false;
                }
                if (!fields[1].IsNull)
                {
                    // Each hit resets the TTL to the full window, e.g. 6,000,000,000 ticks renews
                    // it to 10 minutes; serializer exceptions are not caught and reach the caller.
                    Database.KeyExpire(redisKey, TimeSpan.FromTicks((long)fields[1]));
                }
                value = Serializer.Deserialize((byte[])fields[0]);
                return true;
            }
            catch (Exception ex) when (ex is RedisException || ex is TimeoutException)
            {
                Logger.Warn("Redis cache read failed: " + ex.Message);
                return false;
            }
        }

        public override T Get(string key)
        {
            return Get(key, null);
        }

        public override T Get(string key, string region)
        {
            T value;
            // The found flag is dropped, so a miss or a failed read returns default(T).
            TryGet(key, region, out value);
            return value;
        }

        public override T Set(string key, T value, CacheItemPolicy cacheItemPolicy = null)
        {
            return Set(key, value, null, cacheItemPolicy);
        }

        public override T Set(string key, T value, string region, CacheItemPolicy cacheItemPolicy = null)
        {
            // Null values, and values the serializer turns into null, are not stored, so a later
            // Get misses.
            if (value == null)
            {
                return value;
            }
            byte[] data = Serializer.Serialize(value, _redisOptions.Compression, _redisOptions.CompressionLimit);
            if (data == null)
            {
                return value;
            }

            // Absolute expiry wins over sliding, as in the memory handlers.
            CacheItemPolicy policy = ResolvePolicy(region, cacheItemPolicy);
            TimeSpan? expiry = null;
            HashEntry[] entries = { new HashEntry(DataField, data) };
            // An absolute expiry is a TimeSpan from now and writes no sldexp field, so reads never
            // extend it; when both are set, only the absolute one applies.
            if (policy != null && policy.AbsoluteExpiration.HasValue)
            {
                expiry = policy.AbsoluteExpiration;
            }
            else if (policy != null && policy.SlidingExpiration.HasValue)
            {
                expiry = policy.SlidingExpiration;
                entries = new[] { entries[0], new HashEntry(SlidingField, expiry.Value.Ticks) };
            }

            try
            {
                RedisKey redisKey = GetRedisKey(key, region);
                ITransaction transaction = Database.CreateTransaction();
                // Deleting first drops any old sldexp field and TTL, so a switch from sliding to
                // absolute or no expiry leaves nothing behind; readers see either the old entry or
                // the new one.
                transaction.KeyDeleteAsync(redisKey);
                transaction.HashSetAsync(redisKey, entries);
                if (expiry.HasValue)
                {
                    transaction.KeyExpireAsync(redisKey, expiry);
                }
                transaction.Execute();
            }
            catch (Exception ex) when (ex is RedisException || ex is TimeoutException)
            {
                Logger.Warn("Redis cache write failed: " + ex.Message);
            }
            return value;
        }

        public override T SetOrGetExisting(string key, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            return SetOrGetExisting(key, null, valueFactory, cacheItemPolicy);
        }

        public override T SetOrGetExisting(string key, string region, Func<T> valueFactory, CacheItemPolicy cacheItemPolicy = null)
        {
            T value;
            if (TryGet(key, region, out value))
            {
                return value;
            }
            // The check and the store are separate calls, so concurrent misses may each run the
            // factory, with the last write winning; while Redis is down the factory runs on every
            // call.
            return Set(key, valueFactory(), region, cacheItemPolicy);
        }

        public override void Remove(string key)
        {
            Remove(key, null);
        }

        public override void Remove(string key, string region)
        {
            try
            {
                Database.KeyDelete(GetRedisKey(key, region));
            }
            catch (Exception ex) when (ex is RedisException || ex is TimeoutException)
            {
                Logger.Warn("Redis cache remove failed: " + ex.Message);
            }
        }

        public override void Dispose()
        {
            if (_connection.IsValueCreated)
            {
                _connection.Value.Dispose();
            }
        }
    }
}
