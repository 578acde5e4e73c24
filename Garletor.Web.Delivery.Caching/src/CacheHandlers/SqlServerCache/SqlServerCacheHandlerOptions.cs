/*
 * Options for a SQL Server handler, adding nothing to the distributed base.
 */
namespace Garletor.Web.Delivery.Caching.CacheHandlers.SqlServerCache
{
  public class SqlServerCacheHandlerOptions : DistributedCacheHandlerOptions
  {
    public SqlServerCacheHandlerOptions(CacheOptions cacheOptions)
      : base(cacheOptions) { }
  }
}
