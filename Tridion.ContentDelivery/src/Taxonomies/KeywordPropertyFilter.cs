using Tridion.ContentDelivery.Taxonomies;

namespace Tridion.ContentDelivery.Taxonomies
{
    /// <summary>
    /// Filters a number of keywords based on their properties
    /// </summary>
    public sealed class KeywordPropertyFilter : TaxonomyFilter
    {
        internal Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.KeywordPropertyFilter Unwrap
        {
            get { return Wrapped as Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.KeywordPropertyFilter; }
        }

        /// <summary>
        /// Creates a filter on keyword properties
        /// </summary>
        /// <param name="filterHasChildren">filterhasChildren will return Keywords that has one or more child Keywords</param>
        /// <param name="filterNavigable">filterNavigable will return Keywords that has one or more Page Content or Multimedia content associated with it.</param>
        public KeywordPropertyFilter(bool filterHasChildren, bool filterNavigable)
        {
            // Both flags go to the library filter unchanged.
            Wrapped = new Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.KeywordPropertyFilter(filterHasChildren, filterNavigable);
        }
    }
}
