/*
 * Fixed SortColumn preset for page template ordering, combined with a direction in SortParameter.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    /// <summary>
    /// Sorts on the page template ID.
    /// </summary>
    public class PageTemplateColumn : SortColumn
    {
        /// <summary>
        /// Hands the broker page template constant to the base constructor unchanged.
        /// </summary>
        public PageTemplateColumn()
            : base(BrokerSortColumn.PAGE_TEMPLATE_COLUMN)
        {
        }
    }
}
