/*
 * Fixed SortColumn preset that callers can add to a Sorting list through a SortParameter.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    /// <summary>
    /// Sorts on the item's major version.
    /// </summary>
    public class ItemMajorVersionColumn : SortColumn
    {
        /// <summary>
        /// Forwards the broker major-version constant to the base constructor.
        /// </summary>
        public ItemMajorVersionColumn()
            : base(BrokerSortColumn.ITEM_MAJOR_VERSION)
        {
        }
    }
}
