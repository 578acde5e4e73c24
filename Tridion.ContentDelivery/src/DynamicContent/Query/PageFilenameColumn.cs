/*
 * Fixed SortColumn preset for page filename ordering, paired with a direction in SortParameter.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    /// <summary>
    /// Sorts on the page filename.
    /// </summary>
    public class PageFilenameColumn : SortColumn
    {
        /// <summary>
        /// Passes the broker filename constant to the base, and nothing else is stored.
        /// </summary>
        public PageFilenameColumn()
            : base(BrokerSortColumn.PAGE_FILENAME_COLUMN)
        {
        }
    }
}
