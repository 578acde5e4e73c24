using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Dynamic
{
    /// <summary>
    /// Defines the contract for retrieval of meta info based on url path
    /// </summary>
    public interface IDynamicMetaRetriever
    {
        /// <summary>
        /// Get page meta by the url path
        /// </summary>
        /// <param name="urlPath">url path of the page to be retrieved</param>
        /// <returns>IPageMeta instance otherwise null if content not found</returns>
        IPageMeta GetPageMetaByURL(string urlPath);

        /// <summary>
        /// Get binary meta by the url path
        /// </summary>
        /// <param name="urlPath">url path of the binary to be retrieved</param>
        /// <returns>IBinaryMeta instance otherwise null if content not found</returns>
        IBinaryMeta GetBinaryMetaByURL(string urlPath);
    }
}
