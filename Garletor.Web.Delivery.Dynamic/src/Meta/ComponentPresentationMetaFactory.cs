using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Web.Delivery.Dynamic;
using Garletor.Web.Delivery.Dynamic.Taxonomies;
using Garletor.Web.Delivery.Dynamic.Taxonomies.Filters;
using Garletor.Web.Delivery.Broker.Querying.Criteria;
using Garletor.Web.Delivery.Broker.Querying.Criteria.Content;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.Model.Taxonomies;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.ContentService;

namespace Garletor.Web.Delivery.Dynamic.Meta
{
    /// <summary>
    /// Meta data dynamic processing for component presentations.
    /// </summary>
    public class ComponentPresentationMetaFactory : AbstractMetaFactory, IComponentPresentationMetaFactory
    {
        private readonly int _publicationId;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="item"></param>
        public ComponentPresentationMetaFactory(string item)
        {
            var tcmUri = TcmUri.FromString(item);
            if (tcmUri != null)
            {
                // Accepts either a publication uri, whose item id is the publication, or an item
                // uri inside a publication; a parsed publication id of 0 marks the first case.
                _publicationId = tcmUri.PublicationId == 0 ? tcmUri.ItemId : tcmUri.PublicationId;
            }
        }
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="publicationId">publication Id</param>
        public ComponentPresentationMetaFactory(int publicationId)
        {
            _publicationId = publicationId;
        }
        #region IComponentPresentationMetaFactory Members

        /// <summary>
        /// Get component presentation meta data
        /// </summary>
        /// <param name="componentId">component id</param>
        /// <param name="componentTemplateId">component template id</param>
        /// <returns>component presentation meta</returns>
        public IComponentPresentationMeta GetMeta(int componentId, int componentTemplateId)
        {
            // Stays null on failure, so null means either "not found" or "lookup failed".
            IComponentPresentationMeta componentPresentationMeta = null;
            try
            {
                var function = new ODataV4ClientFunction("GetComponentPresentationMetaFunctionImport");
                function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, _publicationId);
                function.WithParam(ContentServiceClientConstants.QUERY_PARAM_COMPONENT_ID, componentId);
                function.WithParam(ContentServiceClientConstants.QUERY_PARAM_COMPONENT_TEMPLATE_ID, componentTemplateId);
                componentPresentationMeta = ExecuteFunc<IComponentPresentationMeta>(function, true).FirstOrDefault();
            }
            catch (NotSupportedException) { throw; }
            catch (System.Security.Authentication.AuthenticationException) { throw; }
            catch (Exception ex)
            {
                Logger.Error(StringUtils.Format("Failed getting meta for publicationId '{0}' comonentId '{1}' componentTemplateID '{2}'.", _publicationId, componentId, componentTemplateId), ex);
            }
            return componentPresentationMeta;
        }
        /// <summary>
        /// Get component presentation meta data
        /// </summary>
        /// <param name="componentURI">component uri</param>
        /// <param name="componentTemplateURI">component template uri</param>
        /// <returns>component presentation meta</returns>
        public IComponentPresentationMeta GetMeta(string componentURI, string componentTemplateURI)
        {
            IComponentPresentationMeta comp = null;
            var tcmComponentUri = TcmUri.FromString(componentURI);
            var tcmTemplateUri = TcmUri.FromString(componentTemplateURI);
            // Both uris must parse; if either fails no request is made and null is returned.
            if (tcmComponentUri != null && tcmTemplateUri != null)
            {
                // Only item ids are taken from the uris; the publication always comes from this
                // factory.
                comp = GetMeta(tcmComponentUri.ItemId, tcmTemplateUri.ItemId);
            }
            return comp;
        }

        /// <summary>
        /// Gets all component presentations for a specified component from the default broker.
        /// </summary>
        /// <param name="componentURI">URI of the component you want all presentations for</param>
        /// <returns>A collection of all component presentations for the component</returns>
        public IList<IComponentPresentationMeta> GetMetaByComponent(string componentURI)
        {
            IList<IComponentPresentationMeta> componentPresentationMetas = null;
            var tcmUri = TcmUri.FromString(componentURI);
            if (tcmUri != null)
            {
                try
                {
                    var function = new ODataV4ClientFunction("GetComponentPresentationMetaListFunctionImport");
                    function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, _publicationId);
                    function.WithParam(ContentServiceClientConstants.QUERY_PARAM_COMPONENT_ID, tcmUri.ItemId);
                    // The component's own publication in its uri is ignored; _publicationId is
                    // used instead.
                    componentPresentationMetas = ExecuteFunc<IComponentPresentationMeta>(function, false);
                }
                catch (NotSupportedException) { throw; }
                catch (System.Security.Authentication.AuthenticationException) { throw; }
                catch (Exception ex)
                {
                    Logger.Error(StringUtils.Format("Failed getting meta from component uri '{0}'.", componentURI), ex);
                }
            }
            // Callers always get a list, never null, even after an invalid uri or a logged
            // failure.
            return componentPresentationMetas ?? new List<IComponentPresentationMeta>();
        }
        /// <summary>
        /// Gets component presentation metas for a specified component
        /// tagged with a certain keyword
        /// </summary>
        /// <param name="taxonomyKeyword">keyword</param>
        /// <param name="templateURI">Uri of the template</param>
        /// <returns>collection of component presentations tagged with keyword</returns>
        public IComponentPresentationMeta[] GetTaxonomyComponentPresentationMetas(IKeyword taxonomyKeyword, string templateURI,
            bool includeBranchedKeywords)
        {
            // Wraps the single keyword in an array so both overloads share one path.
            return GetTaxonomyComponentPresentationMetas(new IKeyword[]{ taxonomyKeyword }, templateURI, includeBranchedKeywords);
        }
        /// <summary>
        /// Gets component presentation metas for a specified component
        /// tagged with a certain keywords
        /// </summary>
        /// <param name="taxonomyKeywords">Keywords</param>
        /// <param name="templateURI">Uri of the template</param>
        /// <returns>collection of component presentations tagged with keyword</returns>
        public IComponentPresentationMeta[] GetTaxonomyComponentPresentationMetas(IKeyword[] taxonomyKeywords, string templateURI,
            bool includeBranchedKeywords)
        {
            var taxonomyRelationManager = new TaxonomyRelationManager();
            // Restricts the taxonomy search to components, since only components have
            // presentations to look up.
            IBrokerCriteria criteria = new ItemTypeCriteria(ItemTypes.COMPONENT);
            var componentURIs = taxonomyRelationManager.GetTaxonomyContent(taxonomyKeywords, includeBranchedKeywords, criteria);

            // One presentation request per tagged component; components with no presentation for
            // this template are dropped rather than returned as null.
            return componentURIs.Select(x => GetMeta(x, templateURI)).Where(x => x != null).ToArray();
        }

        /// <summary>
        /// Get taxonomy keywords for a selection of components
        /// </summary>
        /// <param name="componentURIs">component uris</param>
        /// <param name="contextKeywords">context keywords</param>
        /// <param name="taxonomyFilter">taxonomy filter</param>
        /// <returns></returns>
        public IKeyword[] GetTaxonomyKeywords(string[] componentURIs, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter)
        {
            // A null taxonomy uri is passed on to the relation manager unchanged.
            return GetTaxonomyKeywords(null, componentURIs, contextKeywords, taxonomyFilter);
        }
        /// <summary>
        /// Get taxonomy keywords for a selection of a component
        /// </summary>
        /// <param name="componentURI">Uri of component</param>
        /// <param name="contextKeywords">context keywords</param>
        /// <param name="taxonomyFilter">taxonomy filter</param>
        /// <returns></returns>
        public IKeyword[] GetTaxonomyKeywords(string componentURI, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter)
        {
            // The single uri is wrapped in an array to reuse the multi-component overload.
            return GetTaxonomyKeywords(null, new string[] { componentURI }, contextKeywords, taxonomyFilter);
        }
        /// <summary>
        /// Get taxonomy keywords for a component within a taxonomy
        /// </summary>
        /// <param name="taxonomyURI">uri of taxonomy</param>
        /// <param name="componentURI">Uri of component</param>
        /// <param name="contextKeywords">context keywords</param>
        /// <param name="taxonomyFilter">taxonomy filter</param>
        /// <returns></returns>
        public IKeyword[] GetTaxonomyKeywords(string taxonomyURI, string componentURI, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter)
        {
            return GetTaxonomyKeywords(taxonomyURI, new string[] { componentURI }, contextKeywords, taxonomyFilter);
        }
        /// <summary>
        /// Get taxonomy keywords for a selection of components
        /// </summary>
        /// <param name="taxonomyURI">uri of taxonomy</param>
        /// <param name="componentURIs">component uris</param>
        /// <param name="contextKeywords">context keywords</param>
        /// <param name="taxonomyFilter">taxonomy filter</param>
        /// <returns></returns>
        public IKeyword[] GetTaxonomyKeywords(string taxonomyURI, string[] componentURIs, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter)
        {
            var taxonomyRelationmanager = new TaxonomyRelationManager();
            // Keywords are looked up for component items only.
            return taxonomyRelationmanager.GetTaxonomyKeywords(taxonomyURI, componentURIs, contextKeywords, taxonomyFilter, ItemTypes.COMPONENT);
        }

        #endregion
    }
}
