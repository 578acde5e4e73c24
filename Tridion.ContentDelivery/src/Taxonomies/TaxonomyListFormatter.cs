/*
 * Wraps the model's list formatter; the constructor fills Wrapped so TaxonomyFactory can pass it
 * on.
 */
using Tridion.ContentDelivery.Taxonomies;

namespace Tridion.ContentDelivery.Taxonomies
{
    public sealed class TaxonomyListFormatter : TaxonomyFormatter
    {
        public TaxonomyListFormatter()
        {
            Wrapped = new Garletor.Web.Delivery.Dynamic.Formatter.TaxonomyListFormatter();
        }
    }
}
