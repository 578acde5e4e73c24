/*
 * Enumerates the columns that broker query results can be ordered by.
 */
namespace Garletor.Web.Delivery.Broker.Querying.Sorting
{
    /// <summary>
    /// Sorting column enumeration
    /// </summary>
    public enum BrokerSortColumn
    {
        /// <summary>
        /// Values are implicit and count from zero in declared order, so ITEM_ID is 0 and
        /// PUBLICATION_TITLE_COLUMN is 16; reordering shifts every later value.
        /// </summary>
        ITEM_ID,
        ITEM_PUBLICATION_COLUMN,
        ITEM_MAJOR_VERSION,
        ITEM_MINOR_VERSION,
        ITEM_OWNING_PUBLICATION_ID,
        ITEM_TYPE_COLUMN,
        ITEM_TITLE_COLUMN,
        ITEM_CREATION_DATE_COLUMN,
        ITEM_INITIAL_PUBLICATION_COLUMN,
        ITEM_LAST_PUBLISH_COLUMN,
        ITEM_TRUSTEE_COLUMN,
        ITEM_MODIFICATION_COLUMN,
        PAGE_FILENAME_COLUMN,
        PAGE_TEMPLATE_COLUMN,
        PAGE_URL_COLUMN,
        COMPONENT_SCHEMA_COLUMN,
        PUBLICATION_TITLE_COLUMN
    }
}
