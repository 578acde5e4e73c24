using System;

namespace Garletor.Web.Delivery.Caching
{
    /// <summary>
    /// Encapsulates a set of properties used to store and expire a cache entry.
    /// </summary>
    public class CacheItemPolicy
    {
        /// <summary>
        /// Absolute expiration from now
        /// </summary>
        public TimeSpan? AbsoluteExpiration { get; set; }

        /// <summary>
        /// Sliding expiration from last access
        /// </summary>
        public TimeSpan? SlidingExpiration { get; set; }

        /// <summary>
        /// The absolute expiration date from now for the cache entry.
        /// </summary>
        public DateTimeOffset? AbsoluteExpirationFromNow
        {
            get
            {
                // Recomputed from the current UTC time on every read and never null. With no
                // AbsoluteExpiration it falls back to 300 seconds: read at 12:00:00, it gives
                // 12:05:00.
                return AbsoluteExpiration.HasValue
                    ? new DateTimeOffset((DateTime.UtcNow.AddSeconds(AbsoluteExpiration.Value.TotalSeconds)))
                    : new DateTimeOffset(DateTime.UtcNow.AddSeconds(300));
            }
        }


    }
}
