/*
 * Declares lookups of page metadata by page id or URL path. It also links pages and taxonomy
 * keywords both ways: keywords give pages, and page URIs give keywords narrowed by context
 * keywords and a filter.
 */
using Garletor.Web.Delivery.Dynamic.Taxonomies.Filters;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.Model.Taxonomies;
using System.Collections.Generic;
namespace Garletor.Web.Delivery.Dynamic.Meta {
    
    
    public interface IPageMetaFactory {
        IPageMeta[] GetTaxonomyPages(IKeyword taxonomyKeyword, bool includeBranchedKeywords);
        
        IPageMeta[] GetTaxonomyPages(IKeyword[] taxonomyKeywords, bool includeBranchedKeywords);
        
        /// <summary>
        /// Each keyword lookup has a single-page and a page-array form, and the later pair also
        /// takes a taxonomy URI first.
        /// </summary>
        IKeyword[] GetTaxonomyKeywords(string pageURI, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter);
        
        IKeyword[] GetTaxonomyKeywords(string[] pageURIS, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter);
        
        IKeyword[] GetTaxonomyKeywords(string taxonomyURI, string pageURI, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter);
        
        IKeyword[] GetTaxonomyKeywords(string taxonomyURI, string[] pageURIS, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter);
        
        IPageMeta GetMeta(int pageId);

        IPageMeta GetMeta(string pageId);

		/// <summary>
		/// With no publication given, this overload returns a list, while the two below return one
		/// meta.
		/// </summary>
		IList<IPageMeta> GetMetaByURL(string urlPath);

		IPageMeta GetMetaByURL(int publicationId, string urlPath);

		IPageMeta GetMetaByURL(string publicationURI, string urlPath);
    }
}
