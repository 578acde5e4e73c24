/*
 * Options for the in-process memory handler; it adds nothing and passes CacheOptions to the shared
 * base.
 */
using System;
using Garletor.Web.Delivery.Core;
using CoreMemCache = Microsoft.Extensions.Caching.Memory;

namespace Garletor.Web.Delivery.Caching.CacheHandlers.CoreMemCache
{
  public class CoreMemCacheHandlerOptions : CacheHandlerOptions
  {
    public CoreMemCacheHandlerOptions(CacheOptions cacheOptions)
      : base(cacheOptions) { }
  }
}
