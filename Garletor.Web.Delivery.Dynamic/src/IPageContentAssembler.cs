using System.Collections.Generic;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Model.Meta;

namespace Garletor.Web.Delivery.Dynamic
{
    /// <summary>
    /// Defines the contract for PageContentAssembler
    /// </summary>
    public interface IPageContentAssembler
    {
        /// <summary>
        /// Get page content
        /// </summary>
        /// <param name="pageURI">TCM uri of the page item</param>
        /// <returns>string instance with the page content otherwise empty string</returns>
        string GetContent(string pageURI);
        /// <summary>
        /// Get page content using additional specified variables
        /// </summary>
        /// <param name="pageURI">TCM uri of the page item</param>
        /// <param name="variables">dictionary of variables to provide rendering template token replacement</param>
        /// <returns>string instance with the page content otherwise empty string</returns>
		string GetContent(string pageURI, IDictionary<string,string> variables);
        /// <summary>
        /// Get page content
        /// </summary>
        /// <param name="publicationId">publication id parameter</param>
        /// <param name="pageId">page id parameter</param>
        /// <returns>string instance with the page content otherwise empty string</returns>
		string GetContent(int publicationId, int pageId);
        /// <summary>
        /// Get page content using additional specified variables
        /// </summary>
        /// <param name="publicationId">publication id parameter</param>
        /// <param name="pageId">page id parameter</param>
        /// <param name="variables">dictionary of variables to provide rendering template token replacement</param>
        /// <returns>string instance with the page content otherwise empty string</returns>
		string GetContent(int publicationId, int pageId, IDictionary<string, string> variables);
    }
}
