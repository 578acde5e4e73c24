using System.Collections.Generic;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.Model.Taxonomies;
using Garletor.Web.Delivery.Dynamic.Taxonomies.Filters;

namespace Garletor.Web.Delivery.Dynamic
{
    /// <summary>
    /// Defines a component presentation factory contract
    /// </summary>
    public interface IComponentPresentationFactory
    {
        /// <summary>
        /// Get IComponentPresentation for the specified componentId and templateId
        /// </summary>
        /// <param name="componentId">component item id</param>
        /// <param name="templateId">component template item id</param>
        /// <returns>IComponentPresentation instance otherwise null if nothing found for the specified ids</returns>
        IComponentPresentation GetComponentPresentation(int componentId, int templateId);

        /// <summary>
        /// Get IComponentPresentation for the specified componentURI and templateURI
        /// </summary>
        /// <param name="componentURI">component tcm uri</param>
        /// <param name="templateURI">component template tcm uri</param>
        /// <returns>IComponentPresentation instance otherwise null if nothing found for the specified ids</returns>
        IComponentPresentation GetComponentPresentation(string componentURI, string templateURI);

        /// <summary>
        /// Get taxonomy component presentations for the taxonomy keyword and template
        /// </summary>
        /// <param name="taxonomyKeyword">taxonomy keyword used for searching for component presentations</param>
        /// <param name="templateURI">template URI used for searching for component presentations</param>
        /// <param name="includeBranchedKeywords">includes or not branched keywords in the search</param>
        /// <returns>list of IComponentPresentation instances</returns>
        IComponentPresentation[] GetTaxonomyComponentPresentations(Model.Taxonomies.IKeyword taxonomyKeyword, string templateURI, bool includeBranchedKeywords);

        /// <summary>
        /// Get taxonomy component presentations for the taxonomy keyword and template
        /// </summary>
        /// <param name="taxonomyKeywords">taxonomy keywords used for searching for component presentations</param>
        /// <param name="templateURI">template URI used for searching for component presentations</param>
        /// <param name="includeBranchedKeywords">includes or not branched keywords in the search</param>
        /// <returns>list of IComponentPresentation instances</returns>
        IComponentPresentation[] GetTaxonomyComponentPresentations(Model.Taxonomies.IKeyword[] taxonomyKeywords, string templateURI, bool includeBranchedKeywords);
        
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
        /// In case no branched keywords are present in the list the service only searches for keywords on the same level as the specified keywords, if you pass a taxonomyURI then the service only searches in that taxonomy
        /// In case of branched keywords the service searches for keywords in all branched taxonomies
        /// </summary>
        /// <param name="taxonomyURI">tcm uri of the taxonomy for which you want to retrieve the potential keywords</param>
        /// <param name="componentURIs">components for which you want to search potential taxonomy keywords</param>
        /// <param name="contextKeywords">context keyword list for the potential taxonomy keywords retrieval, if you pass null then no filtering is set for the search</param>
        /// <param name="taxonomyFilter">taxonomyFilter for finalising the potential taxonomy keywords filtering</param>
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

        /// <summary>
        /// Get component presentation for the specified component id and template id
        /// 
        /// Initialized publication id is used as component publication id
        /// </summary>
        /// <param name="publicationId">publication id in which component is published in</param>
        /// <param name="componentId">component item id</param>
        /// <param name="templateId">component template item id</param>
        /// <returns>IComponentPresentation instance otherwise null if nothing found for the specified ids</returns>
        IComponentPresentation GetComponentPresentation(int publicationId, int componentId, int templateId);

        /// <summary>
        /// Get component presentation with the highest priority for the specified component id
        /// </summary>
        /// <param name="componentId">component item id</param>
        /// <returns>IComponentPresentation instance otherwise null if nothing found for the specified component id</returns>
        IComponentPresentation GetComponentPresentationWithHighestPriority(int componentId);

        /// <summary>
        /// Get component presentation with the highest priority for the specified component URI
        /// </summary>
        /// <param name="componentURI">component tcm uri</param>
        /// <returns>IComponentPresentation instance otherwise null if nothing found for the specified component id</returns>
        IComponentPresentation GetComponentPresentationWithHighestPriority(string componentURI);

        /// <summary>
        /// Get component presentation with the lowest priority for the specified component id
        /// </summary>
        /// <param name="componentId">component item id</param>
        /// <returns>IComponentPresentation instance otherwise null if nothing found for the specified component id</returns>
        IComponentPresentation GetComponentPresentationWithLowestPriority(int componentId);

        /// <summary>
        /// Get component presentation with the lowest priority for the specified component URI
        /// </summary>
        /// <param name="componentURI">component tcm uri</param>
        /// <returns>IComponentPresentation instance otherwise null if nothing found for the specified component id</returns>
        IComponentPresentation GetComponentPresentationWithLowestPriority(string componentURI);

        /// <summary>
        /// Get component presentation for the specified component id and priority
        /// </summary>
        /// <param name="componentId">component item id</param>
        /// <param name="priority">component presentation priority</param>
        /// <returns>IComponentPresentation instance otherwise null if nothing found for the specified component id and priority</returns>
        IComponentPresentation GetComponentPresentationWithPriority(int componentId, int priority);

        /// <summary>
        /// Get component presentation for the specified component URI and priority
        /// </summary>
        /// <param name="componentURI">component tcm uri</param>
        /// <param name="templatePriority">component template priority</param>
        /// <returns>IComponentPresentation instance otherwise null if nothing found for the specified component id and priority</returns>
        IComponentPresentation GetComponentPresentationWithPriority(string componentURI, int templatePriority);

        /// <summary>
        /// Get component presentation using the specified output format string for the specified component id
        /// </summary>
        /// <param name="componentId">component item id</param>
        /// <param name="formatString">output format, eg html</param>
        /// <returns>IComponentPresentation instance otherwise null if nothing found for the specified component id and output format</returns>
        IComponentPresentation GetComponentPresentationWithOutputFormat(int componentId, string formatString);

        /// <summary>
        /// Get component presentation using the specified output format string for the specified component URI
        /// </summary>
        /// <param name="componentURI">component tcm uri</param>
        /// <param name="formatString">output format, eg html</param>
        /// <returns>IComponentPresentation instance otherwise null if nothing found for the specified component id and output format</returns>
        IComponentPresentation GetComponentPresentationWithOutputFormat(string componentURI, string formatString);

        /// <summary>
        /// Finds all component presentations in all publications for the specified component id
        /// </summary>
        /// <param name="componentId">component item id</param>
        /// <returns>list of found IComponentPresentation instances, return an empty list if nothing found</returns>
        List<IComponentPresentation> FindAllComponentPresentations(int componentId);

        /// <summary>
        /// Finds all component presentations for the specified component and publication
        /// </summary>
        /// <param name="publicationId">publication item id</param>
        /// <param name="componentId">component item id</param>
        /// <returns>list of found IComponentPresentation instances, return an empty list if nothing found</returns>
        List<IComponentPresentation> FindAllComponentPresentations(int publicationId, int componentId);

        /// <summary>
        /// Finds all component presentations for the specified component tcm uri
        /// </summary>
        /// <param name="componentURI">component tcm uri</param>
        /// <returns>list of found IComponentPresentation instances, return an empty list if nothing found</returns>
        List<IComponentPresentation> FindAllComponentPresentations(string componentURI);
    }
}
