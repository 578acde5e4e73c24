/*
 * Builds CacheProvider instances wired to one or more cache handlers. Every entry point produces a
 * CacheOptions object with a default handler name and registered handler options, which
 * CacheProvider later resolves per region. Single-handler paths go through
 * CreateFromCacheHandlerOptions, and a null CacheOptions degrades to the no-op NULLCACHE provider.
 * CreateFromConfiguration tries the caching configuration section first, then the legacy
 * appSettings keys, and finally falls back to that null cache.
 */
using Garletor.Web.Delivery.Caching.CacheHandlers.DefaultMemCache;
using Garletor.Web.Delivery.Caching.CacheHandlers.NullCache;
using Garletor.Web.Delivery.Caching.CacheHandlers.RedisCache;
using Garletor.Web.Delivery.Core;
using System;

namespace Garletor.Web.Delivery.Caching
{
    /// <summary>
    /// Factory class for ICacheProvider objects.
    /// </summary>
    public static class CacheFactory<T>
    {
        #region private fields
        /// <summary>
        /// Five minutes expressed as 300 seconds, used when neither legacy expiration setting is
        /// present.
        /// </summary>
        private static readonly long DefaultSlidingExpirationTimeLegacy = (long)(TimeSpan.FromMinutes(5.0).TotalSeconds);
        #endregion

        /// <summary>
        /// Creates an instance of NullCache
        /// </summary>
        /// <returns>ICacheProvider object.</returns>
        public static ICacheProvider<T> CreateNullCache()
        {
            // The handler's name and DefaultHandler must match so that lookups without a region
            // resolve to the NullCacheHandler.
            var cacheOptions = new CacheOptions
                {
                    DefaultHandler = "NULLCACHE"
                };
            var options = new CacheHandlerOptions(cacheOptions);
            options.Name = "NULLCACHE";
            options.CacheHandler = new NullCacheHandler<T>();
            
            cacheOptions.AddCacheHandler(options);

            return new CacheProvider<T>(cacheOptions);
        }

        /// <summary>
        /// Creates a CacheProvider backed by a DefaultMemCacheHandler
        /// </summary>
        /// <returns>ICacheProvider object.</returns>
        public static ICacheProvider<T> Create(DefaultMemCacheHandlerOptions options)
        {
            // The caller's options object is mutated: its CacheHandler is replaced with a newly
            // constructed handler before it is registered.
            options.CacheHandler = new DefaultMemCacheHandler<T>(options);
            return CreateFromCacheHandlerOptions(options);
        }
        
        /// <summary>
        /// Creates a CacheProvider backed by a RedisCacheHandler
        /// </summary>
        /// <returns>ICacheProvider object.</returns>
        public static ICacheProvider<T> Create(RedisCacheHandlerOptions options)
        {
            // Unlike the memory handler, the Redis handler is constructed with a
            // CacheSerializer<T> as well as the options.
            options.CacheHandler = new RedisCacheHandler<T>(new CacheSerializer<T>(), options);
            return CreateFromCacheHandlerOptions(options);
        }

        /// <summary>
        /// Creates an instance of CacheProvider based on CacheOptions, each CacheHandlerOptions in CacheOptions must have its CacheHandler instance set already.
        /// </summary>
        /// <param name="cacheOptions">CacheOptions object.</param>
        /// <returns>ICacheProvider object.</returns>
        public static ICacheProvider<T> CreateFromCacheOptions(CacheOptions cacheOptions)
        {
            if (cacheOptions != null)
            {
                return new CacheProvider<T>(cacheOptions);
            }
            else
            {
                return CreateNullCache();
            }

        }

        /// <summary>
        /// Creates an instance of CacheProvider using a single cache handler as the default handler.
        /// </summary>
        /// <returns>ICacheProvider object.</returns>
        public static ICacheProvider<T> CreateFromCacheHandlerOptions(CacheHandlerOptions cacheHandlerOptions)
        {
            // Making the handler's own Name the default lets calls without a region resolve to
            // this single handler.
            var cacheOptions = new CacheOptions { DefaultHandler = cacheHandlerOptions.Name };
            cacheOptions.AddCacheHandler(cacheHandlerOptions);
                
            return CreateFromCacheOptions(cacheOptions);
        }

        /// <summary>
        /// Creates an instance of CacheProvider from the app configuration section. Handles all possible cases of configurations
        /// </summary>
        /// <returns>ICacheProvider object.</returns>
        public static ICacheProvider<T> CreateFromConfiguration()
        {
            CacheOptions cacheOptions = null;
            CacheConfigurationSection cacheConfigSection = CacheConfigurationSection.Load();
            //use the default configuration if one exist
            if (cacheConfigSection != null)
            {
                cacheOptions = new CacheOptions
                    {
                        DefaultHandler = cacheConfigSection.DefaultHandler
                    };

                // Only the presence of the default handler is tracked; every listed handler is
                // still created and added whatever its position.
                bool foundDefaultCacheHandler = false;

                foreach (Proxy handler in cacheConfigSection.Handlers)
                {
                    if (!foundDefaultCacheHandler && (handler.Parent.Name.Equals(cacheConfigSection.DefaultHandler)))
                    {
                        foundDefaultCacheHandler = true;
                    }

                    // Each handler entry builds its own options, passing the shared cacheOptions
                    // it is being added to.
                    CacheHandlerOptions options = handler.Parent.Create<T>(cacheOptions);

                    cacheOptions.AddCacheHandler(options);
                }

                if (!foundDefaultCacheHandler)
                {
                    // A default name missing from the handler list is treated as a configuration
                    // error, not as a silent fallback.
                    throw new ConfigurationException(string.Format("Default cache handler '{0}' not found in list of handlers specified.", cacheConfigSection.DefaultHandler));
                }
                // Regions are loaded only after all handlers are registered; cacheOptions is
                // passed by ref, so this call may replace the object.
                cacheConfigSection.LoadRegions(ref cacheOptions);
            }

            // The legacy appSettings path runs only when no configuration section was found and
            // service-caching is set to true.
            if (cacheOptions == null && AppConfigReader.GetSetting<bool>("service-caching", false))
            {
                TimeSpan? slidingExpiration = null;
                TimeSpan? absoluteExpiration = null;

                // Lookup order is service-caching-expiration, then
                // service-caching-slidingExpiration, then 300 seconds, with -1 meaning not set;
                // with only slidingExpiration=60 configured, the sliding window becomes 60
                // seconds.
                long expiration_time = AppConfigReader.GetSetting<long>("service-caching-expiration", -1L);
                if (expiration_time == -1L)
                {
                    expiration_time = AppConfigReader.GetSetting<long>("service-caching-slidingExpiration", -1L);
                }
                if (expiration_time == -1L)
                {
                    expiration_time = DefaultSlidingExpirationTimeLegacy;
                }

                slidingExpiration = TimeSpan.FromSeconds(expiration_time);

                // Absolute expiration stays null unless service-caching-absoluteExpiration is
                // configured.
                expiration_time = AppConfigReader.GetSetting<long>("service-caching-absoluteExpiration", -1L);
                if (expiration_time != -1L)
                {
                    absoluteExpiration = TimeSpan.FromSeconds(expiration_time);
                }

                // DefaultHandler and the handler Name use the same string so the memory cache
                // becomes the default.
                var cacheOptionsList = new CacheOptions { DefaultHandler = "CILDefaultMemoryCache"};
                return Create(new DefaultMemCacheHandlerOptions(cacheOptionsList)
                {
                    Name = "CILDefaultMemoryCache",
                    GlobalCacheItemPolicy = new CacheItemPolicy
                    {
                        SlidingExpiration = slidingExpiration,
                        AbsoluteExpiration = absoluteExpiration
                    }
                    
                });
            }
            // Reached with cacheOptions still null when neither configuration source applies,
            // which yields the null cache.
            return CreateFromCacheOptions(cacheOptions);
        }
    }
}
