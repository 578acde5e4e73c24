/*
 * Checks the cache provider built from configuration. It covers which handler serves each region,
 * that values survive a write and a rewrite, and how entries are laid out in Redis, with a leading
 * flag byte in the hash field "data". It also checks that async get-or-set runs its fetch only
 * once and that expiry follows each region's policy. Tests read Redis directly through their own
 * connection, using RedisKey to rebuild the key an entry is expected under. Fresh GUID keys keep
 * tests and runs apart in the shared Redis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Garletor.Web.Delivery.Caching;
using Garletor.Web.Delivery.Caching.CacheHandlers.CoreMemCache;
using Garletor.Web.Delivery.Caching.CacheHandlers.DefaultMemCache;
using Garletor.Web.Delivery.Caching.CacheHandlers.RedisCache;
using StackExchange.Redis;
using Xunit;

namespace Platform.Tests
{
    /// <summary>A service entity as 014 caches lists of them (not [Serializable], so stored as JSON).</summary>
    public class CachedEntity
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }

    /// <summary>The provider of App.config's caching section; Redis on 127.0.0.1:6379.</summary>
    public class CachingTests
    {
        /// <summary>
        /// This provider is static, so it is created once and shared by every test in the class.
        /// </summary>
        private static readonly ICacheProvider<object> Provider = CacheFactory<object>.CreateFromConfiguration();
        /// <summary>
        /// Connect blocks until connected and throws if Redis can't be reached, so the whole class
        /// fails at static initialization.
        /// </summary>
        private static readonly IDatabase Redis = ConnectionMultiplexer.Connect("127.0.0.1:6379").GetDatabase();

        /// <summary>
        /// Format "N" gives 32 hex digits without hyphens.
        /// </summary>
        private static string NewKey() => Guid.NewGuid().ToString("N");

        private static RedisKey RedisKey(string region, string key) => "platform-tests:" + region + ":" + key;

        /// <summary>
        /// A null region and a region missing from the configuration both resolve to the same
        /// handler type as CIL-INTERNAL.
        /// </summary>
        [Theory]
        [InlineData(null, typeof(DefaultMemCacheHandler<object>))]
        [InlineData("CIL-INTERNAL", typeof(DefaultMemCacheHandler<object>))]
        [InlineData("CIL-DYNAMIC", typeof(CoreMemCacheHandler<object>))]
        [InlineData("CIL-BROKER", typeof(RedisCacheHandler<object>))]
        [InlineData("CIL-LINKING", typeof(RedisCacheHandler<object>))]
        [InlineData("CIL-UNCONFIGURED", typeof(DefaultMemCacheHandler<object>))]
        public void EachRegionGoesToItsHandler(string region, Type handlerType)
        {
            Assert.IsType(handlerType, Provider.GetCache(region));
        }

        /// <summary>
        /// compressed is null for the memory regions, which have no Redis entry to inspect. For the
        /// Redis regions it states whether the stored bytes carry COMPRESSED: set for CIL-BROKER
        /// and clear for CIL-LINKING, with the same 40-item list.
        /// </summary>
        [Theory]
        [InlineData("CIL-INTERNAL", null)]
        [InlineData("CIL-DYNAMIC", null)]
        [InlineData("CIL-BROKER", true)]
        [InlineData("CIL-LINKING", false)]
        public void ValuesRoundTrip(string region, bool? compressed)
        {
            string key = NewKey();
            var value = Enumerable.Range(0, 40).Select(i => "item " + i).ToList();
            Provider.Set(key, value, region);
            Assert.Equal(value, (List<string>)Provider.Get(key, region));
            if (compressed.HasValue)
            {
                byte[] stored = Redis.HashGet(RedisKey(region, key), "data");
                // The first byte of the stored field holds the serializer flags as a bitmask.
                var flags = (CacheSerializerFlags)stored[0];
                Assert.Equal(compressed.Value, flags.HasFlag(CacheSerializerFlags.COMPRESSED));
                // A List<string> is stored natively in both Redis regions, unlike CachedEntity in
                // the next test.
                Assert.True(flags.HasFlag(CacheSerializerFlags.NATIVE));
            }
            var changed = new List<string> { "changed" };
            // A second Set on the same key must replace the value, not fail or keep the old one.
            Provider.Set(key, changed, region);
            Assert.Equal(changed, (List<string>)Provider.Get(key, region));
        }

        /// <summary>
        /// Because CachedEntity isn't [Serializable], the flag byte must equal JSON exactly, with
        /// neither NATIVE nor COMPRESSED set.
        /// </summary>
        [Fact]
        public async Task ServiceResultsAreCachedInRedisAsJson()
        {
            string key = NewKey();
            int calls = 0;
            Func<Task<IEnumerable<CachedEntity>>> fetch = () =>
            {
                calls++;
                return Task.FromResult<IEnumerable<CachedEntity>>(new List<CachedEntity> { new CachedEntity { Id = 7, Title = "seven" } });
            };
            await Provider.SetOrGetExistingAsync<IEnumerable<CachedEntity>>(key, "CIL-LINKING", fetch);
            var cached = await Provider.SetOrGetExistingAsync<IEnumerable<CachedEntity>>(key, "CIL-LINKING", fetch);

            // The second call finds the entry the first stored, so fetch runs once and the cached
            // list comes back deserialized.
            Assert.Equal(1, calls);
            Assert.Equal("seven", Assert.Single(cached).Title);
            byte[] stored = Redis.HashGet(RedisKey("CIL-LINKING", key), "data");
            Assert.Equal(CacheSerializerFlags.JSON, (CacheSerializerFlags)stored[0]);
        }

        /// <summary>
        /// Right after a write, CIL-LINKING's absolute expiry leaves a time to live of 25 to 30
        /// seconds.
        /// </summary>
        [Fact]
        public void RedisExpiryFollowsTheRegionPolicy()
        {
            string key = NewKey();
            Provider.Set(key, "absolute", "CIL-LINKING");
            Assert.InRange(Redis.KeyTimeToLive(RedisKey("CIL-LINKING", key)).Value.TotalSeconds, 25, 30);

            // The sliding window of CIL-BROKER is renewed by each read.
            Provider.Set(key, "sliding", "CIL-BROKER");
            // The time to live is cut to 5 seconds by hand, so a value of 55 to 60 seconds after
            // the read can only come from that read renewing it.
            Redis.KeyExpire(RedisKey("CIL-BROKER", key), TimeSpan.FromSeconds(5));
            Assert.Equal("sliding", Provider.Get(key, "CIL-BROKER"));
            Assert.InRange(Redis.KeyTimeToLive(RedisKey("CIL-BROKER", key)).Value.TotalSeconds, 55, 60);
        }

        /// <summary>
        /// CIL-DYNAMIC's own policy lets an entry lapse within 1.5 seconds, while a CacheItemPolicy
        /// passed to Set, here a one-minute sliding window, takes its place.
        /// </summary>
        [Fact]
        public void MemoryExpiryFollowsTheRegionPolicyUnlessOneIsGiven()
        {
            string regionKey = NewKey(), givenKey = NewKey();
            Provider.Set(regionKey, "region policy", "CIL-DYNAMIC");
            Provider.Set(givenKey, "given policy", "CIL-DYNAMIC", new CacheItemPolicy { SlidingExpiration = TimeSpan.FromMinutes(1) });
            Assert.Equal("region policy", Provider.Get(regionKey, "CIL-DYNAMIC"));

            // The pause must outlast the region's expiry; a longer region policy would make the
            // next assert fail.
            Thread.Sleep(1500);
            Assert.Null(Provider.Get(regionKey, "CIL-DYNAMIC"));
            Assert.Equal("given policy", Provider.Get(givenKey, "CIL-DYNAMIC"));
        }
    }
}
