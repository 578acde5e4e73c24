namespace Garletor.Web.Delivery.Broker.Querying.Sorting
{
    /// <summary>
    /// Specified an item by which results should be ordered by, and the direction of ordering (ascending/descending)
    /// </summary>
    public interface IBrokerSortParameter
    {
        /// <summary>
        /// Declared as object, so the column can be a BrokerSortColumn or another key.
        /// </summary>
        object SortColumn { get; }

        BrokerSortDirection SortingDirection { get; }
    }
}
