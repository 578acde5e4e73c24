/*
 * Fixed SortColumn preset; Sorting gives earlier parameters priority, so add it after the
 * major-version column to break ties.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    /// <summary>
    /// Sorts on the item's minor version.
    /// </summary>
    public class ItemMinorVersionColumn : SortColumn
    {
        /// <summary>
        /// Forwards the broker minor-version constant to the base.
        /// </summary>
        public ItemMinorVersionColumn()
            : base(BrokerSortColumn.ITEM_MINOR_VERSION)
        {
        }
    }
}
