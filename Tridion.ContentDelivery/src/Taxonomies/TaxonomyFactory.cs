using System;
using Garletor.Web.Delivery.Dynamic.Taxonomies;
using Garletor.Web.Delivery.Model.Taxonomies;
using Tridion.ContentDelivery.Taxonomies;

namespace Tridion.ContentDelivery.Taxonomies
{
    /// <summary>
    /// This class provides a set of methods to retrieve taxonomies from Content Delivery Database.
    /// </summary>
    public sealed class TaxonomyFactory : IDisposable
    {
        private readonly ITaxonomyFactory _taxonomyFactory;

        /// <summary>
        /// This constructor is responsible for creating a new taxonomy factory
        /// </summary>
        public TaxonomyFactory()
        {
            _taxonomyFactory = new Garletor.Web.Delivery.Dynamic.Taxonomies.TaxonomyFactory();
        }

        /// <summary>
        /// This method retrieves the taxonomies stored in the publication.
        /// </summary>
        /// <param name="publicationUri">publicationUri tells the publication from where the taxonomies needs to be retrieved.</param>
        /// <returns>The retrieved taxonomies as an array.</returns>
        public string[] GetTaxonomies(string publicationUri)
        {
            return _taxonomyFactory.GetTaxonomies(publicationUri);
        }

        /// <summary>
        /// This method retrieves the keywords stored in a taxonomy.
        /// </summary>
        /// <param name="taxonomyUri">taxonomyUri tells the taxonomy from where the keywords needs to be retrieved.</param>
        /// <returns>The root Keyword of the retrieved taxonomy, or null.</returns>
        public Keyword GetTaxonomyKeywords(string taxonomyUri)
        {
            return Wrap(_taxonomyFactory.GetTaxonomyKeywords(taxonomyUri));
        }

        /// <summary>
        /// This method retrieves the keywords stored in a taxonomy.
        /// </summary>
        /// <param name="taxonomyUri">taxonomyUri tells the taxonomy from where the keywords needs to be retrieved.</param>
        /// <param name="taxonomyFormatter">taxonomyFormatter tells to format the taxonomies.</param>
        /// <returns>The root Keyword of the retrieved taxonomy, or null.</returns>
        public Keyword GetTaxonomyKeywords(string taxonomyUri, TaxonomyFormatter taxonomyFormatter)
        {
            // A null formatter throws here, before the library is called.
            return Wrap(_taxonomyFactory.GetTaxonomyKeywords(taxonomyUri, taxonomyFormatter.Wrapped));
        }

        /// <summary>
        /// This method retrieves the keywords stored in a taxonomy.
        /// </summary>
        /// <param name="taxonomyUri">taxonomyUri tells the taxonomy from where the keywords needs to be retrieved.</param>
        /// <param name="taxonomyFilter">taxonomyFilter tells the particular filter for retrieving the taxonomies.</param>
        /// <returns>The root Keyword of the retrieved taxonomy, or null.</returns>
        public Keyword GetTaxonomyKeywords(string taxonomyUri, TaxonomyFilter taxonomyFilter)
        {
            // A null filter throws here. To fetch without filtering, use the overload that takes
            // no filter.
            return Wrap(_taxonomyFactory.GetTaxonomyKeywords(taxonomyUri, taxonomyFilter.Wrapped));
        }

        /// <summary>
        /// This method retrieves the keywords stored in a taxonomy.
        /// </summary>
        /// <param name="taxonomyUri">taxonomyUri tells the taxonomy from where the keywords needs to be retrieved.</param>
        /// <param name="taxonomyFilter">taxonomyFilter tells the particular filter for retrieving the taxonomies.</param>
        /// <param name="taxonomyFormatter">taxonomyFormatter tells to format the taxonomies.</param>
        /// <returns>The root Keyword of the retrieved taxonomy, or null.</returns>
        public Keyword GetTaxonomyKeywords(string taxonomyUri, TaxonomyFilter taxonomyFilter, TaxonomyFormatter taxonomyFormatter)
        {
            return Wrap(_taxonomyFactory.GetTaxonomyKeywords(taxonomyUri, taxonomyFilter.Wrapped, taxonomyFormatter.Wrapped));
        }

        /// <summary>
        /// This method retrieves the keywords stored in a taxonomy.
        /// </summary>
        /// <param name="taxonomyUri">taxonomyUri tells the taxonomy from where the keywords needs to be retrieved.</param>
        /// <param name="taxonomyFilter">taxonomyFilter tells the particular filter for retrieving the taxonomies.</param>
        /// <param name="contextElement">contextElement tells the context element for retrieving the taxonomies.</param>
        /// <returns>The root Keyword of the retrieved taxonomy, or null.</returns>
        public Keyword GetTaxonomyKeywords(string taxonomyUri, TaxonomyFilter taxonomyFilter, string contextElement)
        {
            return Wrap(_taxonomyFactory.GetTaxonomyKeywords(taxonomyUri, taxonomyFilter.Wrapped, contextElement));
        }

        /// <summary>
        /// This method retrieves the keywords stored in a taxonomy.
        /// </summary>
        /// <param name="taxonomyUri">taxonomyUri tells the taxonomy from where the keywords needs to be retrieved.</param>
        /// <param name="taxonomyFilter">taxonomyFilter tells the particular filter for retrieving the taxonomies.</param>
        /// <param name="contextElement">contextElement tells the context element for retrieving the taxonomies.</param>
        /// <param name="taxonomyFormatter">taxonomyFormatter tells to format the taxonomies.</param>
        /// <returns>The root Keyword of the retrieved taxonomy, or null.</returns>
        public Keyword GetTaxonomyKeywords(string taxonomyUri, TaxonomyFilter taxonomyFilter,
                                           string contextElement, TaxonomyFormatter taxonomyFormatter)
        {
            return Wrap(_taxonomyFactory.GetTaxonomyKeywords(taxonomyUri, taxonomyFilter.Wrapped, contextElement, taxonomyFormatter.Wrapped));
        }

        /// <summary>
        /// This method retrieves the keywords stored in a taxonomy.
        /// </summary>
        /// <param name="taxonomyUri">taxonomyUri tells the taxonomy from where the keywords needs to be retrieved.</param>
        /// <param name="taxonomyFilter">taxonomyFilter tells the particular filter for retrieving the taxonomies.</param>
        /// <param name="contextElement">contextElement tells the context element for retrieving the taxonomies.</param>
        /// <param name="selectedKeywords">selectedKeywords contains the list of Keywords that are already selected.</param>
        /// <returns>The root Keyword of the retrieved taxonomy, or null.</returns>
        public Keyword GetTaxonomyKeywords(string taxonomyUri, TaxonomyFilter taxonomyFilter, 
                                           string contextElement, Keyword[] selectedKeywords)
        {
            // Convert never returns null; a null array becomes an empty one. So this branch always
            // runs, and the call without selected keywords is never reached.
            IKeyword[] converted = Conversions.Convert(selectedKeywords);

            if (converted != null)
            {
                return Wrap(_taxonomyFactory.GetTaxonomyKeywords(taxonomyUri, taxonomyFilter.Wrapped, contextElement, converted));
            }

            return Wrap(_taxonomyFactory.GetTaxonomyKeywords(taxonomyUri, taxonomyFilter.Wrapped, contextElement));
        }

        /// <summary>
        /// This method retrieves the keywords stored in a taxonomy.
        /// </summary>
        /// <param name="taxonomyUri">taxonomyUri tells the taxonomy from where the keywords needs to be retrieved.</param>
        /// <param name="taxonomyFilter">taxonomyFilter tells the particular filter for retrieving the taxonomies.</param>
        /// <param name="contextElement">contextElement tells the context element for retrieving the taxonomies.</param>
        /// <param name="selectedKeywords">selectedKeywords contains the list of Keywords that are already selected.</param>
        /// <param name="taxonomyFormatter">taxonomyFormatter tells to format the taxonomies.</param>
        /// <returns>The root Keyword of the retrieved taxonomy, or null.</returns>
        public Keyword GetTaxonomyKeywords(string taxonomyUri, TaxonomyFilter taxonomyFilter, 
                                           string contextElement, Keyword[] selectedKeywords,
                                           TaxonomyFormatter taxonomyFormatter)
        {
            // Same as above: converted is never null, so the library always receives a possibly
            // empty selected-keyword array.
            IKeyword[] converted = Conversions.Convert(selectedKeywords);

            if (converted != null)
            {
                return Wrap(_taxonomyFactory.GetTaxonomyKeywords(taxonomyUri, taxonomyFilter.Wrapped, contextElement, converted, taxonomyFormatter.Wrapped));
            }

            return Wrap(_taxonomyFactory.GetTaxonomyKeywords(taxonomyUri, taxonomyFilter.Wrapped, contextElement, taxonomyFormatter.Wrapped));
        }

        /// <summary>
        /// This method retrieves a single keyword.
        /// </summary>
        /// <param name="keywordUri"> keywordUri tells the keyword that needs to be retrieved.</param>
        /// <returns>The retrieved Keyword, or null.</returns>
        public Keyword GetTaxonomyKeyword(string keywordUri)
        {
            return Wrap(_taxonomyFactory.GetTaxonomyKeyword(keywordUri));
        }

        internal Keyword Wrap(IKeyword kw)
        {
            if (kw == null) {return null;}
            return new Keyword(kw);
        }

        public void Dispose()
        {
        }
    }
}
