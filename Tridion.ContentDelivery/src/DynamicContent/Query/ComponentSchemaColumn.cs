/*
 * Fixed SortColumn preset, paired with a direction in the SortParameter constructor.
 */
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    /// <summary>
    /// Sorts on the component schema column.
    /// </summary>
    public class ComponentSchemaColumn : SortColumn
    {
        /// <summary>
        /// The base receives the broker schema constant, and nothing else is stored.
        /// </summary>
        public ComponentSchemaColumn()
            : base(BrokerSortColumn.COMPONENT_SCHEMA_COLUMN)
        {
        }
    }
}
