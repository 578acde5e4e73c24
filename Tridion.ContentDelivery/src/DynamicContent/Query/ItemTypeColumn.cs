/*
 * Fixed SortColumn preset for item-type ordering, which SortParameter pairs with a direction.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    /// <summary>
    /// Sorts on the item type.
    /// </summary>
    public class ItemTypeColumn : SortColumn
    {
        /// <summary>
        /// Forwards the broker item-type constant to the base unchanged.
        /// </summary>
        public ItemTypeColumn()
            : base(BrokerSortColumn.ITEM_TYPE_COLUMN)
        {
        }
    }
}
