using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.Model.Taxonomies;
using Garletor.Web.Delivery.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using Garletor.Web.Delivery.Broker.Querying.Criteria;
using Garletor.Web.Delivery.Broker.Querying.Criteria.Content;
using Garletor.Web.Delivery.Dynamic.Taxonomies;
using Garletor.Web.Delivery.Dynamic.Taxonomies.Filters;

namespace Garletor.Web.Delivery.Dynamic
{
    /// <summary>
    /// Reads component presentations and their taxonomy keywords for one publication fixed at
    /// construction.
    /// </summary>
    public class ComponentPresentationFactory : IComponentPresentationFactory
    {
        private int _publicationId;

        /// <summary>
        /// Constructor provided to allow querying Component Presentations by ItemURI without having to
        /// pass an ItemURI to all the Component Presentation methods 
        /// </summary>
        /// <param name="itemURI"></param>
        public ComponentPresentationFactory(string itemURI)
        {
            // A URI that fails to parse is only logged, which leaves _publicationId at 0 for every
            // later call.
            try
            {
                //attempt to derive the publication by assuming the itemURI passed is a component etc
                _publicationId = new TcmUri(itemURI).PublicationId;
                //if this is zero, assume it is a publication
                if (_publicationId == 0)
                {
                    // For a URI such as tcm:0-5-1 the publication part is 0, so the item id 5 is
                    // used as the publication id.
                    _publicationId = new TcmUri(itemURI).ItemId;
                }
            }
            catch (Exception e)
            {
                Logger.Error(String.Format("Could not parse URI: {0}", itemURI), e);
            }

        }

        /// <summary>
        /// Constructor for a Component Presentation Factory which can be initiated be just passing in a publicationId.
        /// </summary>
        /// <param name="publicationId">The publication in which the Component Presentation is published.</param>
        public ComponentPresentationFactory(int publicationId)
        {
            _publicationId = publicationId;
        }

        /// <summary>
        /// Method GetComponentPresentation() is used to retrieve the Component Presentation of
        /// a Component.  The method requires both a component id and the id of the template used to publish the component.
        /// </summary>
        /// <param name="componentId">
        /// The component id of interest.
        /// </param>
        /// <param name="templateId">
        /// The template id of interest.
        /// </param>
        /// <returns>
        /// A Component Presentation object if the component is published using the specified template, or null if not.
        /// </returns>
        public IComponentPresentation GetComponentPresentation(int componentId, int templateId)
        {
            return GetComponentPresentation(_publicationId, componentId, templateId);
        }

        /// <summary>
        /// Method GetComponentPresentation() is used to retrieve the Component Presentation of
        /// a Component using its URI.
        /// The method requires both a component id and the id of the template used to publish the component.
        /// </summary>
        /// <param name="componentURI">
        /// URI of the component.
        /// </param>
        /// <param name="templateURI">
        /// URI of the template.
        /// </param>
        /// <returns>
        /// A Component Presentation object if the component is published using the specified template, or null if not.
        /// </returns>
        public IComponentPresentation GetComponentPresentation(string componentURI, string templateURI)
        {
            TcmUri tcmComponentURI;
            TcmUri tcmTemplateURI;
            try
            {
                string strComponentURI = componentURI;

                tcmComponentURI = new TcmUri(strComponentURI);
                tcmTemplateURI = new TcmUri(templateURI);

                // The publication comes from the component URI rather than from this factory; only
                // the item id of the template URI is used.
                return GetComponentPresentation(tcmComponentURI.PublicationId, tcmComponentURI.ItemId, tcmTemplateURI.ItemId);
            }
			catch (NotSupportedException)
			{
				throw; 
			}
			catch (Exception e)
            {
                Logger.Error(String.Format("Could not parse URIs: {0} {1}", componentURI, templateURI), e);
                return null;
            }
        }

        /// <summary>
        /// Method GetTaxonomyComponentPresentation() is used to retrieve the Component Presentations of component
        /// which are in a taxonomy.
        /// </summary>
        /// <param name="taxonomyKeyword">The taxonomy </param>
        /// <param name="templateURI"></param>
        /// <param name="includeBranchedKeywords">
        /// Indicates whether the query should be executed against the whole taxonomy tree.
        /// If false, the query will only use the specified Keyword, as opposed the Keyword's subtree.
        /// </param>
        /// <returns>
        /// A Component Presentation object if the component is published using the specified template, or null if not.
        /// </returns>
        public IComponentPresentation[] GetTaxonomyComponentPresentations(IKeyword taxonomyKeyword, string templateURI, bool includeBranchedKeywords)
        {
            return GetTaxonomyComponentPresentations(new[] { taxonomyKeyword }, templateURI, includeBranchedKeywords);
        }

        /// <summary>
        /// Method GetTaxonomyComponentPresentation() is used to retrieve the Component Presentations of components
        /// which are in taxonomies.
        /// </summary>
        /// <param name="taxonomyKeywords"></param>
        /// <param name="templateURI"></param>
        /// <param name="includeBranchedKeywords">
        /// Indicates whether the query should be executed against the whole taxonomy tree.
        /// If false, the query will only use the specified Keyword, as opposed the Keyword's subtree.
        /// </param>
        /// <returns>
        /// A Component Presentation object if the component is published using the specified template, or null if not.
        /// </returns>
        public IComponentPresentation[] GetTaxonomyComponentPresentations(IKeyword[] taxonomyKeywords, string templateURI, bool includeBranchedKeywords)
        {
            // Components the template is not published with come back as null and are left out, so
            // the array can be shorter than the set of tagged components.
            var relationManager = new TaxonomyRelationManager();

            // Restricts the taxonomy lookup to components, so other tagged item types are not
            // returned.
            IBrokerCriteria criteria = new ItemTypeCriteria(ItemTypes.COMPONENT);
            var componentsURIs = relationManager.GetTaxonomyContent(taxonomyKeywords, includeBranchedKeywords, criteria);

            var list = new List<IComponentPresentation>();

            foreach (var componentURI in componentsURIs)
            {
                var componentPresentation = GetComponentPresentation(componentURI, templateURI);
                if (componentPresentation != null)
                {
                    list.Add(componentPresentation);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Method GetTaxonomyKeywords() is used to retrieve the keywords which belong to a specific taxonomy and that are
        /// applied on a component.
        /// </summary>
        /// <param name="componentURI">
        /// URI of the component.
        /// </param>
        /// <param name="contextKeywords">
        /// List containing the URIs of keywords which must be applied to the component results. If no context
        /// is needed, simply pass null. 
        /// </param>
        /// <param name="taxonomyFilter">
        /// The filter configuration.
        /// </param>
        /// <returns>
        /// A Keyword array.
        /// </returns>
        public IKeyword[] GetTaxonomyKeywords(string componentURI, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter)
        {
            return GetTaxonomyKeywords(null, new[] { componentURI }, contextKeywords, taxonomyFilter);
        }

        /// <summary>
        /// Method GetTaxonomyKeywords() is used to retrieve the keywords which belong to a specific taxonomy and that are
        /// applied to the given component URIs.
        /// </summary>
        /// <param name="componentURIs">
        /// URIs of components.
        /// </param>
        /// <param name="contextKeywords">
        /// List containing the URIs of keywords which must be applied to the component results. If no context
        /// is needed, simply pass null.
        /// </param>
        /// <param name="taxonomyFilter">
        /// The filter configuration.
        /// </param>
        /// <returns>
        /// A Keyword array.
        /// </returns>
        public IKeyword[] GetTaxonomyKeywords(string[] componentURIs, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter)
        {
            return GetTaxonomyKeywords(null, componentURIs, contextKeywords, taxonomyFilter);
        }

        /// <summary>
        /// Method GetTaxonomyKeywords() is used to retrieve the keywords which belong to a specific taxonomy and that are
        /// applied on a component.
        /// </summary>
        /// <param name="taxonomyURI">
        /// URI of the taxonomy. If a non-empty string is passed, the method will return only keywords from the specified
        /// taxonomy. Otherwise, no filtering is done based on the taxonomyURI.
        /// </param>
        /// <param name="componentURI">
        /// URI of the component.
        /// </param>
        /// <param name="contextKeywords">
        /// List containing the URIs of keywords which must be applied to the component results. If no context
        /// is needed, simply pass null. 
        /// </param>
        /// <param name="taxonomyFilter">
        /// The filter configuration.
        /// </param>
        /// <returns>
        /// A Keyword array.
        /// </returns>
        public IKeyword[] GetTaxonomyKeywords(string taxonomyURI, string componentURI, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter)
        {
            return GetTaxonomyKeywords(taxonomyURI, new[] { componentURI }, contextKeywords, taxonomyFilter);
        }

        /// <summary>
        /// Method GetTaxonomyKeywords() is used to retrieve the keywords which belong to a specific taxonomy and that are
        /// applied to the given component URIs.
        /// </summary>
        /// <param name="taxonomyURI">
        /// URI of the taxonomy. If a non-empty string is passed, the method will return only keywords from the specified
        /// taxonomy. Otherwise, no filtering is done based on the taxonomyURI.
        /// </param>
        /// <param name="componentURIs">
        /// URIs of components.
        /// </param>
        /// <param name="contextKeywords">
        /// List containing the URIs of keywords which must be applied to the component results. If no context
        /// is needed, simply pass null.
        /// </param>
        /// <param name="taxonomyFilter">
        /// The filter configuration.
        /// </param>
        /// <returns>
        /// A Keyword array.
        /// </returns>
        public IKeyword[] GetTaxonomyKeywords(string taxonomyURI, string[] componentURIs, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter)
        {
            var relationManager = new TaxonomyRelationManager();
            return relationManager.GetTaxonomyKeywords(taxonomyURI, componentURIs, contextKeywords, taxonomyFilter, ItemTypes.COMPONENT);
        }

        /// <summary>
        /// Method GetComponentPresentation() is used to retrieve the Component Presentation of
        /// a Component.  The method requires publication, component, and template numerical ids.
        /// </summary>
        /// <param name="publicationId">
        /// The publicationId in which the component resides
        /// </param>
        /// <param name="componentId">
        /// The component id of interest.
        /// </param>
        /// <param name="templateId">
        /// The template id of interest.
        /// </param>
        /// <returns>
        /// A Component Presentation object if the component is published using the specified template, or null if not.
        /// </returns>
        public IComponentPresentation GetComponentPresentation(int publicationId, int componentId, int templateId)
        {
            // The content comes first and the metadata second; when the content is missing no
            // metadata is fetched and null is returned.
            try
            {
                //this odata invocation is responsible for fetching the content portion of a component presentation
                var odataQuery = new ODataV4ClientFunction("GetComponentPresentationFunctionImport");
                odataQuery.CacheRegion = CacheRegions.REGION;
                odataQuery.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, publicationId, false, AbstractODataRequest.QuotingMethod.NONE);
                odataQuery.WithParam(ContentServiceClientConstants.QUERY_PARAM_COMPONENT_ID, componentId, false, AbstractODataRequest.QuotingMethod.NONE);
                odataQuery.WithParam(ContentServiceClientConstants.QUERY_PARAM_COMPONENT_TEMPLATE_ID, templateId, false, AbstractODataRequest.QuotingMethod.NONE);

                var componentPresentation = ContentServiceProvider.Instance.ServiceClient
                    .Execute<Garletor.Web.Delivery.ContentService.ComponentPresentation>(odataQuery)
                    .FirstOrDefault();

                if (componentPresentation != null)
                {
                    //fetch the metadata portion of a component presentation
                    ComponentPresentationMeta compPresentationMeta = ExecuteComponentPresentationMetaDAOMethod(publicationId, "findByPrimaryKey", new object[] { componentPresentation.PublicationId, componentPresentation.ComponentId, componentPresentation.ComponentTemplateId })
                        .FirstOrDefault();

                    componentPresentation.Meta = compPresentationMeta;

                    return ModelFactory.ComponentPresentation(componentPresentation);
                }
            }
            catch (NotSupportedException)
            {
                throw;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Any failure other than the two rethrown types is logged and reported as null,
                // the same as not found.
                Logger.Error(String.Format("Failed to get component presentation with pubId:{0} compId:{1} templateId:{2}", publicationId, componentId, templateId), e);
            }
            return null;
        }

        /// <summary>
        /// Method GetComponentPresentationWithHighestPriority() is used to retrieve the Component Presentation of
        /// a Component which has the highest priority.
        /// </summary>
        /// <param name="componentId">
        /// The component id of interest.
        /// </param>
        /// <returns>
        /// A Component Presentation object if the component has at least one component presentation, or
        /// null if not.
        /// </returns>
        public IComponentPresentation GetComponentPresentationWithHighestPriority(int componentId)
        {
            // Each of the priority and format lookups finds the metadata row first, then loads the
            // full presentation through GetComponentPresentation.
            return RetrieveComponentPresentation(_publicationId, "getComponentPresentationWithHighestPriority", new object[] { _publicationId, componentId });
        }

        /// <summary>
        /// Method GetComponentPresentationWithHighestPriority() is used to retrieve the Component Presentation of
        /// a Component which has the highest priority.
        /// </summary>
        /// <param name="componentURI">
        /// The component URI of interest.
        /// </param>
        /// <returns>
        /// A Component Presentation object if the component has at least one component presentation, or
        /// null if not.
        /// </returns>
        public IComponentPresentation GetComponentPresentationWithHighestPriority(string componentURI)
        {
            // Only the item id of the URI is used; the publication stays the one this factory
            // holds.
            try
            {
                TcmUri tcmComponentURI = new TcmUri(componentURI);
                return GetComponentPresentationWithHighestPriority(tcmComponentURI.ItemId);
            }
			catch (NotSupportedException)
			{
				throw; 
			}
			catch (Exception e)
            {
                Logger.Error("Unable to parse the given ComponentURI", e);
            }
            return null;
        }

        /// <summary>
        /// Method GetComponentPresentationWithLowestPriority() is used to retrieve the Component Presentation of
        /// a Component which has the lowest priority.
        /// </summary>
        /// <param name="componentId">
        /// The component id of interest.
        /// </param>
        /// <returns>
        /// A Component Presentation object if the component has at least one component presentation, or
        /// null if not.
        /// </returns>
        public IComponentPresentation GetComponentPresentationWithLowestPriority(int componentId)
        {
            return RetrieveComponentPresentation(_publicationId, "getComponentPresentationWithLowestPriority", new object[] { _publicationId, componentId });
        }

        /// <summary>
        /// Method GetComponentPresentationWithLowestPriority() is used to retrieve the Component Presentation of
        /// a Component which has the lowest priority.
        /// </summary>
        /// <param name="componentURI">
        /// The component URI of interest.
        /// </param>
        /// <returns>
        /// A Component Presentation object if the component has at least one component presentation, or
        /// null if not.
        /// </returns>
        public IComponentPresentation GetComponentPresentationWithLowestPriority(string componentURI)
        {
            try
            {
                TcmUri tcmComponentURI = new TcmUri(componentURI);
                return GetComponentPresentationWithLowestPriority(tcmComponentURI.ItemId);
            }
			catch (NotSupportedException)
			{
				throw; 
			}
			catch (Exception e)
            {
                Logger.Error("Unable to parse the given ComponentURI", e);
            }
            return null;
        }

        /// <summary>
        /// Method GetComponentPresentationWithPriority() is used to retrieve the Component Presentation of
        /// a Component presentation according to the given numeric priority.
        /// </summary>
        /// <param name="componentId">
        /// The component id of interest.
        /// </param>
        /// <param name="priority">
        /// A numeric priority value corresponding to the priority of the template desired.
        /// </param>
        /// <returns>
        /// A Component Presentation object if the component has at least one component presentation matching the given priority,
        /// or null if not.
        /// </returns>
        public IComponentPresentation GetComponentPresentationWithPriority(int componentId, int priority)
        {
            return RetrieveComponentPresentation(_publicationId, "getComponentPresentationWithPriority", new object[] { _publicationId, componentId, priority });
        }

        /// <summary>
        /// Method GetComponentPresentationWithPriority() is used to retrieve the Component Presentation of
        /// a Component presentation according to the given numeric priority.
        /// </summary>
        /// <param name="componentURI">
        /// The component URI of interest.
        /// </param>
        /// <param name="templatePriority">
        /// A numeric priority value corresponding to the priority of the template desired.
        /// </param>
        /// <returns>
        /// A Component Presentation object if the component has at least one component presentation matching the given priority,
        /// or null if not.
        /// </returns>
        public IComponentPresentation GetComponentPresentationWithPriority(string componentURI, int templatePriority)
        {
            try
            {
                TcmUri tcmComponentURI = new TcmUri(componentURI);
                return GetComponentPresentationWithPriority(tcmComponentURI.ItemId, templatePriority);
            }
			catch (NotSupportedException)
			{
				throw; 
			}
			catch (Exception e)
            {
                Logger.Error("Unable to parse the given ComponentURI", e);
            }
            return null;
        }

        /// <summary>
        /// The format string is passed to the service unchanged.
        /// </summary>
        public IComponentPresentation GetComponentPresentationWithOutputFormat(int componentId, String formatString)
        {
            return RetrieveComponentPresentation(_publicationId, "getComponentPresentationWithOutputFormat", new object[] { _publicationId, componentId, formatString });
        }

        /// <summary>
        /// Method GetComponentPresentationWithOutputFormat() is used to retrieve the Component Presentation of
        /// a Component with a given output format.  Typical uses would be to retrieve the 'raw' published
        /// content (e.g. HTML or XML) or binary content.
        /// </summary>
        /// <param name="componentURI">
        /// The component URI of interest.
        /// </param>
        /// <param name="formatString">
        /// One of the OutputFormats - CONTENT, METADATA, PAGEMETA, RENDEREDCONTENT, RENDEREDCONTENTWITHMETADATA, AUTO or COMPONENT.
        /// </param>
        /// <returns>
        /// A Component Presentation object if the component has at least one component presentation matching the given priority,
        /// or null if not.
        /// </returns>
        public IComponentPresentation GetComponentPresentationWithOutputFormat(string componentURI, String formatString)
        {
            try
            {
                TcmUri tcmComponentURI = new TcmUri(componentURI);
                return GetComponentPresentationWithOutputFormat(tcmComponentURI.ItemId, formatString);
            }
			catch (NotSupportedException)
			{
				throw; 
			}
			catch (Exception e)
            {
                Logger.Error("Unable to parse the given ComponentURI", e);
            }
            return null;
        }


        /// <summary>
        /// Method FindAllComponentPresentations() will return a list of all components presentations with a given component ID.
        /// </summary>
        /// <param name="componentId">The ID for the component.</param>
        /// <returns>A List of all component presentations for the given component.</returns>
        public List<IComponentPresentation> FindAllComponentPresentations(int componentId)
        {
            return FindAllComponentPresentations(_publicationId, componentId);
        }

        /// <summary>
        /// Method FindAllComponentPresentations() will return a list of all components presentations with a given component ID.
        /// </summary>
        /// <param name="publicationId">The ID for the publication to use.</param>
        /// <param name="componentId">The ID for the component.</param>
        /// <returns>A List of all component presentations for the given component.</returns>
        public List<IComponentPresentation> FindAllComponentPresentations(int publicationId, int componentId)
        {
            // The metadata is fetched under this factory's publication, while the lookup
            // parameters and the later content fetch use the publicationId argument.
            var allComponentsPresentations = ExecuteComponentPresentationMetaDAOMethod(_publicationId, "findByComponent", new object[] { publicationId, componentId });

            // Entries whose content fetch fails stay in the list as null; only null metadata rows
            // are dropped.
            return allComponentsPresentations.Where(x => x != null)
                .Select(x => GetComponentPresentation(publicationId, componentId, x.ComponentTemplateId))
                .ToList();
        }

        /// <summary>
        /// Method FindAllComponentPresentations() will return a list of all components presentations with a given component ID.
        /// </summary>
        /// <param name="componentURI">The URI of the component.</param>
        /// <returns>A List of all component presentations for the given component.</returns>
        public List<IComponentPresentation> FindAllComponentPresentations(string componentURI)
        {
            try
            {
                TcmUri tcmComponentURI = new TcmUri(componentURI);
                return FindAllComponentPresentations(tcmComponentURI.PublicationId, tcmComponentURI.ItemId);
            }
			catch (NotSupportedException)
			{
				throw; 
			}
			catch (Exception e)
            {
                Logger.Error("Unable to parse the passed componentURI", e);
            }

            // A URI that fails to parse yields an empty list, not null.
            return new List<IComponentPresentation>();
        }

        /// <summary>
        /// Calls a named metadata lookup on the service, with the method name quoted and its
        /// arguments sent as JSON; unlike the other requests it sets no cache region.
        /// </summary>
        private List<ComponentPresentationMeta> ExecuteComponentPresentationMetaDAOMethod(int publicationId, string methodName, object[] parameters)
        {
            var odataAction = new ODataV4ClientAction("GetComponentPresentationMetaActionImport", true);
            odataAction.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, publicationId);
            odataAction.WithParam(ContentServiceClientConstants.QUERY_PARAM_CP_META_DAO_METHOD_NAME, methodName, false, AbstractODataRequest.QuotingMethod.FORCE);
            odataAction.WithParam(ContentServiceClientConstants.QUERY_PARAM_CP_META_DAO_PARAMETERS, Json.Serialize(parameters, null));

            return ContentServiceProvider.Instance.ServiceClient.Execute<ComponentPresentationMeta>(odataAction).ToList();
        }

        private IComponentPresentation RetrieveComponentPresentation(int paramPublicationId, string methodName, object[] parameters)
        {
            var model = ExecuteComponentPresentationMetaDAOMethod(paramPublicationId, methodName, parameters)
                .FirstOrDefault();
            if (model != null)
            {
                // The content is loaded from this factory's publication, whatever publication the
                // metadata row names.
                return GetComponentPresentation(_publicationId, model.ComponentId, model.ComponentTemplateId);
            }
            return null;
        }
    }
}
