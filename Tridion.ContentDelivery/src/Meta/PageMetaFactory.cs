using System;
using System.Collections;
using Tridion.ContentDelivery.Taxonomies;

namespace Tridion.ContentDelivery.Meta
{
    using Keyword = Tridion.ContentDelivery.Taxonomies.Keyword;
    /// <summary>
    /// Class to load Page Meta. Apart from loading Page metadata by URI, an application can also 
    /// load this metadata if it knows the relative path and file name of the page.
    /// </summary>
    public sealed class PageMetaFactory : IDisposable
    {
        /// <summary>
        /// Every call goes to this factory, which is scoped to the publication given in the
        /// constructor.
        /// </summary>
        private readonly Garletor.Web.Delivery.Dynamic.Meta.IPageMetaFactory _factory;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageMetaFactory"/> class.
        /// </summary>
        /// <param name="publicationUri">The publication Uri in the form of tcm:5-5.</param>
        public PageMetaFactory(string publicationUri)
        {
            _factory = new Garletor.Web.Delivery.Dynamic.Meta.PageMetaFactory(publicationUri);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PageMetaFactory"/> class.
        /// </summary>
        /// <param name="publicationId">The id of the publication.</param>
        public PageMetaFactory(int publicationId)
        {
            _factory = new Garletor.Web.Delivery.Dynamic.Meta.PageMetaFactory(publicationId);
        }

        /// <summary>
        /// Retrieves the metadata of the specified page.
        /// </summary>
        /// <param name="pageId">The id of the page.</param>
        /// <returns>Metadata of the page which was found, or null otherwise.</returns>
        public IPageMeta GetMeta(int pageId)
        {
            // A bare page id, resolved within the scoping publication; no match gives null through
            // Wrap.
            return Wrap(_factory.GetMeta(pageId));
        }

        /// <summary>
        /// Retrieves the metadata of the specified page.
        /// </summary>
        /// <param name="pageUri">The URI of the page.</param>
        /// <returns>Metadata of the page which was found, or null otherwise.</returns>
        public IPageMeta GetMeta(string pageUri)
        {
            return Wrap(_factory.GetMeta(pageUri));
        }

        /// <summary>
        /// Retrieves the metadata of the pages that match the url.
        /// </summary>
        /// <param name="urlPath">The url of the page, e.g. /index.aspx</param>
        /// <returns>A List of Page Metadata for the variants with the latest Major.Minor version.</returns>
        public IList GetMetaByUrl(string urlPath)
        {
            // Not tied to one publication here, so several pages can match and a list is returned.
            return Conversions.Convert(_factory.GetMetaByURL(urlPath));
        }

        /// <summary>
        /// Retrieves the metadata of the pages that match the url.
        /// </summary>
        /// <param name="publicationId">The Id of the publication.</param>
        /// <param name="urlPath">The url of the page</param>
        /// <returns>Page Metadata for the page with the latest Major.Minor version.</returns>
        public IPageMeta GetMetaByUrl(int publicationId, string urlPath)
        {
          // Adding the publication narrows the result to one page or null.
          return Wrap(_factory.GetMetaByURL(publicationId, urlPath));
        }

        /// <summary>
        /// Retrieves the metadata of the pages that match the url.
        /// </summary>
        /// <param name="publicationUri">The uri of the publication in form of a tcm uri without version e.g. tcm:5-5</param>
        /// <param name="urlPath">The url of the page, e.g. /index.aspx</param>
        /// <returns>Page Metadata for the variants with the latest Major.Minor version.</returns>
        public IPageMeta GetMetaByUrl(string publicationUri, string urlPath)
        {
            // Same as the int overload, but the publication is given as a URI.
            return Wrap(_factory.GetMetaByURL(publicationUri, urlPath));
        }

        /// <summary>
        /// Returns all published pages in current publication which are associated with given keyword.
        /// For example, if a keyword "Gender/Male" is provided, all pages tagged by this keyword will be returned.
        /// </summary>
        /// <param name="keywordKeyword">Keyword whose associated pages will be loaded.</param>
        /// <param name="includeBranchedFacets">if set to <c>true</c> [include branched facets].</param>
        public IPageMeta[] GetTaxonomyPages(Keyword keywordKeyword, bool includeBranchedFacets)
        {
            // Dereferences keywordKeyword.Wrapped, so a null keyword throws before the library is
            // called.
            return Conversions.Convert(_factory.GetTaxonomyPages(keywordKeyword.Wrapped, includeBranchedFacets));
        }

        /// <summary>Returns all published pages in current publication which are associated with all given keywords.
        /// For example, if keywords "Gender/Male", "Age/10-15" are provided, all pages tagged by these keywords will be returned.</summary>
        /// <param name="keywordKeywords">Keywords whose associated pages will be loaded.</param>
        /// <param name="includeBranchedFacets">if set to <c>true</c> [include branched facets].</param>
        public IPageMeta[] GetTaxonomyPages(Keyword[] keywordKeywords, bool includeBranchedFacets)
        {
            // The wrapper keywords are converted to library keywords before the call.
            return Conversions.Convert(_factory.GetTaxonomyPages(Conversions.Convert(keywordKeywords), includeBranchedFacets));
        }

        /// <summary>
        /// Use this method to get a list of keywords associated with the pages or/and the page's taxonomy keywords. The context keyword gives 
        /// additional scope to the search with respect to the given taxonomy.
        /// The context keyword defines the taxonomy from which to get the keywords. For example, get keywords from the taxonomy age. 
        /// If no context keyword is provided, all keywords from the first taxonomy will be returned. This is dangerous as the first taxonomy might be a standard taxonomy like Core or filter taxonomy. 
        /// Filter taxonomy might contain lots of configuration keywords which might not be tagged to the content. 
        /// If no context keyword is provided and the pages are in multiple publications with different taxonomies then this method returns nothing. 
        /// Getting keywords without a context keyword could result into unnecessary errors.
        /// </summary>
        /// <param name="pageUris">URIs for which the keywords will be loaded</param>
        /// <param name="contextKeyword">The context keyword.</param>
        /// <param name="taxonomyFilter">A TaxonomyFilter object</param>
        /// <returns>All keywords from the first taxonomy will be returned</returns>
        public Keyword[] GetTaxonomyKeywords(string[] pageUris, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter)
        {
            // Delegates with a null taxonomy URI, so no taxonomy restriction is passed down.
            return GetTaxonomyKeywords(null, pageUris, contextKeyword, taxonomyFilter);
        }

        /// <summary>
        /// Use this method to get a list of keywords associated with the page or/and the page's taxonomy keywords. The context keyword gives 
        /// additional scope to the search with respect to the given taxonomy.
        /// The context keyword defines the taxonomy from which to get the keywords. For example, get keywords from the taxonomy age. 
        /// If no context keyword is provided, all keywords from the first taxonomy will be returned. This is dangerous as the first taxonomy might be a standard taxonomy like Core or filter taxonomy. 
        /// Filter taxonomy might contain lots of configuration keywords which might not be tagged to the content. 
        /// If no context keyword is provided and the pages are in multiple publications with different taxonomies then this method returns nothing. 
        /// Getting keywords without a context keyword could result into unnecessary errors.
        /// </summary>
        /// <param name="taxonomyUri">Taxonomy name.</param>
        /// <param name="pageUris">URIs for which keyword will be loaded</param>
        /// <param name="contextKeyword">The context keyword.</param>
        /// <param name="taxonomyFilter">A TaxonomyFilter object</param>
        /// <returns>All keywords from the first taxonomy will be returned</returns>
        public Keyword[] GetTaxonomyKeywords(string taxonomyUri, string[] pageUris, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter)
        {
            // taxonomyFilter.Wrapped is dereferenced, so the filter must not be null.
            return Conversions.Convert(_factory.GetTaxonomyKeywords(taxonomyUri, pageUris, Conversions.Convert(contextKeyword), taxonomyFilter.Wrapped));
        }

        /// <summary>
        /// Use this method to get a list of keywords associated with the page or/and the page's taxonomy keywords. The context keyword gives 
        /// additional scope to the search with respect to the given taxonomy.
        /// The context keyword defines the taxonomy from which to get the keywords. For example, get keywords from the taxonomy age. 
        /// If no context keyword is provided, all keywords from the first taxonomy will be returned. This is dangerous as the first taxonomy might be a standard taxonomy like Core or filter taxonomy. 
        /// Filter taxonomy might contain lots of configuration keywords which might not be tagged to the content. 
        /// If no context keyword is provided and the pages are in multiple publications with different taxonomies then this method returns nothing. 
        /// Getting keywords without a context keyword could result into unnecessary errors.
        /// </summary>
        /// <param name="pageUri">URI for which the keywords will be loaded.</param>
        /// <param name="contextKeyword">The context keyword.</param>
        /// <param name="taxonomyFilter">A TaxonomyFilter object</param>
        /// <returns>All keywords from the first taxonomy will be returned</returns>
        public Keyword[] GetTaxonomyKeywords(string pageUri, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter)
        {
            // Single-page form; like the array overload, it passes a null taxonomy URI.
            return GetTaxonomyKeywords(null, pageUri, contextKeyword, taxonomyFilter);
        }

        /// <summary>
        /// Use this method to get a list of keywords associated with the page or/and the page's taxonomy keywords. The context keyword gives 
        /// additional scope to the search with respect to the given taxonomy.
        /// The context keyword defines the taxonomy from which to get the keywords. For example, get keywords from the taxonomy age. 
        /// If no context keyword is provided, all keywords from the first taxonomy will be returned. This is dangerous as the first taxonomy might be a standard taxonomy like Core or filter taxonomy. 
        /// Filter taxonomy might contain lots of configuration keywords which might not be tagged to the content. 
        /// If no context keyword is provided and the pages are in multiple publications with different taxonomies then this method returns nothing. 
        /// Getting keywords without a context keyword could result into unnecessary errors.
        /// </summary>
        /// <param name="taxonomyUri">Taxonomy name.</param>
        /// <param name="pageUri">URI for which the keywords will be loaded.</param>
        /// <param name="contextKeyword">The context keyword.</param>
        /// <param name="taxonomyFilter">A TaxonomyFilter object</param>
        /// <returns>All keywords from the first taxonomy will be returned</returns>
        public Keyword[] GetTaxonomyKeywords(string taxonomyUri, string pageUri, Keyword[] contextKeyword, TaxonomyFilter taxonomyFilter)
        {
            // Same rules as the array form: the filter must not be null and the context keywords
            // are converted first.
            return Conversions.Convert(_factory.GetTaxonomyKeywords(taxonomyUri, pageUri, Conversions.Convert(contextKeyword), taxonomyFilter.Wrapped));
        }

        /// <summary>
        /// Maps a null lookup result to null, so callers can test for a missing page.
        /// </summary>
        internal IPageMeta Wrap(Garletor.Web.Delivery.Model.Meta.IPageMeta o)
        {
            if (o == null)
            {
                return null;
            }

            // The result is returned through the IPageMeta interface, not the sealed PageMeta
            // class.
            return new PageMeta(o);
        }

        /// <summary>
        /// Implementation of the Dispose method to dispose any library specific resources. 
        /// </summary>
        public void Dispose()
        {
        }
    }
}
