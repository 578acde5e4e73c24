/*
 * Sort column for the owning publication id. It wraps the broker ITEM_OWNING_PUBLICATION_ID
 * constant through SortColumn's internal constructor.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    public class ItemOwningPublicationColumn : SortColumn
    {
        public ItemOwningPublicationColumn()
            : base(BrokerSortColumn.ITEM_OWNING_PUBLICATION_ID)
        {
        }
    }
}
