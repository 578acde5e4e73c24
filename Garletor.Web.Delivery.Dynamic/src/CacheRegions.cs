/*
 * Holds the cache region name that these content-service queries set on their requests.
 */
namespace Garletor.Web.Delivery.Dynamic
{
    public static class CacheRegions
    {
        public static readonly string REGION = "CIL-DYNAMIC";
    }
}
