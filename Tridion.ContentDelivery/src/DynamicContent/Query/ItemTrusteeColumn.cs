/*
 * Fixed SortColumn preset for trustee ordering, used through a SortParameter.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    /// <summary>
    /// Sorts on the item trustee.
    /// </summary>
    public class ItemTrusteeColumn : SortColumn
    {
        /// <summary>
        /// Passes the broker trustee constant straight to the base constructor.
        /// </summary>
        public ItemTrusteeColumn()
            : base(BrokerSortColumn.ITEM_TRUSTEE_COLUMN)
        {
        }
    }
}
