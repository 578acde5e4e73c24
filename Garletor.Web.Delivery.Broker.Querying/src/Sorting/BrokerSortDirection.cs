namespace Garletor.Web.Delivery.Broker.Querying.Sorting
{
    /// <summary>
    /// Sorting direction - ascending or descending
    /// </summary>
    public enum BrokerSortDirection
    {
        /// <summary>
        /// ASCENDING is 0, so it is the default direction.
        /// </summary>
        ASCENDING,
        DESCENDING
    }
}
