/*
 * Fixed SortColumn preset for creation-date ordering, combined with Ascending or Descending in a
 * SortParameter.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    /// <summary>
    /// Sorts on the item creation date.
    /// </summary>
    public class ItemCreationDateColumn : SortColumn
    {
        /// <summary>
        /// Passes the broker creation-date constant to the base unchanged.
        /// </summary>
        public ItemCreationDateColumn()
            : base(BrokerSortColumn.ITEM_CREATION_DATE_COLUMN)
        {
        }
    }
}
