using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model.Data;
using Garletor.Web.Delivery.Model.Mapping;
using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.Dynamic
{
    /// <summary>
    /// Defines the contract for BinaryFactory
    /// </summary>
    public interface IBinaryFactory
    {
        /// <summary>
        /// Get IBinaryData for the specified publicationId and binaryId
        /// </summary>
        /// <param name="publicationId">the publicationId of the item published</param>
        /// <param name="binaryId">the binary id of the component</param>
		/// <param name="variantId">the variant public identifier of the component</param>
        /// <returns>IBinaryData instance otherwise null if nothing found for the params</returns>
        IBinaryData GetBinary(int publicationId, int binaryId, string variantId);
        /// <summary>
        /// Get IBinaryData for the specified binary tcm uri
        /// </summary>
        /// <param name="binaryURI">TCM uri of the binary item</param>
        /// <returns>IBinaryData instance otherwise null if nothing found for the binary uri</returns>
        IBinaryData GetBinary(string binaryURI);
        /// <summary>
        /// Get IBinaryData for the specified binaryTcmUri
        /// </summary>
        /// <param name="binaryURI">tcm uri of the binary item</param>
		/// <param name="variantId">the variant public identifier of the binary</param>
        /// <returns>IBinaryData instance otherwise null if nothing found for the binary uri</returns>
		IBinaryData GetBinary(string binaryURI, string variantId);
        /// <summary>
        /// Get IBinaryData for the specified binary tcm uri
        /// </summary>
        /// <param name="publicationId">the publicationId of the item published</param>
        /// <param name="binaryId">the binary id of the item</param>
        /// <returns>IBinaryData instance otherwise null if nothing found for the params</returns>
        IBinaryData GetBinary(int publicationId, int binaryId);
    }
}
