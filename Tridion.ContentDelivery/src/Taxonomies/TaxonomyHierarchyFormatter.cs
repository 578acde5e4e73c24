/*
 * Wraps the model's hierarchy formatter so it can be handed to TaxonomyFactory; both constructors
 * fill Wrapped.
 */
using Tridion.ContentDelivery.Taxonomies;

namespace Tridion.ContentDelivery.Taxonomies
{
    public sealed class TaxonomyHierarchyFormatter : TaxonomyFormatter
    {
        /// <summary>
        /// relinkFloatingChildren is forwarded unchanged to the model formatter.
        /// </summary>
        public TaxonomyHierarchyFormatter(bool relinkFloatingChildren)
        {
            Wrapped = new Garletor.Web.Delivery.Dynamic.Formatter.TaxonomyHierarchyFormatter(relinkFloatingChildren);
        }

        public TaxonomyHierarchyFormatter()
        {
            Wrapped = new Garletor.Web.Delivery.Dynamic.Formatter.TaxonomyHierarchyFormatter();
        }
    }
}
