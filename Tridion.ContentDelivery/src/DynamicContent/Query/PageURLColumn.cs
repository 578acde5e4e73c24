/*
 * Fixed SortColumn preset for page URL ordering, used through a SortParameter.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    /// <summary>
    /// Sorts on the page URL.
    /// </summary>
    public class PageURLColumn : SortColumn
    {
        /// <summary>
        /// Forwards the broker URL constant to the base and keeps no other state.
        /// </summary>
        public PageURLColumn()
            : base(BrokerSortColumn.PAGE_URL_COLUMN)
        {
        }
    }
}
