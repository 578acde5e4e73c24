/*
 * Fetches a page's stored content from the content service as a string. Every overload funnels
 * into the (publicationId, pageId, variables) form. That form builds one query keyed by page and
 * publication id and appends each variable as an extra query parameter. It then either routes the
 * fetch through the shared service cache or runs it directly. DoGetContent performs the request
 * and yields an empty string when no page matches.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.Caching;
using Tridion.ContentDelivery;
using Garletor.Web.Delivery.Core;

 namespace Garletor.Web.Delivery.Dynamic
{
    /**
     * Separate from the IPageContentAssembler so that this class can be internal, and hide ODataClient dependencies from binding DLL's
     */
    internal class PageContentAssemblerImpl : IPageContentAssembler
    {
        /**
         * Retrieves the Page contents by PageUri (tcm:PublicationId-PageId-64).
         */
        public string GetContent(string pageURI)
        {
            return GetContent(pageURI, null);
        }

        public string GetContent(string pageURI, IDictionary<string, string> variables)
        {
            try
            {
                // A URI such as tcm:5-42-64 yields publication 5 and page 42; parse failures other
                // than NotSupportedException are logged and end in an empty string below.
                TcmUri tcmPageUri = new TcmUri(pageURI);
                return GetContent(tcmPageUri.PublicationId, tcmPageUri.ItemId, variables);
            }
            catch(NotSupportedException)
            {
                throw;
            }
            catch (Exception e)
            {
                Logger.Error("Invalid uri's as parameter, returning \"\"", e);
            }
            return "";
        }

        /**
         * Retrieves the Page contents by PublicationId and PageId.
         */
        public string GetContent(int publicationId, int pageId)
        {
            return GetContent(publicationId, pageId, null);
        }

        public string GetContent(int publicationId, int pageId, IDictionary<string, string> variables)
        {
            ODataClientQuery clientQuery = new ODataClientQuery();
            clientQuery.CacheRegion = CacheRegions.REGION;
            clientQuery.WithKey(ContentServiceClientConstants.QUERY_PARAM_PAGE_ID, pageId);
            clientQuery.WithKey(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, publicationId);
            // A null or empty dictionary adds no parameters, so the shorter overloads and an empty
            // dictionary build the same query.
            if (variables != null && variables.Count > 0)
            {
                foreach (string variableName in variables.Keys)
                {
                    string variableValue = variables[variableName];
                    // Each value is escaped before sending: single quotes are doubled as in OData
                    // string literals (it's becomes it''s), then the value is URL-encoded, and any
                    // '+' left in the encoded text is rewritten as '%20'.
                    variableValue = variableValue.Replace("'", "''");
                    variableValue = HttpUtils.UrlEncode(variableValue);
                    variableValue = variableValue.Replace("+", "%20");
                    clientQuery.WithQueryParam(variableName, variableValue, false);
                }
            }
            if (clientQuery.AllowCaching)
            {
                // The cache key is the query's hash code as text within the query's region; the
                // lambda leaves the actual fetch to the cache, which calls DoGetContent when it
                // needs a value.
                string cacheKey = clientQuery.GetHashCode().ToString();
                string region = clientQuery.CacheRegion;
                return (string)ServiceCacheProvider.Instance.Cache.SetOrGetExisting(
                        cacheKey,
                        region,
                        () => DoGetContent(clientQuery));
            }
            return DoGetContent(clientQuery);
        }

        protected string DoGetContent(ODataClientQuery query)
        {
            string result = string.Empty;
            PageContent pageContent = ContentServiceProvider.Instance.ServiceClient
                .CreateQuery<PageContent>(query)
                .FirstOrDefault();
            if (pageContent != null)
            {
                result = pageContent.Content;
            }

            return result;
        }
    }
}
