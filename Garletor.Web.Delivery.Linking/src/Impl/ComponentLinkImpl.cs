/*
 * Resolves component links through the content service's component-link function, in the
 * publication given to the constructor. The id-based GetLink sends every argument to that function
 * and runs it through the inherited executor, which may cache the result. The URI-based GetLink
 * first turns each URI into an id while checking its item type. When any id is invalid or parsing
 * fails, it returns a locally built link instead of calling the service. The GetLinkAsString
 * overloads wrap these, default the anchor flag to false and render a missing link as an empty
 * string.
 */
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Service;
using System;

namespace Garletor.Web.Delivery.Linking.Impl
{
    internal class ComponentLinkImpl : AbstractLink, IComponentLink
    {
        public ComponentLinkImpl(int publicationId) : base(publicationId) {}

        public ComponentLinkImpl(string publicationURI) : base(publicationURI) {}

        public string GetLinkAsString(int sourcePageId, int targetComponentId, int excludeTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            // Leaving out showAnchor means the anchor is not added (false).
            return GetLinkAsString(sourcePageId, targetComponentId, excludeTemplateId, linkTagAttributes, linkText, showTextOnFail, false);
        }

        public string GetLinkAsString(int sourcePageId, int targetComponentId, int excludeTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail, bool showAnchor)
        {
            return GetLinkString(GetLink(sourcePageId, targetComponentId, excludeTemplateId, linkTagAttributes, linkText, showTextOnFail, showAnchor));
        }

        public string GetLinkAsString(string sourcePageURI, string targetComponentURI, string excludeTemplateURI, string linkTagAttributes, string linkText, bool showTextOnFail, bool showAnchor)
        {
            return GetLinkString(GetLink(sourcePageURI, targetComponentURI, excludeTemplateURI, linkTagAttributes, linkText, showTextOnFail, showAnchor));
        }

        public string GetLinkAsString(string pageURI, string componentURI, string templateURI, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            // Same default as the id form: no anchor.
            return GetLinkAsString(pageURI, componentURI, templateURI, linkTagAttributes, linkText, showTextOnFail, false);
        }

        public ILink GetLink(string sourcePageURI, string targetComponentURI, string excludeTemplateURI, string linkTagAttributes, string linkText, bool showTextOnFail, bool showAnchor)
        {
            try
            {
                TcmUri srcPageUri = new TcmUri(sourcePageURI);
                TcmUri tgtcomponentUri = new TcmUri(targetComponentURI);
                TcmUri excludeTemplateUri = new TcmUri(excludeTemplateURI);

                // Each URI yields its item id only if it has the expected type (page, component,
                // component template). For example, a component URI with item id 42 gives 42 in
                // the second slot, while a page URI there gives IDNULL.
                int sourcePageId = srcPageUri.ItemType == ItemTypes.PAGE ? srcPageUri.ItemId : ItemTypes.IDNULL;
                int targetComponentId = tgtcomponentUri.ItemType == ItemTypes.COMPONENT ? tgtcomponentUri.ItemId : ItemTypes.IDNULL;
                int excludeTemplateId = excludeTemplateUri.ItemType == ItemTypes.COMPONENT_TEMPLATE ? excludeTemplateUri.ItemId : ItemTypes.IDNULL;

                // A null URI is then forced to 0, replacing IDNULL, so it passes the check below
                // and 0 is sent to the service for that id.
                sourcePageId = srcPageUri.IsNullUri ? 0 : sourcePageId;
                targetComponentId = tgtcomponentUri.IsNullUri ? 0 : targetComponentId;
                excludeTemplateId = excludeTemplateUri.IsNullUri ? 0 : excludeTemplateId;

                // The service is called only when all three ids are valid; otherwise control falls
                // to the fallback link at the end.
                if (sourcePageId != ItemTypes.IDNULL &&
                    targetComponentId != ItemTypes.IDNULL &&
                    excludeTemplateId != ItemTypes.IDNULL)
                {
                    return GetLink(sourcePageId, targetComponentId, excludeTemplateId, linkTagAttributes, linkText, showTextOnFail, showAnchor);
                }
            }
            catch (NotSupportedException)
            {
                // NotSupportedException reaches the caller; other exceptions, including URI parse
                // errors, are logged and lead to the fallback link.
                throw;
            }
            catch (Exception ex) //if tcm parse fails - this param is skipped
            {
                Logger.Error("Exception occurred", ex);
            }
            // Fallback for a wrong item type or a failure: a LinkImpl built from the target
            // component URI, link text, tag attributes and show-text flag, with no service call.
            return new LinkImpl(null, null, null, targetComponentURI, linkText, linkTagAttributes, showTextOnFail);
        }

        public ILink GetLink(int targetComponentId)
        {
            // Shortcut with -1 for the source page and excluded template, empty link text,
            // showTextOnFail false and no anchor.
            return GetLink(-1, targetComponentId, -1, null, "", false, false);
        }

        public ILink GetLink(string targetComponentURI)
        {
            // String form of the shortcut; the fixed page and template URIs go through the same
            // type and null checks as any other input.
            return GetLink("tcm:0-0-0", targetComponentURI, "tcm:0-0-0", null, "", false, false);
        }

        public ILink GetLink(int sourcePageId, int targetComponentId, int excludeComponentTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail, bool addAnchor)
        {
            // Checked first so the trace string is only formatted when tracing is on.
            if (Logger.AllowTrace)
            {
                Logger.Trace(string.Format("Getting link for sourcePageId-{0}, targetComponentId-{1}, excludeComponentTemplateId-{2} linkTagAttributes-{3}, linkText-{4}, showTextOnFail-{5}, addAnchor-{6} ", sourcePageId, targetComponentId, excludeComponentTemplateId, linkTagAttributes, linkText, showTextOnFail, addAnchor));
            }
            var getLinkFunction = new ODataV4ClientFunction("GetComponentLinkFunctionImport") { CacheRegion = AbstractLink.REGION };
            // This is the constructor's publication id, which stays 0 when the publication URI had
            // the wrong type or could not be parsed.
            getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, PublicationId, false, AbstractODataRequest.QuotingMethod.FORCE);
            getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_SOURCE_PAGE_ID, sourcePageId, false, AbstractODataRequest.QuotingMethod.FORCE);
            getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_TARGET_COMPONENT_ID, targetComponentId, false, AbstractODataRequest.QuotingMethod.FORCE);
            getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_EXCLUDE_TEMPLATE_ID, excludeComponentTemplateId, false, AbstractODataRequest.QuotingMethod.FORCE);
            // Only tag attributes and link text are encoded; every parameter uses
            // QuotingMethod.FORCE.
            getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TAG_ATTRIBUTES, linkTagAttributes, true, AbstractODataRequest.QuotingMethod.FORCE);
            getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TEXT, linkText, true, AbstractODataRequest.QuotingMethod.FORCE);
            getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_SHOW_TEXT_ON_FAIL, showTextOnFail, false, AbstractODataRequest.QuotingMethod.FORCE);
            getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_SHOW_ANCHOR, addAnchor, false, AbstractODataRequest.QuotingMethod.FORCE);

            // ExecuteFunc may return a cached link for an identical earlier call, or null when the
            // service returns nothing.
            return ExecuteFunc(getLinkFunction);
        }
    }
}
