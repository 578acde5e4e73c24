using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using Garletor.Web.Delivery.Broker.Querying.Criteria.Content;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Dynamic.Taxonomies;
using Garletor.Web.Delivery.Dynamic.Taxonomies.Filters;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.Model.Taxonomies;

namespace Garletor.Web.Delivery.Dynamic.Meta
{
    /// <summary>
    /// Factory of IPageMeta instances
    /// </summary>
    public class PageMetaFactory : AbstractMetaFactory, IPageMetaFactory
    {
        /// <summary>
        /// Fallback publication id for lookups that do not name one. It stays 0 if the string
        /// constructor cannot parse its uri.
        /// </summary>
        private readonly int _publicationId;

        #region Constructors
        /// <summary>
        /// Instantiates a new instance using the specified publicationId
        /// </summary>
        /// <param name="publicationId">default publicationId for this factory, used when no valid publicationId passed into the GetXXX methods or could not be parsed from the id/uri parameter passed in</param>
        public PageMetaFactory(int publicationId)
        {
            _publicationId = publicationId;
        }

        /// <summary>
        /// Instantiates a new instance using the specified publication uri
        /// </summary>
        /// <param name="publication">default publication tcm uri for this factory, used when no valid publicationId passed into the GetXXX methods or could not be parsed from the uri parameter passed in</param>
        public PageMetaFactory(string publication)
        {
            var pubUri = TcmUri.FromString(publication);

            // When the uri cannot be parsed, no id is assigned and _publicationId keeps its
            // default of 0.
            if (pubUri != null)
                _publicationId = pubUri.ItemId;
        }
        #endregion

        #region IPageMetaFactory Members
        /// <summary>
        /// Get taxonomy Pages for the specified taxonomy keyword and possibly include any branched keywords in the search
        /// </summary>
        /// <param name="taxonomyKeyword">taxonomy keyword for which you want to search Pages</param>
        /// <param name="includeBranchedKeywords">include also any branched keywords in search</param>
        /// <returns>IPageMeta list otherwise an empty list if nothing found for the keyword</returns>
        public IPageMeta[] GetTaxonomyPages(IKeyword taxonomyKeyword, bool includeBranchedKeywords)
        {
            // Wraps the single keyword so both overloads share one search path.
            return GetTaxonomyPages(new[] { taxonomyKeyword }, includeBranchedKeywords);
        }

        /// <summary>
        /// Get taxonomy Pages for the specified taxonomy keywords and possibly include any branched keywords in the search
        /// </summary>
        /// <param name="taxonomyKeywords">taxonomy keywords for which you want to search Pages</param>
        /// <param name="includeBranchedKeywords">include also any branched keywords in search</param>
        /// <returns>IPageMeta list otherwise an empty list if nothing found for the keywords</returns>
        public IPageMeta[] GetTaxonomyPages(IKeyword[] taxonomyKeywords, bool includeBranchedKeywords)
        {
            TaxonomyRelationManager taxonomyRelationManager = new TaxonomyRelationManager();

            ItemTypeCriteria taxCriteria = new ItemTypeCriteria(ItemTypes.PAGE);
            // Returns page uris classified under the keywords; the item type criteria keeps
            // components and other items out of the result.
            string[] Pages = taxonomyRelationManager.GetTaxonomyContent(taxonomyKeywords, includeBranchedKeywords, taxCriteria);

            // Each uri costs a separate service call. Pages that are not found, or whose lookup
            // fails and is logged, are dropped, so the result can be shorter than Pages. For
            // example, 3 uris with 1 failed lookup give 2 entries.
            return Pages.Select(x => GetMeta(x)).Where(x => x != null).ToArray();
        }

        /// <summary>
        /// Get potential taxonomy keyword for a specific taxonomy where the provided Page is classified with.
        /// The context keywords list is sent to the Service and filters the potential keywords:
        /// In case no branched keywords are present in the list the service only searches for keywords on the same level as the specified keywords, default taxonomy for the search is the first keyword of the list
        /// In case of branched keywords the service searches for keywords in all branched taxonomies
        /// </summary>
        /// <param name="pageURI">page for which you want to search potential taxonomy keywords</param>
        /// <param name="contextKeywords">context keyword list for the potential taxonomy keywords retrieval, if you pass null then no filtering is set for the search</param>
        /// <param name="taxonomyFilter">taxonomyFilter for finalizing the potential taxonomy keywords filtering</param>
        /// <returns>list of IKeyword instances, return an empty list if no content/taxonomy keywords were found</returns>
        public IKeyword[] GetTaxonomyKeywords(string pageURI, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter)
        {
            // A null taxonomy uri means the search is not limited to one taxonomy.
            return GetTaxonomyKeywords(null, new[] { pageURI }, contextKeywords, taxonomyFilter);
        }

        /// <summary>
        /// Get potential taxonomy keywords for a specific taxonomy where the provided Pages are classified with.
        /// The context keywords list is sent to the Service and filters the potential keywords:
        /// In case no branched keywords are present in the list the service only searches for keywords on the same level as the specified keywords, default taxonomy for the search is the first keyword of the list
        /// In case of branched keywords the service searches for keywords in all branched taxonomies
        /// </summary>
        /// <param name="pageURIS">pages for which you want to search potential taxonomy keywords</param>
        /// <param name="contextKeywords">context keyword list for the potential taxonomy keywords retrieval, if you pass null then no filtering is set for the search</param>
        /// <param name="taxonomyFilter">taxonomyFilter for finalizing the potential taxonomy keywords filtering</param>
        /// <returns>list of IKeyword instances otherwise an empty array if no keywords are found matching the specified page ids</returns>
        public IKeyword[] GetTaxonomyKeywords(string[] pageURIS, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter)
        {
            return GetTaxonomyKeywords(null, pageURIS, contextKeywords, taxonomyFilter);
        }

        /// <summary>
        /// Get potential taxonomy keyword for a specific taxonomy tcn where the provided Page is classified with.
        /// The context keywords list is sent to the Service and filters the potential keywords:
        /// In case no branched keywords are present in the list the service only searches for keywords on the same level as the specified keywords, if you pass a taxonomyURI then the service only searches in that taxonomy
        /// In case of branched keywords the service searches for keywords in all branched taxonomies
        /// </summary>
        /// <param name="taxonomyURI">tcm uri of the taxonomy for which you want to retrieve the potential keywords</param>
        /// <param name="pageURI">page for which you want to search potential taxonomy keyword</param>
        /// <param name="contextKeywords">context keyword list for the potential taxonomy keywords retrieval, if you pass null then no filtering is set for the search</param>
        /// <param name="taxonomyFilter">taxonomyFilter for finalising the potential taxonomy keywords filtering</param>
        /// <returns>list of IKeyword instances otherwise an empty array if none were found matching the page id</returns>
        public IKeyword[] GetTaxonomyKeywords(string taxonomyURI, string pageURI, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter)
        {
            return GetTaxonomyKeywords(taxonomyURI, new[] { pageURI }, contextKeywords, taxonomyFilter);
        }

        /// <summary>
        /// Get potential taxonomy keywords for a specific taxonomy tcn where the provided Pages are classified with.
        /// The context keywords list is sent to the Service and filters the potential keywords:
        /// In case no branched keywords are present in the list the service only searches for keywords on the same level as the specified keywords, if you pass a taxonomyURI then the service only searches in that taxonomy
        /// In case of branched keywords the service searches for keywords in all branched taxonomies
        /// </summary>
        /// <param name="taxonomyURI">tcm uri of the taxonomy for which you want to retrieve the potential keywords</param>
        /// <param name="pageURIS">pages for which you want to search potential taxonomy keywords</param>
        /// <param name="contextKeywords">context keyword list for the potential taxonomy keywords retrieval, if you pass null then no filtering is set for the search</param>
        /// <param name="taxonomyFilter">taxonomyFilter for finalizing the potential taxonomy keywords filtering</param>
        /// <returns>list of IKeyword instances otherwise an empty array if no content/taxonomy keywords were found</returns>
        public IKeyword[] GetTaxonomyKeywords(string taxonomyURI, string[] pageURIS, IKeyword[] contextKeywords, ITaxonomyFilter taxonomyFilter)
        {
            TaxonomyRelationManager taxonomyRelationManager = new TaxonomyRelationManager();
            // ItemTypes.PAGE limits the keyword search to pages, so the component factories can
            // share the same manager.
            return taxonomyRelationManager.GetTaxonomyKeywords(taxonomyURI, pageURIS, contextKeywords, taxonomyFilter, ItemTypes.PAGE);
        }

        /// <summary>
        /// Get page meta the specified pageId
        /// 
        /// Uses _publicationId as publication id to lookup page with
        /// </summary>
        /// <param name="pageId">page id to lookup</param>
        /// <returns>IPageMeta instance otherwise null if no page exists for the specified page id</returns>
        public IPageMeta GetMeta(int pageId)
        {
            // Resolves against the factory's default publication, which may be 0 if it was built
            // from an unparsable uri.
            return GetMeta(_publicationId, pageId);
        }

        protected IPageMeta GetMeta(int pubId, int pageId)
        {
            IPageMeta pageMeta = null;

            // NotSupportedException and AuthenticationException are rethrown so callers see them.
            // Any other failure is logged and yields null, so null means either "not found" or
            // "service failed".
            try
            {
                ODataV4ClientFunction function = new ODataV4ClientFunction("GetPageMetaFunctionImport");
                function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PAGE_ID, pageId);
                function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, pubId);

                // FirstOrDefault gives null when the service returns no entries.
                pageMeta = ExecuteFunc<IPageMeta>(function, true).FirstOrDefault();
            }
            catch (NotSupportedException)
            {
                throw;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.Error(StringUtils.Format("Failed to get meta for publication id '{0}' and page id '{1}'.", pubId, pageId), ex);
            }

            return pageMeta;
        }

        /// <summary>
        /// Get page meta for the specified pageId
        /// </summary>
        /// <param name="pageId">page id to lookup</param>
        /// <returns>IPageMeta instance otherwise null if no page exists for the specified page id</returns>
        public IPageMeta GetMeta(string pageId)
        {
            // Both the publication id and the page id come from the uri. An unparsable uri returns
            // null without calling the service or logging.
            TcmUri pageUri = TcmUri.FromString(pageId);
            if (pageUri != null)
            {
                return GetMeta(pageUri.PublicationId, pageUri.ItemId);
            }

            return null;
        }

        /// <summary>
        /// Get all page meta for pages with the specified url
        /// </summary>
        /// <param name="urlPath">url path of a page to lookup</param>
        /// <returns>list of IPageMeta instances, otherwise null if any error occurred during service execution</returns>
        public IList<IPageMeta> GetMetaByURL(string urlPath)
        {
            // Stays null only when the call fails. Callers must tell this apart from a successful
            // call that matches nothing.
            IList<IPageMeta> pageMetaList = null;

            try
            {
                ODataV4ClientFunction function = new ODataV4ClientFunction("GetPageMetaListByUrlFunctionImport");
                function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PAGE_URL, urlPath);

                pageMetaList = ExecuteFunc<IPageMeta>(function);
            }
            catch (NotSupportedException)
            {
                throw;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.Error(StringUtils.Format("Failed to get meta using url '{0}'.", urlPath), ex);
            }

            return pageMetaList;
        }

        /// <summary>
        /// Get page meta for the specified url using the specified publicationId
        /// </summary>
        /// <param name="urlPath">url path of a page to lookup</param>
        /// <param name="publicationId">publicationId to use</param>
        /// <returns>IPageMeta instance otherwise null if no page exists with the specified urlPath</returns>
        public IPageMeta GetMetaByURL(int publicationId, string urlPath)
        {
            IPageMeta pageMeta = null;

            try
            {
                ODataV4ClientFunction function = new ODataV4ClientFunction("GetPageMetaByUrlFunctionImport");
                function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PAGE_URL, urlPath);
                function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, publicationId);

                pageMeta = ExecuteFunc<IPageMeta>(function, true).FirstOrDefault();
            }
            catch (NotSupportedException)
            {
                throw;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.Error(StringUtils.Format("Failed to get meta for publication id: '{0}' and url path: '{1}'", publicationId, urlPath), ex);
            }

            return pageMeta;
        }

        /// <summary>
        /// Get page meta for the specified url using the specified publication uri
        /// </summary>
        /// <param name="urlPath">url path of a page to lookup</param>
        /// <param name="publicationURI">tcm uri of the publication to use</param>
        /// <returns>IPageMeta instance otherwise null if no page exists with the specified urlPath</returns>
        public IPageMeta GetMetaByURL(string publicationURI, string urlPath)
        {
            TcmUri pubUri = TcmUri.FromString(publicationURI);

            if (pubUri != null)
            {
                // A publication uri whose item id is 0 or negative falls back to the factory's
                // default publication instead of failing.
                if (pubUri.ItemId > 0)
                    return GetMetaByURL(pubUri.ItemId, urlPath);
                else
                {
                    Logger.Debug(string.Format("No valid publicationId specified, assuming factory publication id: {0}", _publicationId));
                    return GetMetaByURL(_publicationId, urlPath);
                }
            }

            // An unparsable publication uri returns null without a log entry and without trying
            // the default publication.
            return null;
        }
        #endregion
    }
}
