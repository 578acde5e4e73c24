using System.Collections.Generic;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Model.Meta;

namespace Garletor.Web.Delivery.Dynamic
{
    /// <summary>
    /// Contract for ComponentPresentationAssembler
    /// </summary>
    public interface IComponentPresentationAssembler
    {
        /// <summary>
        /// Get content of component presentation for the specified component and component template
        /// </summary>
        /// <param name="componentId">component item id</param>
        /// <param name="componentTemplateId">component template item id</param>
        /// <returns>string content otherwise empty string if component template has empty content</returns>
        string GetContent(int componentId, int componentTemplateId);
        /// <summary>
        /// Get content of component presentation for the specified component and component template
        /// </summary>
        /// <param name="componentId">component item id</param>
        /// <param name="componentTemplateId">component template item id</param>
        /// <param name="renderingParameters">additional rendering parameters to be used, may be null or empty</param>
        /// <returns>string content otherwise empty string if component template has empty content</returns>
        string GetContent(int componentId, int componentTemplateId, IDictionary<string, string> renderingParameters);
        /// <summary>
        /// Get content of component presentation for the specified component and component template
        /// </summary>
        /// <param name="componentURI">component tcm uri</param>
        /// <param name="componentTemplateURI">component template tcm uri</param>
        /// <param name="renderingParameters">additional rendering parameters to be used, may be null or empty</param>
        /// <returns>string content otherwise empty string if component template has empty content</returns>
        string GetContent(string componentURI, string componentTemplateURI, IDictionary<string, string> renderingParameters);
        /// <summary>
        /// Get content of component presentation for the specified component and component template
        /// </summary>
        /// <param name="componentURI">component tcm uri</param>
        /// <param name="componentTemplateURI">component template tcm uri</param>
        /// <returns>string content otherwise empty string if component template has empty content</returns>
        string GetContent(string componentURI, string componentTemplateURI);
    }
}
