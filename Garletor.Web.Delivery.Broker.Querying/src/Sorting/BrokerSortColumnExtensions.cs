/*
 * Maps BrokerSortColumn values to the column names used as their text form, through a fixed static
 * table.
 */
using System.Collections.Generic;

namespace Garletor.Web.Delivery.Broker.Querying.Sorting
{
    public static class BrokerSortColumnExtensions
    {
        /// <summary>
        /// The table has seventeen entries and is built once. For example, ITEM_TITLE_COLUMN maps
        /// to ItemTitleColumn, PAGE_URL_COLUMN to PageURLColumn and ITEM_ID to ItemIdColumn.
        /// </summary>
        private static readonly IDictionary<BrokerSortColumn, string> dict =
            new Dictionary<BrokerSortColumn, string>
                {
                   {BrokerSortColumn.ITEM_ID, "ItemIdColumn"},
                   {BrokerSortColumn.ITEM_PUBLICATION_COLUMN, "ItemPublicationColumn"},
                   {BrokerSortColumn.ITEM_MAJOR_VERSION, "ItemMajorVersionColumn"},
                   {BrokerSortColumn.ITEM_MINOR_VERSION, "ItemMinorVersionColumn"},
                   {BrokerSortColumn.ITEM_OWNING_PUBLICATION_ID, "ItemOwningPublicationColumn"},
                   {BrokerSortColumn.ITEM_TYPE_COLUMN, "ItemTypeColumn"},
                   {BrokerSortColumn.ITEM_TITLE_COLUMN, "ItemTitleColumn"},
                   {BrokerSortColumn.ITEM_CREATION_DATE_COLUMN, "ItemCreationDateColumn"},
                   {BrokerSortColumn.ITEM_INITIAL_PUBLICATION_COLUMN, "ItemInitialPublicationColumn"},
                   {BrokerSortColumn.ITEM_LAST_PUBLISH_COLUMN, "ItemLastPublishColumn"},
                   {BrokerSortColumn.ITEM_TRUSTEE_COLUMN, "ItemTrusteeColumn"},
                   {BrokerSortColumn.ITEM_MODIFICATION_COLUMN, "ItemModificationColumn"},
                   {BrokerSortColumn.PAGE_FILENAME_COLUMN, "PageFilenameColumn"},
                   {BrokerSortColumn.PAGE_TEMPLATE_COLUMN, "PageTemplateColumn"},
                   {BrokerSortColumn.PAGE_URL_COLUMN, "PageURLColumn"},
                   {BrokerSortColumn.COMPONENT_SCHEMA_COLUMN, "ComponentSchemaColumn"},
                   {BrokerSortColumn.PUBLICATION_TITLE_COLUMN, "PublicationTitleColumn"}
                };

        /// <summary>
        /// This is a plain dictionary lookup: a value missing from the table, such as a cast
        /// integer outside the enum, throws KeyNotFoundException instead of returning null.
        /// </summary>
        public static string GetAsString(this BrokerSortColumn op)
        {
            return dict[op];
        }
    }
}
