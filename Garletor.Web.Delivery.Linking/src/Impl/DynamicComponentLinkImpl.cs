/*
 * Resolves dynamic component links, which name a target page, component and template, through the
 * content service's dynamic-component-link function in the constructor's publication. The
 * URI-based GetLink converts and checks the three URIs. If any of them has the wrong type or fails
 * to parse, it returns a locally built link instead of calling the service. The id-based GetLink
 * builds the function call and runs it through the inherited executor, which may cache the result.
 */
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.Service.Model;
using System;
namespace Garletor.Web.Delivery.Linking.Impl
{
    internal class DynamicComponentLinkImpl : AbstractLink, IDynamicComponentLink
    {
        public DynamicComponentLinkImpl(int publicationId) : base(publicationId) {}

        public DynamicComponentLinkImpl(string publicationURI) : base(publicationURI) {}

        public ILink GetLink(string targetPageURI, string targetComponentURI, string targetTemplateURI, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            try
            {
                TcmUri tgtPageUri = new TcmUri(targetPageURI);
                TcmUri tgtComponentUri = new TcmUri(targetComponentURI);
                TcmUri tgtTemplateUri = new TcmUri(targetTemplateURI);

                // Each URI gives its item id only for the expected type (page, component,
                // component template); any other type gives IDNULL, which blocks the service call
                // below.
                int targetPageId = tgtPageUri.ItemType == ItemTypes.PAGE ? tgtPageUri.ItemId : ItemTypes.IDNULL;
                int targetComponentId = tgtComponentUri.ItemType == ItemTypes.COMPONENT ? tgtComponentUri.ItemId : ItemTypes.IDNULL;
                int targetTemplateId = tgtTemplateUri.ItemType == ItemTypes.COMPONENT_TEMPLATE ? tgtTemplateUri.ItemId : ItemTypes.IDNULL;

                // A null URI becomes 0, which passes the IDNULL check, so the service receives 0
                // for that id instead of the call being skipped.
                targetPageId = tgtPageUri.IsNullUri ? 0 : targetPageId;
                targetComponentId = tgtComponentUri.IsNullUri ? 0 : targetComponentId;
                targetTemplateId = tgtTemplateUri.IsNullUri ? 0 : targetTemplateId;

                // All three ids must be valid before the service is called.
                if (targetPageId != ItemTypes.IDNULL &&
                    targetComponentId != ItemTypes.IDNULL &&
                    targetTemplateId != ItemTypes.IDNULL)
                {
                    return GetLink(targetPageId, targetComponentId, targetTemplateId, linkTagAttributes, linkText, showTextOnFail);
                }

                
            }
            catch (NotSupportedException)
            {
                // NotSupportedException reaches the caller; any other exception, such as an
                // unparsable URI, is logged and the fallback link is returned.
                throw;
            }
            catch (Exception ex) //if tcm parse fails - this param is skipped
            {
                Logger.Error("Exception occurred", ex);
            }

            // Fallback link built from the target component and template URIs, link text, tag
            // attributes and show-text flag; no service call is made.
            return new LinkImpl(null, null, targetComponentURI, targetTemplateURI, linkText, linkTagAttributes, showTextOnFail);
        }

        public ILink GetLink(int targetPageId, int targetComponentId, int targetTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            // Checked first so the trace string is only formatted when tracing is on.
            if (Logger.AllowTrace)
            {
                Logger.Trace(string.Format("Getting link for targetPageId-{0}, targetComponentId-{1}, excludeComponentTemplateId-{2} linkTagAttributes-{3}, linkText-{4}, showTextOnFail-{5}", targetPageId, targetComponentId, targetTemplateId, linkTagAttributes, linkText, showTextOnFail));
            }
            // The function name comes from a constant, and every parameter here uses
            // QuotingMethod.ALWAYS, not the FORCE used by the component and binary links.
            var getLinkFunction = new ODataV4ClientFunction(ContentServiceClientConstants.FUNCTION_GET_DYNAMIC_COMPONENT_LINK) { CacheRegion = AbstractLink.REGION };
            // This is the constructor's publication id, which stays 0 when the publication URI had
            // the wrong type or could not be parsed.
            getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, PublicationId, false, AbstractODataRequest.QuotingMethod.ALWAYS);
            getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_TARGET_PAGE_ID, targetPageId, false, AbstractODataRequest.QuotingMethod.ALWAYS);
            getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_TARGET_COMPONENT_ID, targetComponentId, false, AbstractODataRequest.QuotingMethod.ALWAYS);
            getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_TARGET_TEMPLATE_ID, targetTemplateId, false, AbstractODataRequest.QuotingMethod.ALWAYS);
            // Only tag attributes and link text are sent with encoding on.
            getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TAG_ATTRIBUTES, linkTagAttributes, true, AbstractODataRequest.QuotingMethod.ALWAYS);
            getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TEXT, linkText, true, AbstractODataRequest.QuotingMethod.ALWAYS);
            getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_SHOW_TEXT_ON_FAIL, showTextOnFail, false, AbstractODataRequest.QuotingMethod.ALWAYS); 

            // Returns a cached link for an identical earlier call when caching is allowed, or null
            // when the service returns no link.
            return ExecuteFunc(getLinkFunction);
        }
    }
}
