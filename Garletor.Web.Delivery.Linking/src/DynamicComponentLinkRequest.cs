using Garletor.Web.Delivery.ContentService;
using System;
namespace Garletor.Web.Delivery.Linking
{
    /// <summary>
    /// A request for a dynamic component link
    /// </summary>
    public class DynamicComponentLinkRequest : AbstractBatchLinkRequest
    {
        /// <summary>
        /// Gets or sets the target page id .
        /// </summary>
        public int TargetPageId { get; set; }

        /// <summary>
        /// Gets or sets the target component id.
        /// </summary>
        public int TargetComponentId { get; set; }

        /// <summary>
        /// Gets or sets the target template id.
        /// </summary>
        public int TargetTemplateId { get; set; }

        /// <summary>
        /// Factory accessor for the <see  cref="DynamicComponentLinkRequest"/> object
        /// </summary>
        /// <returns></returns>
        public static DynamicComponentLinkRequest Create
        {
            // Each read returns a new, unshared request.
            get
            {
                return new DynamicComponentLinkRequest();
            }
        }

        /// <summary>
        /// @see AbstractBatchLinkRequest.ValidateParams
        /// </summary>
        protected override void ValidateParams()
        {
            // Page, component and template ids are all required, and 0 counts as missing.
            if (TargetPageId == 0)
            {
                throw new ArgumentException("TargetPageId is not specified.");
            }

            if (TargetComponentId == 0)
            {
                throw new ArgumentException("TargetComponentId is not specified.");
            }

            if (TargetTemplateId == 0)
            {
                throw new ArgumentException("TargetTemplateId is not specified.");
            }
        }

        /// <summary>
        /// @see AbstractBatchLinkRequest.BuildParamList
        /// </summary>
        protected override void BuildParamList()
        {
            // The link type tells the service which kind of link to resolve for this entry in the
            // batch.
            AddParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TYPE, ContentServiceClientConstants.LINK_TYPE_DYNAMIC_COMPONENT);
            AddParam(ContentServiceClientConstants.QUERY_PARAM_TARGET_PAGE_ID, TargetPageId);
            AddParam(ContentServiceClientConstants.QUERY_PARAM_TARGET_COMPONENT_ID, TargetComponentId);
            AddParam(ContentServiceClientConstants.QUERY_PARAM_TARGET_TEMPLATE_ID, TargetTemplateId);
        }
    }
}
