/*
 * Base for formatter wrappers; each subclass fills Wrapped, which TaxonomyFactory passes to the
 * underlying factory.
 */
using System;
using Garletor.Web.Delivery.Dynamic.Formatter;
using Tridion.ContentDelivery.Taxonomies;

namespace Tridion.ContentDelivery.Taxonomies
{
    public abstract class TaxonomyFormatter : IDisposable
    {
        internal ITaxonomyFormatter Wrapped { get; set; }

        public void Dispose()
        {
        }
    }
}
