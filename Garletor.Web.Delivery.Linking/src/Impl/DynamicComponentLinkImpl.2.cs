/*
 * Resolves a link to a component shown with a given template on a given page by calling the
 * content service function GetDynamicComponentLinkFunctionImport, using PublicationId, REGION,
 * Logger, ExecuteFunc and GetLinkString from the AbstractLink base. The URI overload turns each
 * URI into an id and calls the id overload only when all three are valid, and otherwise it builds
 * an unresolved LinkImpl itself. The string overloads pass either result to GetLinkString.
 */
using System;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.Linking.Impl
{
    #region class DynamicComponentLinkImpl

    internal class DynamicComponentLinkImpl : AbstractLink, IDynamicComponentLink
    {
        #region Constructors

        public DynamicComponentLinkImpl(int publicationId)
            : base(publicationId)
        {
        }

        public DynamicComponentLinkImpl(string publicationURI)
            : base(publicationURI)
        {
        }

        #endregion

        #region IDynamicComponentLink Members

        #region Linking by ids

        /// <summary>
        /// Sends the ids to the service unchecked, so an IDNULL value goes out as given, and
        /// returns whatever ExecuteFunc yields.
        /// </summary>
        public ILink GetLink(int targetPageId, int targetComponentId, int targetTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            // Checking AllowTrace first avoids building the interpolated message when tracing is
            // off.
            if (Logger.AllowTrace)
            {
                Logger.Trace($"Getting link for targetPageId-{targetPageId}, targetComponentId-{targetComponentId}, targetTemplateId-{targetTemplateId} linkTagAttributes-{linkTagAttributes}, linkText-{linkText}, showTextOnFail-{showTextOnFail}");
            }            

            // Prepare and execute CD OData Function
            var request = new ODataV4ClientFunction("GetDynamicComponentLinkFunctionImport");
            request.CacheRegion = REGION;
            request.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, PublicationId);
            request.WithParam(ContentServiceClientConstants.QUERY_PARAM_TARGET_PAGE_ID, targetPageId);
            request.WithParam(ContentServiceClientConstants.QUERY_PARAM_TARGET_COMPONENT_ID, targetComponentId);
            request.WithParam(ContentServiceClientConstants.QUERY_PARAM_TARGET_TEMPLATE_ID, targetTemplateId);
            request.WithParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TAG_ATTRIBUTES, linkTagAttributes, true);
            request.WithParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TEXT, linkText, true);
            request.WithParam(ContentServiceClientConstants.QUERY_PARAM_SHOW_TEXT_ON_FAIL, showTextOnFail);           

            return ExecuteFunc(request);
        }

        /// <summary>
        /// Returns a fallback link instead of throwing on bad input, except for
        /// NotSupportedException.
        /// </summary>
        public ILink GetLink(string targetPageURI, string targetComponentURI, string targetTemplateURI, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            var targetPageId = ItemTypes.IDNULL;
            var targetComponentId = ItemTypes.IDNULL;
            var targetTemplateId = ItemTypes.IDNULL;

            ILink link = null;
            try
            {
                // If a TcmUri constructor throws, the later URIs are not parsed and control goes
                // to the catch blocks.
                var asTcmUri = new TcmUri(targetPageURI);
                if (asTcmUri.ItemType == ItemTypes.PAGE)
                {
                    targetPageId = asTcmUri.ItemId;
                }
                else
                {
                    Logger.Error("sourcePageURI parameter has an incorrect item type");
                }

                asTcmUri = new TcmUri(targetComponentURI);
                if (asTcmUri.ItemType == ItemTypes.COMPONENT)
                {
                    targetComponentId = asTcmUri.ItemId;
                }
                else
                {
                    Logger.Error("targetComponentURI parameter has an incorrect item type");
                }

                asTcmUri = new TcmUri(targetTemplateURI);
                if (asTcmUri.ItemType == ItemTypes.COMPONENT_TEMPLATE)
                {
                    targetTemplateId = asTcmUri.ItemId;
                }
                else
                {
                    Logger.Error("targetTemplateURI parameter has an incorrect item type");
                }

                // All three ids must be valid; for example, a template URI of any type other than
                // COMPONENT_TEMPLATE leaves targetTemplateId at IDNULL, so no service call is
                // made.
                if (targetPageId != ItemTypes.IDNULL && targetComponentId != ItemTypes.IDNULL && targetTemplateId != ItemTypes.IDNULL)
                {
                    link = GetLink(targetPageId, targetComponentId, targetTemplateId, linkTagAttributes, linkText, showTextOnFail);
                }
            }
            catch (NotSupportedException)
            {
                // Rethrown unchanged, so the caller gets the exception and the fallback built in
                // finally is never returned.
                throw;
            }
            catch (Exception exception)
            {
                // Other exceptions are logged and swallowed, leaving link null.
                Logger.Error("Exception occured", exception);
            }
            finally
            {
                // On normal exit this guarantees a non-null result, even when the id overload
                // returned null.
                if (link == null)
                {
                    // Null Url makes IsResolved false, so ToString yields the link text when
                    // showTextOnFail is true and an empty string otherwise.
                    link = new LinkImpl(null, "", null, null, linkText, linkTagAttributes, showTextOnFail);
                }
            }

            return link;
        }

        public string GetLinkAsString(string targetPageURI, string targetComponentURI, string targetTemplateURI, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            return GetLinkString(GetLink(targetPageURI, targetComponentURI, targetTemplateURI, linkTagAttributes, linkText, showTextOnFail)); 
        }

        public string GetLinkAsString(int targetPageId, int targetComponentId, int targetTemplateId, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            return GetLinkString(GetLink(targetPageId, targetComponentId, targetTemplateId, linkTagAttributes, linkText, showTextOnFail)); 
        }

        #endregion

        #endregion
    }
    #endregion
}
