using Garletor.Web.Delivery.ContentService;
using System;

namespace Garletor.Web.Delivery.Linking
{
    /// <summary>
    /// A request for a page link
    /// </summary>
    public class PageLinkRequest : AbstractBatchLinkRequest
    {
        /// <summary>
        /// Gets or sets the target page id .
        /// </summary>
        public int TargetPageId { get; set; }

        /// <summary>
        /// Gets or sets the target page url
        /// </summary>
        public string TargetPageUrl { get; set; }

        /// <summary>
        /// Gets or sets the anchor to be added into the link
        /// </summary>
        public string Anchor { get; set; }

        /// <summary>
        /// Gets or sets the page parameters to be added to the link 
        /// </summary> 
        public string Params { get; set; }

        /// <summary>
        /// Factory accessor for the <see  cref="PageLinkRequest"/> object
        /// </summary>
        /// <returns></returns>
        public static PageLinkRequest Create
        {
            get
            {
                return new PageLinkRequest();
            }
        }

        /// <summary>
        /// @see AbstractBatchLinkRequest.ValidateParams
        /// </summary>
        protected override void ValidateParams() 
        {
            // Only the page id is required. The URL, anchor and params are optional and are sent
            // even when null.
            if (TargetPageId == 0) 
            {
                throw new ArgumentException("TargetPageId is not specified.");
            }
        }

        /// <summary>
        /// @see AbstractBatchLinkRequest.BuildParamList
        /// </summary>
        protected override void BuildParamList()
        {
            AddParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TYPE, ContentServiceClientConstants.LINK_TYPE_PAGE);
            AddParam(ContentServiceClientConstants.QUERY_PARAM_TARGET_PAGE_ID, TargetPageId);
            AddParam(ContentServiceClientConstants.QUERY_PARAM_TARGET_PAGE_URL, TargetPageUrl);
            AddParam(ContentServiceClientConstants.QUERY_PARAM_ANCHOR, Anchor);
            AddParam(ContentServiceClientConstants.QUERY_PARAM_PARAMETERS, Params);
        }
    }
}
