using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Garletor.Web.Delivery.Dynamic.Taxonomies.Filters
{
    /// <summary>
    /// CompositeTaxonomyFilter combines the available Filters in on Filter
    ///  
    /// </summary>
    public sealed class CompositeFilter : ITaxonomyFilter
    {
        /// <summary>
        /// Used both as the FilterName and as the prefix of the URI representation.
        /// </summary>
        public static readonly string FILTER_NAME = "CompositeFilter";

        /// <summary>
        /// Creates a new CompositeFilter
        /// </summary>
        public CompositeFilter()
        {
            // Starts empty, and FilterTaxonomyContext returns an empty string until a filter is
            // added.
            CompositeFilters = new List<ITaxonomyFilter>();
        }

        /// <summary>
        /// List of additional Filters to filter Taxonomy results
        /// </summary>
        public List<ITaxonomyFilter> CompositeFilters
        {
            get;
            private set;
        }

        /// <summary>
        /// Adds a new DepthFilter to the Composite Filter
        /// </summary>
        /// <param name="maximumDepth">Maximum direction to traverse results (for exmaple if you need only 1 depth child items use 1)</param>
        /// <param name="filterDirection">Filter Direction as up or down</param>
        public void DepthFiltering(int maximumDepth, int filterDirection)
        {
            // Any number of depth filters may be added; they are OR-ed together when the context
            // is built.
            CompositeFilters.Add(new DepthFilter(maximumDepth, filterDirection));
        }

        /// <summary>
        /// Adds a new AbstractKeywordFitler to the Composite Filter
        /// </summary>
        /// <param name="filterConcrete">Sets if true that the filter should filter out all concrete keywords</param>
        /// <param name="filterAbstract">Sets if true that the filter should filter out all abstract keywords</param>
        public void AbstractKeywordFiltering(bool filterConcrete, bool filterAbstract)
        {
            // The first argument filters concrete keywords and the second abstract ones, the same
            // order as the AbstractKeywordFilter constructor.
            CompositeFilters.Add(new AbstractKeywordFilter(filterConcrete, filterAbstract));
        }

        /// <summary>
        /// Adds a new PropertyFilter to the Composite Filter
        /// </summary>
        /// <param name="allowEmpty">Sets if keywords that have empty child nodes should be filtered out</param>
        /// <param name="filterNavigable">Sets if keywords are filtered that are navigable (this filter is a condition)</param>
        public void PropertyKeywordFiltering(bool filterHasChildren, bool filterNavigable)
        {
            CompositeFilters.Add(new KeywordPropertyFilter(filterHasChildren, filterNavigable));
        }

        /// <summary>
        /// Returns the Taxonomy Filter Context created by all added filters
        /// </summary>
        public string FilterTaxonomyContext
        {
            get
            {
                if (CompositeFilters.Count > 0)
                {
                    StringBuilder query = new StringBuilder(1024);
                    List<DepthFilter> depthFilters = new List<DepthFilter>();

                    //Depth filter need to be made several query parts in order to be able to get current keyword as result
                    foreach (ITaxonomyFilter filter in CompositeFilters)
                    {
                        // Depth filters are recognized by name rather than by type, so they are
                        // set aside and every other filter is AND-ed into one group.
                        if (!filter.FilterName.Equals(DepthFilter.FILTER_NAME))
                        {
                            string context = filter.FilterTaxonomyContext;
                            if (string.IsNullOrEmpty(context))
                                continue;

                            if (query.Length > 0)
                                query.Append(" AND ");

                            // An empty context from a sub-filter is skipped above and gets no
                            // " AND " before it.
                            query.Append(context);
                        }
                        else
                        {
                            depthFilters.Add((DepthFilter)filter);
                        }

                    }

                    // The non-depth conditions are wrapped in one set of parentheses so the AND
                    // group does not mix with the depth part.
                    if (query.Length > 0)
                    {
                        query.Insert(0, "(");
                        query.Append(")");
                    }

                    string filterQuery = query.ToString();
                    string depthFiltersQuery = GenerateDepthFiltersQuery(depthFilters);

                    StringBuilder finqlQuery = new StringBuilder(1024);

                    //Check if there exists a filterQuery
                    if (filterQuery.Length > 0 && depthFiltersQuery.Length > 0)
                    {
                        finqlQuery.Append(filterQuery);
                        finqlQuery.Append(" AND (");
                        finqlQuery.Append(depthFiltersQuery);
                        finqlQuery.Append(")");
                    }
                    else
                    {
                        finqlQuery.Append(filterQuery);
                        finqlQuery.Append(depthFiltersQuery);
                    }

                    return finqlQuery.ToString();
                }

                return string.Empty;
            }

        }

        /// <summary>
        /// Each depth filter is put in its own parentheses and joined with OR, so a keyword
        /// matching any one direction or depth is kept.
        /// </summary>
        private string GenerateDepthFiltersQuery(List<DepthFilter> depthFilters)
        {
            StringBuilder query = new StringBuilder(1024);
            foreach (DepthFilter filter in depthFilters)
            {
                if (query.Length > 0)
                    query.Append(" OR ");

                query.Append("(");
                query.Append(filter.FilterTaxonomyContext);
                query.Append(")");
            }

            // The outer parentheses are added only for two or more depth filters; a single filter
            // is already wrapped once in the loop.
            if (query.Length > 0 && depthFilters.Count > 1)
            {
                query.Insert(0, "(");
                query.Append(")");
            }
            return query.ToString();
        }

        /// <summary>
        /// Returns the name of this filter
        /// </summary>
        public string FilterName
        {
            get { return FILTER_NAME; }
        }

        /// <summary>
        /// Returns the CompositeFilter in a TaxonomyUri Representation
        /// </summary>
        public string ToTaxonomyFilterUriRepresentation()
        {
            if (CompositeFilters.Count > 0)
            {
                // Sub-filters are joined with commas in the order they were added, e.g.
                // "CompositeFilter(DepthFilter(1,1),KeywordPropertyFilter(True,False))".
                string filterRepresentation = string.Join(",", CompositeFilters.Select(x => x.ToTaxonomyFilterUriRepresentation()));
                return FILTER_NAME + "(" + filterRepresentation + ")";
            }

            // With no sub-filters the representation is empty rather than "CompositeFilter()".
            return string.Empty;
        }

        public override string ToString()
        {
            string compositeFilters = "CompositeFilter:";

            foreach (ITaxonomyFilter filter in CompositeFilters)
            {
                compositeFilters += " " + filter.ToString();
            }

            return compositeFilters;
        }
    }
}
