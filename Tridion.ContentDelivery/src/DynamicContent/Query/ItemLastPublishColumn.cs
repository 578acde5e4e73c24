/*
 * Sort column for the last publish. It wraps the broker ITEM_LAST_PUBLISH_COLUMN constant through
 * SortColumn's internal constructor.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    public class ItemLastPublishColumn : SortColumn
    {
        public ItemLastPublishColumn()
            : base(BrokerSortColumn.ITEM_LAST_PUBLISH_COLUMN)
        {
        }
    }
}
