using Garletor.Web.Delivery.ContentService;
using System;
namespace Garletor.Web.Delivery.Linking
{
    /// <summary>
    /// A request for a binary link. 
    /// </summary>
    public class BinaryLinkRequest : AbstractBatchLinkRequest
    {
        /// <summary>
        /// Gets or sets the binary component id.
        /// </summary>
        /// <value>The component id.</value>
        public int BinaryComponentId { get; set; }

        /// <summary>
        /// Gets or sets the variant id of the binary referenced.
        /// </summary>
        /// <value>The variant id.</value>
        public string VariantId { get; set; }

        /// <summary>
        /// Gets or sets the anchor to be added into the link
        /// </summary>
        public string Anchor { get; set; }

        /// <summary>
        /// Factory accessor for the <see  cref="BinaryLinkRequest"/> object
        /// </summary>
        /// <returns></returns>
        public static BinaryLinkRequest Create
        {
            // Each read returns a new, unshared request.
            get
            {
                return new BinaryLinkRequest();
            }
        }

        /// <summary>
        /// @see AbstractBatchLinkRequest.BuildParamList
        /// </summary>
        protected override void BuildParamList()
        {
            AddParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TYPE, ContentServiceClientConstants.LINK_TYPE_BINARY);
            AddParam(ContentServiceClientConstants.QUERY_PARAM_BINARY_ID, BinaryComponentId);
            // The variant id is encoded because it is free text. The binary id is a number and is
            // added as it is.
            AddParam(ContentServiceClientConstants.QUERY_PARAM_VARIANT_ID, VariantId, true);
            AddParam(ContentServiceClientConstants.QUERY_PARAM_ANCHOR, Anchor);
        }

        /// <summary>
        /// @see AbstractBatchLinkRequest.ValidateParams
        /// </summary>
        protected override void ValidateParams()
        {
            // 0 counts as "not set". A link request needs both a binary id and a variant id.
            if (BinaryComponentId == 0)
            {
                throw new ArgumentException("BinaryComponentId is not specified.");
            }

            if (String.IsNullOrEmpty(VariantId))
            {
                throw new ArgumentException("VariantId is not specified.");
            }
        }
    }
}
