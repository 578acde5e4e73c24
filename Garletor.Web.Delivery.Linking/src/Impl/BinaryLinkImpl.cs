/*
 * Resolves a link to a binary component through the content service's binary-link function. The
 * full GetLink parses the component URI and rejects any item type other than a component. It
 * builds the function call from the URI's own publication and item ids and runs it through the
 * inherited executor, which may cache the result. The overloads without a variant pass null, and
 * the string overloads render the result as text, which is empty when no link comes back.
 */
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Service;
using System;

namespace Garletor.Web.Delivery.Linking.Impl
{
    internal class BinaryLinkImpl : AbstractLink, IBinaryLink
    {
        public BinaryLinkImpl(int publicationId) : base(publicationId) {}

        public BinaryLinkImpl(string publicationURI) : base(publicationURI) {}

        public ILink GetLink(string binaryComponentURI, string variantId, string anchor, string linkText, string linkTagAttributes, bool showTextOnFail)
        {
            // Checked first so the long trace string is only formatted when tracing is on.
            if (Logger.AllowTrace)
            {
                Logger.Trace(string.Format("Getting link for binaryComponentURI-{0}, variantId-{1}, anchor-{2}, linkText-{3}, linkTagAttributes-{4}, showTextOnFail-{5}", binaryComponentURI, variantId, anchor, linkText, linkTagAttributes, showTextOnFail));
            }
            try
            {
                TcmUri tcmUri = new TcmUri(binaryComponentURI);

                if (tcmUri.ItemType == ItemTypes.COMPONENT)
                {
                    var getLinkFunction = new ODataV4ClientFunction("GetBinaryLinkFunctionImport") { CacheRegion = AbstractLink.REGION };
                    // The publication id comes from the component URI, so the id given to the
                    // constructor plays no part in binary links.
                    getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, tcmUri.PublicationId, false, AbstractODataRequest.QuotingMethod.FORCE);
                    getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_BINARY_ID, tcmUri.ItemId, false, AbstractODataRequest.QuotingMethod.FORCE);
                    // The third argument turns encoding on only for the variant id, tag attributes
                    // and link text; the ids, anchor and flag are sent unencoded.
                    getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_VARIANT_ID, variantId, true, AbstractODataRequest.QuotingMethod.FORCE);
                    getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_ANCHOR, anchor, false, AbstractODataRequest.QuotingMethod.FORCE);
                    getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TAG_ATTRIBUTES, linkTagAttributes, true, AbstractODataRequest.QuotingMethod.FORCE);
                    getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TEXT, linkText, true, AbstractODataRequest.QuotingMethod.FORCE);
                    getLinkFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_SHOW_TEXT_ON_FAIL, showTextOnFail, false, AbstractODataRequest.QuotingMethod.FORCE);

                    // When the function allows caching, ExecuteFunc keys the cache on the
                    // function's hash code, so an identical later call can return the stored link
                    // without calling the service.
                    return ExecuteFunc(getLinkFunction);
                }
                else
                {
                    // A URI of another item type, such as a page, is logged and falls through to
                    // return null.
                    Logger.Error("binaryComponentURI parameter has an incorrect item type");
                }
            }
            catch (NotSupportedException)
            {
                // NotSupportedException reaches the caller unchanged; any other exception, such as
                // an unparsable URI, is logged and the method returns null.
                throw;
            }
            catch (Exception exception)
            {
                Logger.Error("Exception occured", exception);
            }

            return null;
        }

        public ILink GetLink(string binaryComponentURI, string anchor, string linkText, string linkTagAttributes, bool showTextOnFail)
        {
            // Same call with no variant: null goes in as the variant id.
            return GetLink(binaryComponentURI, null, anchor, linkText, linkTagAttributes, showTextOnFail);
        }

        public string GetLinkAsString(string binaryComponentURI, string variantId, string anchor, string linkText, string linkTagAttributes, bool showTextOnFail)
        {
            // GetLinkString yields the link's ToString text, or an empty string when GetLink
            // returned null.
            return GetLinkString(GetLink(binaryComponentURI, variantId, anchor, linkText, linkTagAttributes, showTextOnFail));
        }

        public string GetLinkAsString(string binaryComponentURI, string anchor, string linkText, string linkTagAttributes, bool showTextOnFail)
        {
            return GetLinkString(GetLink(binaryComponentURI, null, anchor, linkText, linkTagAttributes, showTextOnFail));
        }
    }
}
