/*
 * Declares taxonomy access: the taxonomy URIs of a publication, a single keyword by its URI, and
 * overloads that return one keyword for a taxonomy URI. Each overload can be narrowed by a filter,
 * a context string, selected keywords and a formatter.
 */
using Garletor.Web.Delivery.Dynamic.Formatter;
using Garletor.Web.Delivery.Dynamic.Taxonomies.Filters;
using Garletor.Web.Delivery.Model.Taxonomies;
namespace Garletor.Web.Delivery.Dynamic.Taxonomies {
    
    
    public interface ITaxonomyFactory {
        string[] GetTaxonomies(string publicationUri);
        
        IKeyword GetTaxonomyKeywords(string taxonomyUri);
        
        IKeyword GetTaxonomyKeywords(string taxonomyUri, ITaxonomyFormatter taxonomyFormatter);
        
        IKeyword GetTaxonomyKeywords(string taxonomyUri, ITaxonomyFilter taxonomyFilter);
        
        IKeyword GetTaxonomyKeywords(string taxonomyUri, ITaxonomyFilter taxonomyFilter, ITaxonomyFormatter taxonomyFormatter);
        
        /// <summary>
        /// The context string after the filter is named keywordContextUri here, contextElementUri
        /// or contextKeyword in the overloads below.
        /// </summary>
        IKeyword GetTaxonomyKeywords(string taxonomyUri, ITaxonomyFilter taxonomyFilter, string keywordContextUri);
        
        IKeyword GetTaxonomyKeywords(string taxonomyUri, ITaxonomyFilter taxonomyFilter, string contextElementUri, ITaxonomyFormatter taxonomyFormatter);
        
        IKeyword GetTaxonomyKeywords(string taxonomyUri, ITaxonomyFilter taxonomyFilter, string contextKeyword, IKeyword[] selectedKeywords);

        IKeyword GetTaxonomyKeywords(string taxonomyUri, ITaxonomyFilter taxonomyFilter, string contextElementUri, IKeyword[] selectedKeywords, ITaxonomyFormatter taxonomyFormatter);

        IKeyword GetTaxonomyKeyword(string keywordUri);
    }
}
