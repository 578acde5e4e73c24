using System.Collections.Generic;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.Model.Taxonomies;
using Garletor.Web.Delivery.Dynamic.Taxonomies.Filters;

namespace Garletor.Web.Delivery.Dynamic.Meta
{
    /// <summary>
    /// Defines a contract for retrieving component presentation meta
    /// </summary>
    public interface IComponentPresentationMetaFactory
    {
        /// <summary>
        /// Get component presentation meta matching the specified component and component template
        /// 
        /// Publication id comes from the publication setting per factory.
        /// </summary>
        /// <param name="componentId">component id</param>
        /// <param name="componentTemplateId">component template id</param>
        /// <returns>IComponentPresentationMeta instance otherwise null if nothing found for the specified component and component template</returns>
        IComponentPresentationMeta GetMeta(int componentId, int componentTemplateId);

        /// <summary>
        /// Get component presentation meta matching the specified component and component template URIs
        /// </summary>
        /// <param name="componentURI">component tcm uri</param>
        /// <param name="componentTemplateURI">componentTemplate tcm uri</param>
        /// <returns>IComponentPresentationMeta instance otherwise null if nothing found for the specified component and component template</returns>
        IComponentPresentationMeta GetMeta(string componentURI, string componentTemplateURI);

        /// <summary>
        /// Get component presentation meta matching the specified component URI
        /// </summary>
        /// <param name="componentURI">component tcm uri</param>
        /// <returns>IList of matching IComponentPresentationMeta meta, empty list of none were found</returns>
        IList<IComponentPresentationMeta> GetMetaByComponent(string componentURI);

        /// <summary>
        /// Get component presentation meta by taxonomies
        /// </summary>
        /// <param name="taxonomyKeyword">taxonomy keyword used for searching for component presentation meta</param>
        /// <param name="templateURI">template URI used for searching for component presentation meta</param>
        /// <param name="includeBranchedKeywords">includes or not branched keywords in the search</param>
        /// <returns>list of IComponentPresentationMeta instances</returns>
        IComponentPresentationMeta[] GetTaxonomyComponentPresentationMetas(IKeyword taxonomyKeyword, string templateURI, bool includeBranchedKeywords);

        /// <summary>
        /// Get component presentation meta by taxonomies
        /// </summary>
        /// <param name="taxonomyKeywords">taxonomy keyword used for searching for component presentation meta</param>
        /// <param name="templateURI">template URI used for searching for component presentation meta</param>
        /// <param name="includeBranchedKeywords">includes or not branched keywords in the search</param>
        /// <returns>list of IComponentPresentationMeta instances</returns>
        IComponentPresentationMeta[] GetTaxonomyComponentPresentationMetas(IKeyword[] taxonomyKeywords, string templateURI, bool includeBranchedKeywords);

        /// <summary>
        /// Get potential taxonomy keyword for a specific taxonomy where the provided component is classified with.
        /// The context keywords list is sent to the Service and filters the potential keywords:
        /// In case no branched keywords are present in the list the service only searches for keywords on the same level as the specified keywords, default taxonomy for the search is the first keyword of the list
        /// In case of branched keywords the service searches for keywords in all branched taxonomies
        /// </summary>
        /// <param name="componentURI">component for which you want to search potential taxonomy keywords</param>
        /// <param name="contextKeywords">context keyword list for the potential taxonomy keywords retrieval, if you pass null then no filtering is set for the search</param>
        /// <param name="taxonomyFilter">taxonomyFilter for finalizing the potential taxonomy keywords filtering</param>
        /// <returns>list of IKeyword instances, return an empty list if no content/taxonomy keywords were found</returns>
        IKeyword[] GetTaxonomyKeywords(string componentURI, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter);

        /// <summary>
        /// Get potential taxonomy keyword for a specific taxonomy where the provided components are classified with.
        /// The context keywords list is sent to the Service and filters the potential keywords:
        /// In case no branched keywords are present in the list the service only searches for keywords on the same level as the specified keywords, default taxonomy for the search is the first keyword of the list
        /// In case of branched keywords the service searches for keywords in all branched taxonomies
        /// </summary>
        /// <param name="componentURIs">components for which you want to search potential taxonomy keywords</param>
        /// <param name="contextKeywords">context keyword list for the potential taxonomy keywords retrieval, if you pass null then no filtering is set for the search</param>
        /// <param name="taxonomyFilter">taxonomyFilter for finalizing the potential taxonomy keywords filtering</param>
        /// <returns>list of IKeyword instances otherwise an empty array if no keywords are found matching the specified component ids</returns>
        IKeyword[] GetTaxonomyKeywords(string[] componentURIs, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter);

        /// <summary>
        /// Get potential taxonomy keywords for a specific taxonomy where the provided components are classified with.
        /// The context keywords list is sent to the Service and filters the potential keywords:
        /// In case no branched keywords are present in the list the service only searches for keywords on the same level as the specified keywords, default taxonomy for the search is the first keyword of the list
        /// In case of branched keywords the service searches for keywords in all branched taxonomies
        /// </summary>
        /// <param name="taxonomyURI">tcm uri of the taxonomy for which you want to retrieve the potential keywords</param>
        /// <param name="componentURIs">components for which you want to search potential taxonomy keywords</param>
        /// <param name="contextKeywords">context keyword list for the potential taxonomy keywords retrieval, if you pass null then no filtering is set for the search</param>
        /// <param name="taxonomyFilter">taxonomyFilter for finalizing the potential taxonomy keywords filtering</param>
        /// <returns>list of IKeyword instances otherwise an empty array if no content/taxonomy keywords were found</returns>
        IKeyword[] GetTaxonomyKeywords(string taxonomyURI, string[] componentURIs, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter);

        /// <summary>
        /// Get potential taxonomy keyword for a specific taxonomy tcn where the provided component is classified with.
        /// The context keywords list is sent to the Service and filters the potential keywords:
        /// In case no branched keywords are present in the list the service only searches for keywords on the same level as the specified keywords, if you pass a taxonomyURI then the service only searches in that taxonomy
        /// In case of branched keywords the service searches for keywords in all branched taxonomies
        /// </summary>
        /// <param name="taxonomyURI">tcm uri of the taxonomy for which you want to retrieve the potential keywords</param>
        /// <param name="componentURI">component for which you want to search potential taxonomy keyword</param>
        /// <param name="contextKeywords">context keyword list for the potential taxonomy keywords retrieval, if you pass null then no filtering is set for the search</param>
        /// <param name="taxonomyFilter">taxonomyFilter for finalizing the potential taxonomy keywords filtering</param>
        /// <returns>list of IKeyword instances otherwise an empty array if none were found matching the component id</returns>
        IKeyword[] GetTaxonomyKeywords(string taxonomyURI, string componentURI, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter);
    }
}
