/*
 * Sort column for the item publication. It wraps the broker ITEM_PUBLICATION_COLUMN constant
 * through SortColumn's internal constructor.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    public class ItemPublicationColumn : SortColumn
    {
        public ItemPublicationColumn()
            : base(BrokerSortColumn.ITEM_PUBLICATION_COLUMN)
        {
        }
    }
}
