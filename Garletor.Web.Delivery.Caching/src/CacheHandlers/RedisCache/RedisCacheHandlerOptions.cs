/*
 * Options for the Redis handler; it takes host, port and instance name from the distributed base.
 */
using StackExchange.Redis;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Caching.CacheHandlers.RedisCache
{
  public class RedisCacheHandlerOptions : DistributedCacheHandlerOptions
  {
    public RedisCacheHandlerOptions(CacheOptions cacheOptions)
      : base(cacheOptions) { }
  }
}
