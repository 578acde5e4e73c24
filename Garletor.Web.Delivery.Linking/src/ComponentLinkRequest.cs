using Garletor.Web.Delivery.ContentService;
using System;
namespace Garletor.Web.Delivery.Linking
{
    /// <summary>
    /// A request for a component link
    /// </summary>
    public class ComponentLinkRequest : AbstractBatchLinkRequest
    {
        /// <summary>
        /// Gets or sets the source page id .SourcePage.
        /// </summary>
        public int SourcePageId { get; set; }

        /// <summary>
        /// Gets or sets the target component id.
        /// </summary>
        public int TargetComponentId { get; set; }

        /// <summary>
        /// Gets or sets the exclude template id.
        /// </summary>
        public int ExcludeTemplateId { get; set; }

        /// <summary>
        /// Gets or sets whether the anchor should be added into the link
        /// </summary>
        public bool ShowAnchorParam { get; set; }

        /// <summary>
        /// Factory accessor for the <see  cref="ComponentLinkRequest"/> object
        /// </summary>
        /// <returns></returns>
        public static ComponentLinkRequest Create
        {
            // Each read returns a new request with ShowAnchorParam already set to true and no
            // template excluded.
            get
            {
                return new ComponentLinkRequest();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ComponentLinkRequest()
        {
            // By default the anchor is shown. Callers must set it to false explicitly to leave it
            // out. -1 excludes no template, as the single component link sends it.
            ShowAnchorParam = true;
            ExcludeTemplateId = -1;
        }

        /// <summary>
        /// @see AbstractBatchLinkRequest.BuildParamList
        /// </summary>
        protected override void BuildParamList()
        {
            AddParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TYPE, ContentServiceClientConstants.LINK_TYPE_COMPONENT);
            AddParam(ContentServiceClientConstants.QUERY_PARAM_SOURCE_PAGE_ID, SourcePageId);
            AddParam(ContentServiceClientConstants.QUERY_PARAM_TARGET_COMPONENT_ID, TargetComponentId);
            AddParam(ContentServiceClientConstants.QUERY_PARAM_EXCLUDE_TEMPLATE_ID, ExcludeTemplateId);
            AddParam(ContentServiceClientConstants.QUERY_PARAM_SHOW_ANCHOR, ShowAnchorParam);
        }

        /// <summary>
        /// @see AbstractBatchLinkRequest.ValidateParams
        /// </summary>
        protected override void ValidateParams()
        {
            // All three ids are required, and 0 counts as missing. The exclude template id is -1
            // unless the caller sets it.
            if (SourcePageId == 0)
            {
                throw new ArgumentException("SourcePageId is not specified.");
            }

            if (TargetComponentId == 0)
            {
                throw new ArgumentException("TargetComponentId is not specified.");
            }

            if (ExcludeTemplateId == 0)
            {
                throw new ArgumentException("ExcludeTemplateId is not specified.");
            }
        }
    }
}
