/*
 * Options for the default memory handler; it adds no settings and passes CacheOptions straight to
 * the base.
 */
using System.Runtime.Caching;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Caching.CacheHandlers.DefaultMemCache
{
    public class DefaultMemCacheHandlerOptions : CacheHandlerOptions
    {
        public DefaultMemCacheHandlerOptions(CacheOptions cacheOptions)
            : base(cacheOptions)
        {
        }
    }
}
