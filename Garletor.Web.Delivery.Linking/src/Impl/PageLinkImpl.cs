/*
 * Resolves links to pages by calling the content service function GetPageLinkFunctionImport
 * through the AbstractLink base. Every id overload ends in the seven-argument id overload, which
 * is the only place a request is built. The URI overloads first parse the page URI to an id and
 * then join that chain, and the GetLinkAsString overloads pass the result to GetLinkString. A bad
 * or unparseable URI does not stop the call: the id stays IDNULL and is still sent.
 */
using System;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.Linking.Impl
{
    #region class PageLinkImpl

    internal class PageLinkImpl : AbstractLink, IPageLink
    {
        #region Constructors

        /// <summary>
        /// The publication given here becomes the PublicationId sent with every page-link request.
        /// </summary>
        public PageLinkImpl(int publicationId)
            : base(publicationId)
        {
        }

        public PageLinkImpl(string publicationURI)
            : base(publicationURI)
        {
        }

        #endregion

        #region IPageLink Members

        #region Linking by ids

        /// <summary>
        /// Shorthand with no anchor, attributes or parameters, an empty link text and
        /// showTextOnFail false, so no fallback text is requested.
        /// </summary>
        public ILink GetLink(int targetPageId)
        {
            return GetLink(targetPageId, null, null, "", false, null);
        }

        public ILink GetLink(string targetPageURI)
        {
            return GetLink(targetPageURI, null, null, "", false, null);
        }

        /// <summary>
        /// Every other GetLink and GetLinkAsString here ends in this overload. It does no checks,
        /// so an IDNULL id left by a failed URI parse is sent as an ordinary parameter and the
        /// outcome rests with the service and ExecuteFunc.
        /// </summary>
        public ILink GetLink(int targetPageId, string targetURL, string anchor, string linkTagAttributes, 
            string linkText, bool showTextOnFail, string parameters)
        {
            // Checking AllowTrace first avoids building the message when tracing is off.
            if (Logger.AllowTrace)
            {
                Logger.Trace($"Getting link for targetPageId-{targetPageId}, targetURL-{targetURL}, anchor-{anchor}, linkTagAttributes-{linkTagAttributes} linkText-{linkText}, showTextOnFail-{showTextOnFail}, parameters-{parameters}");
            }            

            // Prepare and execute CD OData Function
            var request = new ODataV4ClientFunction("GetPageLinkFunctionImport");
            request.CacheRegion = REGION;
            request.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, PublicationId);
            request.WithParam(ContentServiceClientConstants.QUERY_PARAM_TARGET_PAGE_ID, targetPageId);
            request.WithParam(ContentServiceClientConstants.QUERY_PARAM_TARGET_PAGE_URL, targetURL);
            request.WithParam(ContentServiceClientConstants.QUERY_PARAM_ANCHOR, anchor);
            // Only link tag attributes and link text get the trailing true, and the target URL,
            // anchor and parameters do not.
            request.WithParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TAG_ATTRIBUTES, linkTagAttributes, true);
            request.WithParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TEXT, linkText, true);
            request.WithParam(ContentServiceClientConstants.QUERY_PARAM_SHOW_TEXT_ON_FAIL, showTextOnFail);
            request.WithParam(ContentServiceClientConstants.QUERY_PARAM_PARAMETERS, parameters);

            return ExecuteFunc(request);
        }

        /// <summary>
        /// Forwards with a null targetURL.
        /// </summary>
        public ILink GetLink(int targetPageId, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail, string parameters)
        {
            return GetLink(targetPageId, null, anchor, linkTagAttributes, linkText, showTextOnFail, parameters);
        }

        public ILink GetLink(int targetPageId, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            return GetLink(targetPageId, anchor, linkTagAttributes, linkText, showTextOnFail, null);
        }

        #endregion

        #region Linking by TCM URI-s

        /// <summary>
        /// Unlike DynamicComponentLinkImpl, every exception, NotSupportedException included, is
        /// logged and swallowed, and the request still goes ahead.
        /// </summary>
        public ILink GetLink(string targetPageURI, string targetURL, string anchor, string linkTagAttributes, 
            string linkText, bool showTextOnFail, string parameters)
        {
            var targetPageId = ItemTypes.IDNULL;

            try
            {
                var asTcmUri = new TcmUri(targetPageURI);
                // A URI of any other item type, such as a component, leaves targetPageId at IDNULL
                // and only logs an error.
                if (asTcmUri.ItemType == ItemTypes.PAGE)
                {
                    targetPageId = asTcmUri.ItemId;
                }
                else
                {
                    Logger.Error("TargetPageURI parameter has an incorrect item type: " + targetPageURI);
                }
            }
            catch (Exception exception)
            {
                Logger.Error("Exception occured", exception);
            }

            // Reached whether or not parsing succeeded.
            return GetLink(targetPageId, targetURL, anchor, linkTagAttributes, linkText, showTextOnFail, parameters);
        }

        /// <summary>
        /// Repeats the parse block above, but without a target URL, so changes to one block need
        /// the same change in the other.
        /// </summary>
        public ILink GetLink(string targetPageURI, string anchor, string linkTagAttributes, string linkText, 
            bool showTextOnFail, string parameters)
        {
            var targetPageId = ItemTypes.IDNULL;

            try
            {
                var asTcmUri = new TcmUri(targetPageURI);
                if (asTcmUri.ItemType == ItemTypes.PAGE)
                {
                    targetPageId = asTcmUri.ItemId;
                }
                else
                {
                    Logger.Error("TargetPageURI parameter has an incorrect item type: " + targetPageURI);
                }
            }
            catch (Exception exception)
            {
                Logger.Error("Exception occured", exception);
            }
            
            // Goes to the six-argument id overload, which supplies a null targetURL.
            return GetLink(targetPageId, anchor, linkTagAttributes, linkText, showTextOnFail, parameters);
        }

        public ILink GetLink(string targetPageURI, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            return GetLink(targetPageURI, anchor, linkTagAttributes, linkText, showTextOnFail, null);
        }

        public string GetLinkAsString(int targetPageId, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            return GetLinkAsString(targetPageId, anchor, linkTagAttributes, linkText, showTextOnFail, null);
        }

        public string GetLinkAsString(int targetPageId, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail, string parameters)
        {
            // No fallback LinkImpl is made here, so GetLinkString gets whatever ExecuteFunc
            // returned.
            return GetLinkString(GetLink(targetPageId, anchor, linkTagAttributes, linkText, showTextOnFail, parameters));
        }

        public string GetLinkAsString(string targetPageURI, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail, string parameters)
        {
            return GetLinkString(GetLink(targetPageURI, anchor, linkTagAttributes, linkText, showTextOnFail, parameters));
        }

        /// <summary>
        /// Forwards with null parameters.
        /// </summary>
        public string GetLinkAsString(string targetPageURI, string anchor, string linkTagAttributes, string linkText, bool showTextOnFail)
        {
            return GetLinkAsString(targetPageURI, anchor, linkTagAttributes, linkText, showTextOnFail, null); 
        }

        #endregion

        #endregion
    }
    #endregion
}
