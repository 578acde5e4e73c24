using System;
using Garletor.Web.Delivery.Dynamic.Taxonomies.Filters;
using Tridion.ContentDelivery.Taxonomies;

namespace Tridion.ContentDelivery.Taxonomies
{
    /// <summary>
    /// Filters taxonomies based on whether they are abstract
    /// </summary>
    public sealed class AbstractKeywordFilter : TaxonomyFilter
    {
        /// <summary>
        /// Null when Wrapped was replaced by a filter of another type, because of the "as" cast.
        /// </summary>
        internal Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.AbstractKeywordFilter Unwrap
        {
            get { return Wrapped as Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.AbstractKeywordFilter; }
        }

        internal AbstractKeywordFilter(Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.AbstractKeywordFilter filter)
        {
            Wrapped = filter;
        }

        /// <summary>
        /// Creates a filter on abstract and concrete keywords
        /// </summary>
        /// <param name="filterConcrete">filterConcrete will return only concrete keywords</param>
        /// <param name="filterAbstract">filterAbstract will return only abstract keywords</param>
        public AbstractKeywordFilter(Boolean filterConcrete, Boolean filterAbstract)
        {
            // Both flags go to the library filter unchanged. Passing true for both asks it to
            // filter concrete and abstract keywords at once.
            Wrapped = new Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.AbstractKeywordFilter(filterConcrete, filterAbstract);
        }
    }
}
