using Tridion.ContentDelivery.Taxonomies;

namespace Tridion.ContentDelivery.Taxonomies
{
    /// <summary>
    /// Provides a number of compound built-in taxonomy filters as well as convenience methods for allowing access to the built-in filter types.
    /// </summary>
    public sealed class CompositeFilter : TaxonomyFilter
    {
        /// <summary>
        /// The public constructor always sets a library CompositeFilter, so this cast returns
        /// non-null unless Wrapped is reassigned internally.
        /// </summary>
        internal Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.CompositeFilter Unwrap
        {
            get { return Wrapped as Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.CompositeFilter; }
        }
        /// <summary>
        /// Creates an empty composite filter
        /// </summary>
        public CompositeFilter()
        {
            Wrapped = new Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.CompositeFilter();
        }

        /// <summary>
        /// Relies on a maximum depth of specified in a bounded taxonomy structure and in a particular direction.
        /// </summary>
        /// <param name="maximumDepth">the maximum depth</param>
        /// <param name="filterDirection"> the direction can either be Down or up</param>
        public void DepthFiltering(int maximumDepth, int filterDirection)
        {
            // filterDirection is expected to be DepthFilter.FilterUp or DepthFilter.FilterDown. No
            // check is made here.
            Unwrap.DepthFiltering(maximumDepth, filterDirection);
        }

        /// <summary>
        /// Filter Keywords by their type and nature
        /// </summary>
        /// <param name="filterConcrete">filterConcrete filters the concrete Keywords.</param>
        /// <param name="filterAbstract">filterAbstract filters the abstract Keywords.</param>
        public void AbstractKeywordFiltering(bool filterConcrete, bool filterAbstract)
        {
            Unwrap.AbstractKeywordFiltering(filterConcrete, filterAbstract);
        }

        /// <summary>
        /// Filter keywords based on their properties
        /// </summary>
        /// <param name="filterHasChildren">filterhasChildren will return Keywords that has one or more child Keywords</param>
        /// <param name="filterNavigable">filterNavigable will return Keywords that has one or more Page Content or Multimedia content associated with it.</param>
        public void PropertyKeywordFiltering(bool filterHasChildren, bool filterNavigable)
        {
            Unwrap.PropertyKeywordFiltering(filterHasChildren, filterNavigable);
        }

        /// <summary>
        /// Adds Taxonomy filter to be retrieved
        /// </summary>
        /// <param name="taxonomyFilter">taxonomyFilter is the Taxonomy filter that needs to be retrieved</param>
        public void AddTaxonomyFilter(TaxonomyFilter taxonomyFilter)
        {
            // Only the inner library filter is stored. Later changes to the legacy wrapper
            // object's Wrapped property do not reach this composite. A null taxonomyFilter throws
            // NullReferenceException here.
            Unwrap.CompositeFilters.Add(taxonomyFilter.Wrapped);
        }
    }
}
