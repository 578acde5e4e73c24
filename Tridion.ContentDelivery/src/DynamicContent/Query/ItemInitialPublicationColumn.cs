/*
 * Sort column for the initial publication. It wraps the broker ITEM_INITIAL_PUBLICATION_COLUMN
 * constant through SortColumn's internal constructor.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    public class ItemInitialPublicationColumn : SortColumn
    {
        public ItemInitialPublicationColumn()
            : base(BrokerSortColumn.ITEM_INITIAL_PUBLICATION_COLUMN)
        {
        }
    }
}
