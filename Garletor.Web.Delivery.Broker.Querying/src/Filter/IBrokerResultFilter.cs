namespace Garletor.Web.Delivery.Broker.Querying.Filter
{
    /// <summary>
    /// Marker for a filter on the results of a broker query (for example LimitFilter or
    /// PagingFilter); the query sends it to the service by its type name and properties.
    /// </summary>
    public interface IBrokerResultFilter
    {
    }
}
