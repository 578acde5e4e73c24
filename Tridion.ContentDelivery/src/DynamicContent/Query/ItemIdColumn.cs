/*
 * Sort column for the item id. It wraps the broker ITEM_ID constant through SortColumn's internal
 * constructor.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    public class ItemIdColumn : SortColumn
    {
        public ItemIdColumn()
            : base(BrokerSortColumn.ITEM_ID)
        {
        }
    }
}
