/*
 * Fetches the rendered content of a component presentation from the content service as a string.
 * The publication is kept as mutable state on the instance: it is set directly, derived from
 * ItemUri, or, while still -1, taken from the template URI on the first string-based GetContent
 * call and kept for later calls. Every GetContent overload ends in the integer overload, which
 * builds one OData function call.
 */
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Service;
using System.Linq;
using Garletor.Web.Delivery.ContentService;
using System;
using System.Collections.Generic;

namespace Garletor.Web.Delivery.Dynamic
{
    internal class ComponentPresentationAssemblerImpl : IComponentPresentationAssembler
    {
        private TcmUri _itemUri;

        public int PublicationId { get; set; }

        public int PageId { get; set; }

        /// <summary>
        /// -1 marks both publication and page as unset; a PageId of -1 keeps the page parameter off
        /// the request.
        /// </summary>
        public ComponentPresentationAssemblerImpl()
        {
            PublicationId = -1;
            PageId = -1;
            _itemUri = null;
        }

        public string ItemUri
        {
            get { return (string)_itemUri; }
            set
            {
                // A parsable URI sets PublicationId from it; an unparsable one resets
                // PublicationId to -1 rather than keeping the previous value.
                if (TcmUri.TryParse(value, out _itemUri))
                {
                    PublicationId = _itemUri.PublicationId;
                }
                else
                {
                    PublicationId = -1;
                }
            }
        }

        public string GetContent(int componentId, int componentTemplateId)
        {
            return GetContent(componentId, componentTemplateId, new Dictionary<string, string>());
        }

        public string GetContent(String componentURI, string componentTemplateURI)
        {
            return GetContent(componentURI, componentTemplateURI, new Dictionary<string, string>());
        }

        public string GetContent(String componentURI, String componentTemplateURI, IDictionary<string, string> renderingParameters)
        {
            var componentTcmURI = new TcmUri(componentURI);
            var tmplURI = new TcmUri(componentTemplateURI);
            var componentId = componentTcmURI.ItemId;
            var componentTemplateId = tmplURI.ItemId;
            // Only an unset publication is filled in: PublicationId -1 with a template in
            // publication 5 becomes 5. A value that is already set wins over the publications in
            // the URIs.
            if (PublicationId == -1)
            {
                PublicationId = tmplURI.PublicationId;
            }
            return GetContent(componentId, componentTemplateId, renderingParameters);
        }

        public string GetContent(int componentId, int componentTemplateId, IDictionary<string, string> renderingParameters)
        {
            var odataclientAction = new ODataV4ClientFunction("GetComponentPresentationContentFunctionImport");
            odataclientAction.CacheRegion = CacheRegions.REGION;
            odataclientAction.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, PublicationId, false, AbstractODataRequest.QuotingMethod.NONE);
            odataclientAction.WithParam(ContentServiceClientConstants.QUERY_PARAM_COMPONENT_ID, componentId, false, AbstractODataRequest.QuotingMethod.NONE);
            odataclientAction.WithParam(ContentServiceClientConstants.QUERY_PARAM_COMPONENT_TEMPLATE_ID, componentTemplateId, false, AbstractODataRequest.QuotingMethod.NONE);
            odataclientAction.WithParam(ContentServiceClientConstants.QUERY_PARAM_RENDER_PARAMETERS, renderingParameters, false, AbstractODataRequest.QuotingMethod.NONE);

            // The page id is only sent when it is positive, so both -1 and 0 leave it out.
            if (PageId > 0)
            {
                odataclientAction.WithParam(ContentServiceClientConstants.QUERY_PARAM_PAGE_ID, PageId.ToString(), false, AbstractODataRequest.QuotingMethod.NONE);
            }

            var content = ContentServiceProvider.Instance.ServiceClient.Execute<string>(odataclientAction, false);
            // A null response gives null; otherwise the result is the first string, which is null
            // when the response is empty.
            if (content != null)
            {
                return content.FirstOrDefault();
            }
            return null;
        }

    }
}
