using System;
using Tridion.ContentDelivery.Taxonomies;

namespace Tridion.ContentDelivery.Taxonomies
{
    /// <summary>
    /// A taxonomy filter 
    /// </summary>
    public abstract class TaxonomyFilter : IDisposable
    {
        /// <summary>
        /// Set by each subclass constructor. This is the object handed to the library when keywords
        /// are fetched.
        /// </summary>
        internal Garletor.Web.Delivery.Dynamic.Taxonomies.Filters.ITaxonomyFilter Wrapped { get; set; }

        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {
        }
    }
}
