namespace Garletor.Web.Delivery.Caching
{
    /// <summary>
    /// A cache handler as held by CacheHandlerOptions; each one is an ICache of the provider's type.
    /// </summary>
    public interface ICacheHandler
    {
    }
}
