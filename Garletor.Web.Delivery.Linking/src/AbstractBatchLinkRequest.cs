using System;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Service;
using System.Collections.Generic;

namespace Garletor.Web.Delivery.Linking
{   /// <summary>
    /// Base implementation
    /// </summary>
    public abstract class AbstractBatchLinkRequest : AbstractODataRequest, IBatchLinkRequest
    {
        /// <summary>
        /// Validate the input parameters 
        /// </summary>
        protected abstract void ValidateParams();

        /// <summary>
        /// Parse and Add parameters to the request
        /// </summary>
        protected abstract void BuildParamList();

        /// <summary>
        /// Gets or sets the publication id
        /// </summary>
        public int PublicationId { get; set; }

        /// <summary>
        /// Gets or sets the tagAttributes (html attributes)
        /// </summary>
        public string TagAttributes { get; set; }

        /// <summary>
        /// Gets or sets the inner link markup.
        /// </summary>
        /// <value>The link text.</value>
        public string LinkText { get; set; }

        /// <summary>
        /// Gets or sets wither the Linktext shoul be displayed on link failure 
        /// </summary> 
        public bool ShowTextOnFail { get; set; }

        /// <summary>
        /// -1 marks the publication id as not set. Failed links show their text unless the caller
        /// turns ShowTextOnFail off.
        /// </summary>
        protected AbstractBatchLinkRequest()
        {
            PublicationId = -1;
            ShowTextOnFail = true;
        }

        /// <summary>
        /// When encode is true the value is passed to WithParam for encoding. This is used for free
        /// text such as the link text and tag attributes.
        /// </summary>
        protected void AddParam(string paramName, object paramValue, bool encode = false)
        {
            WithParam(paramName, paramValue, encode);
        }

        /// <summary>
        /// Add the common parameters to the request
        /// </summary>
        protected virtual void AddCommonParams()
        {
            AddParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, PublicationId);
            // Each build creates a new random id. The batch retriever hands this id back to the
            // caller as the request id and later matches results by it.
            AddParam(ContentServiceClientConstants.QUERY_PARAM_LINK_UUID, Guid.NewGuid());
            AddParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TAG_ATTRIBUTES, TagAttributes, true);
            AddParam(ContentServiceClientConstants.QUERY_PARAM_LINK_TEXT, LinkText, true);
            AddParam(ContentServiceClientConstants.QUERY_PARAM_SHOW_TEXT_ON_FAIL, ShowTextOnFail);
        }

        /// <summary>
        /// Gets the parameters of this link request
        /// </summary>
        public virtual IDictionary<string, string> LinkRequestParameters
        {
            // Order matters here. Clearing first stops a second read from adding the parameters
            // twice. Validation runs before anything is added, so an invalid request throws and
            // leaves Parameters empty.
            get
            {
                //we need to clear all the parameters in the case that GetLinkRequestParameters() is called twice on the same request
                Parameters.Clear();
                ValidateParams();
                AddCommonParams();
                BuildParamList();
                return Parameters;
            }
        }
    }
}
