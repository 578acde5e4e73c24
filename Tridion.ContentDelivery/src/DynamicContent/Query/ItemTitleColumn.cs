/*
 * Fixed SortColumn preset for title ordering, used through a SortParameter.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    /// <summary>
    /// Sorts on the item title.
    /// </summary>
    public class ItemTitleColumn : SortColumn
    {
        /// <summary>
        /// Hands the broker title constant to the base and adds no fields.
        /// </summary>
        public ItemTitleColumn()
            : base(BrokerSortColumn.ITEM_TITLE_COLUMN)
        {
        }
    }
}
