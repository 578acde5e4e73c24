/*
 * Pairs a sort column, or by its property comment an array of columns, with a sort direction, and
 * offers static aliases mapping table-style names onto BrokerSortColumn and BrokerSortDirection
 * values. The constructor only stores its two arguments, and the setters are internal, so outside
 * this assembly a parameter cannot change after construction.
 */
using System;

namespace Garletor.Web.Delivery.Broker.Querying.Sorting
{
    public class SortParameter : IBrokerSortParameter
    {
        /// <summary>
        /// Leaves SortColumn null and SortingDirection at its default value.
        /// </summary>
        internal SortParameter()
        {
        }

        /// <summary>
        /// sortColumn is typed Object and goes unchecked, so null or any object is accepted here.
        /// </summary>
        public SortParameter(Object sortColumn, BrokerSortDirection sortingDirection)
        {
            SortColumn = sortColumn;
            SortingDirection = sortingDirection;
        }

        /**
         * The column to be sorted by
         */
        public static readonly BrokerSortColumn ITEMS_ITEM_REFERENCE_ID = BrokerSortColumn.ITEM_ID;

        /// <summary>
        /// Each alias below is a readonly copy of the matching enum value, meant to be passed as
        /// sortColumn.
        /// </summary>
        public static readonly BrokerSortColumn ITEMS_PUBLICATION_ID = BrokerSortColumn.ITEM_PUBLICATION_COLUMN;
        public static readonly BrokerSortColumn ITEMS_MAJOR_VERSION = BrokerSortColumn.ITEM_MAJOR_VERSION;
        public static readonly BrokerSortColumn ITEMS_MINOR_VERSION = BrokerSortColumn.ITEM_MINOR_VERSION;
        public static readonly BrokerSortColumn ITEMS_OWNING_PUBLICATION_ID = BrokerSortColumn.ITEM_OWNING_PUBLICATION_ID;
        public static readonly BrokerSortColumn ITEMS_ITEM_TYPE = BrokerSortColumn.ITEM_TYPE_COLUMN;
        public static readonly BrokerSortColumn ITEMS_TITLE = BrokerSortColumn.ITEM_TITLE_COLUMN;
        public static readonly BrokerSortColumn ITEMS_CREATION_DATE = BrokerSortColumn.ITEM_CREATION_DATE_COLUMN;
        public static readonly BrokerSortColumn ITEMS_INITIAL_PUBLICATION_DATE = BrokerSortColumn.ITEM_INITIAL_PUBLICATION_COLUMN;
        public static readonly BrokerSortColumn ITEMS_LAST_PUBLISHED_DATE = BrokerSortColumn.ITEM_LAST_PUBLISH_COLUMN;
        public static readonly BrokerSortColumn ITEMS_TRUSTEE = BrokerSortColumn.ITEM_TRUSTEE_COLUMN;
        public static readonly BrokerSortColumn ITEMS_MODIFICATION_DATE = BrokerSortColumn.ITEM_MODIFICATION_COLUMN;
        /// <summary>
        /// These three ITEMS_ names map onto page columns, and ITEMS_SCHEMA_ID maps onto a
        /// component column.
        /// </summary>
        public static readonly BrokerSortColumn ITEMS_FILENAME = BrokerSortColumn.PAGE_FILENAME_COLUMN;
        public static readonly BrokerSortColumn ITEMS_PAGE_TEMPLATE_ID = BrokerSortColumn.PAGE_TEMPLATE_COLUMN;
        public static readonly BrokerSortColumn ITEMS_URL = BrokerSortColumn.PAGE_URL_COLUMN;
        public static readonly BrokerSortColumn ITEMS_SCHEMA_ID = BrokerSortColumn.COMPONENT_SCHEMA_COLUMN;

        // PUBLICATIONS table
        public static readonly BrokerSortColumn PUBLICATIONS_TITLE = BrokerSortColumn.PUBLICATION_TITLE_COLUMN;

        /**
         * Contains SortColumn, which may be an array with multiple sort columns if sorting by multiple columns (ascending OR descending) 
         * is to be performed
         */
        public Object SortColumn
        {
            get;
            internal set;
        }

        /**
         * Sort direction, ascending OR descending.
         */
        public BrokerSortDirection SortingDirection
        {
            get;
            internal set;
        }

        /**
         * Sort Direction alternatives
         */
        public static readonly BrokerSortDirection ASCENDING = BrokerSortDirection.ASCENDING;
        /// <summary>
        /// Aliases of the two BrokerSortDirection values, for use as sortingDirection.
        /// </summary>
        public static readonly BrokerSortDirection DESCENDING = BrokerSortDirection.DESCENDING;
    }
}
