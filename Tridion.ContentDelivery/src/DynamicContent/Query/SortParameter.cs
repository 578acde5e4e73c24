/*
 * Pairs a sort column with a sort direction for the broker query API. The public constructor
 * builds a new broker SortParameter from the wrapped column and direction. The internal
 * constructor wraps a broker parameter read back from a Sorting. The static fields supply
 * ready-made SortColumn and SortDirection values for the standard item columns and both
 * directions. Query.AddSorting and Sorting.AddParameter pass the broker object on through Wrapped.
 */
using System;
using Tridion.ContentDelivery.DynamicContent.Query;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
    #region Using

    using Garletor.Web.Delivery.Broker.Querying.Sorting;

    #endregion

    public sealed class SortParameter : IDisposable
    {
        /// <summary>
        /// Set by each constructor. This is the object the broker receives; the two wrapper fields
        /// below serve only the getters.
        /// </summary>
        private readonly Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter _sortParamater;


        /// <summary>
        /// Each static column wraps the broker constant of the same name. These instances are
        /// created once, at type initialization, and are shared by every parameter built from them
        /// with the public constructor.
        /// </summary>
        public static readonly SortColumn ItemReferenceId =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_ITEM_REFERENCE_ID);

        public static readonly SortColumn ItemPublicationId =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_PUBLICATION_ID);

        public static readonly SortColumn ItemMajorVersion =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_MAJOR_VERSION);

        public static readonly SortColumn ItemMinorVersion =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_MINOR_VERSION);

        public static readonly SortColumn ItemOwningPublicationId =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_OWNING_PUBLICATION_ID);

        public static readonly SortColumn ItemItemType =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_ITEM_TYPE);

        public static readonly SortColumn ItemTitle =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_TITLE);

        public static readonly SortColumn ItemCreationDate =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_CREATION_DATE);

        public static readonly SortColumn ItemInitialPublicationDate =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_INITIAL_PUBLICATION_DATE);

        public static readonly SortColumn ItemLastPublishedDate =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_LAST_PUBLISHED_DATE);

        public static readonly SortColumn ItemTrustee =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_TRUSTEE);

        public static readonly SortColumn ItemModificationDate =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_MODIFICATION_DATE);

        public static readonly SortColumn ItemFileName =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_FILENAME);

        public static readonly SortColumn ItemSchemaId =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_SCHEMA_ID);

        public static readonly SortColumn ItemPageTemplateId =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_PAGE_TEMPLATE_ID);

        public static readonly SortColumn ItemUrl =
            new SortColumn(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ITEMS_URL);

        /// <summary>
        /// Apart from directions read back through the internal constructor, these are the only
        /// SortDirection instances, since SortDirection has no public constructor.
        /// </summary>
        public static readonly SortDirection Ascending =
            new SortDirection(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.ASCENDING);

        public static readonly SortDirection Descending =
            new SortDirection(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter.DESCENDING);


        /// <summary>
        /// Static fields are initialized before any instance exists, so these initializers see
        /// Ascending and ItemReferenceId already set. Each constructor then replaces both values.
        /// </summary>
        private SortDirection sortDirection = Ascending;
        private SortColumn sortColumn = ItemReferenceId;


        /// <summary>
        /// A null sortColumn or sortingDirection throws NullReferenceException before anything is
        /// stored. The same wrapper instances are kept, so SortingColumn returns the exact object
        /// passed in, such as SortParameter.ItemTitle.
        /// </summary>
        public SortParameter(SortColumn sortColumn, SortDirection sortingDirection)
        {
            _sortParamater = new Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter(sortColumn.Wrapped,
                sortingDirection.Wrapped);
            this.sortColumn = sortColumn;
            sortDirection = sortingDirection;
        }

        /// <summary>
        /// Wraps an existing broker parameter, as used by Sorting.GetSortingParameters. The getters
        /// return the column and direction the broker object holds.
        /// </summary>
        internal SortParameter(Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter sortParameter)
        {
            _sortParamater = sortParameter;
            // Fresh wrappers are created here. Neither wrapper class overrides Equals, so for
            // parameters from Sorting.GetSortingParameters, SortingDirection ==
            // SortParameter.Ascending is false even when the broker direction is ascending. A null
            // sortParameter throws NullReferenceException.
            sortColumn = new SortColumn(sortParameter.SortColumn);
            sortDirection = new SortDirection(sortParameter.SortingDirection);
        }

        public SortColumn SortingColumn
        {
            get { return sortColumn; }
        }

        public SortDirection SortingDirection
        {
            get { return sortDirection; }
        }

        /// <summary>
        /// Passed unchanged to the broker by Query.AddSorting and Sorting.AddParameter.
        /// </summary>
        internal Garletor.Web.Delivery.Broker.Querying.Sorting.SortParameter Wrapped
        {
            get { return _sortParamater; }
        }

        public void Dispose()
        {
        }
    }
}
