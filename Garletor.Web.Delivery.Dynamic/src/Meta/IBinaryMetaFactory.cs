using System.Collections.Generic;
using Garletor.Web.Delivery.Model.Meta;

namespace Garletor.Web.Delivery.Dynamic.Meta
{
    /// <summary>
    /// Defines the contract for BinaryMetaFactory
    /// </summary>
    public interface IBinaryMetaFactory
    {
        /// <summary>
        /// Find all referencing pages for the specified binary
        /// </summary>
        /// <param name="binaryURI">TCM uri of the binary item</param>
        /// <returns>list of referenced page item ids, otherwise an empty list</returns>
        string[] FindAllReferencingPages(string binaryURI);

        /// <summary>
        /// Find all referencing pages for the specified binary
        /// </summary>
        /// <param name="binaryUri">TCM uri of the binary item</param>
        /// <param name="variantId">the variant public identifier of the binary</param>
        /// <returns>list of referenced page item ids, otherwise an empty list</returns>
        string[] FindAllReferencingPages(string binaryUri, string variantId);

        /// <summary>
        /// Get IBinaryMeta instance for the specified binary uri
        /// </summary>
        /// <param name="binaryUri">the uri of the item</param>
        /// <returns>IBinaryMeta instance otherwise null if nothing found for the uri</returns>
        IBinaryMeta GetMeta(string binaryUri);

        /// <summary>
        /// Get IBinaryMeta instance for the specified binary uri
        /// </summary>
        /// <param name="binaryUri">the uri of the item</param>
        /// <param name="variantId">the variant public identifier of the binary</param>
        /// <returns>IBinaryMeta instance otherwise null if nothing found for the uri</returns>
        IBinaryMeta GetMeta(string binaryUri, string variantId);
        /// <summary>
        /// Get all IBinaryMeta instances for a given binary URI
        /// This may include variants if any exist
        /// </summary>
        /// <param name="binaryUri">the uri of the item</param>
        /// <returns>IBinaryMeta instance otherwise null if nothing found for the uri</returns>
        IBinaryMeta[] GetMetas(string binaryUri);

        /// <summary>
        /// Get all IBinaryMeta instances for a a variant binary in all publications
        /// </summary>
        /// <param name="publicationId">the publication id</param>
        /// <param name="variantId">the variant public identifier of the binary</param>
        /// <returns>list of IBinaryMeta instances otherwise null if nothing found for the variant ID</returns>
        IBinaryMeta[] GetVariants(int publicationId, string variantId);
        /// <summary>
        /// Get all IBinaryMeta instances for a a variant binary by its variant ID
        /// </summary>
        /// <param name="publicationUri">the publication URI</param>
        /// <param name="variantId">the variant public identifier of the binary</param>
        /// <returns>list of IBinaryMeta instances otherwise null if nothing found for the variant ID</returns>
        IBinaryMeta[] GetVariants(string publicationUri, string variantId);

        /// <summary>
        /// Get all IBinaryMeta matching the provided url path
        /// </summary>
        /// <param name="urlPath">urlPath for which you want to find binary meta</param>
        /// <returns>list of IBinaryMeta, bu empty list otherwise</returns>
        IList<IBinaryMeta> GetMetaByURL(string urlPath);
        /// <summary>
        /// Get IBinaryMeta matching the provided publication id and url path
        /// </summary>
        /// <param name="urlPath">urlPath for which you want to find binary meta</param>
        /// <param name="publicationId">publicationId for whithin which you want to find binary meta</param>
        /// <returns>IBinaryMeta instance, otherwise if nothing found, null</returns>
        IBinaryMeta GetMetaByURL(int publicationId, string urlPath);
        /// <summary>
        /// Get IBinaryMeta matching the provided publication uri and url path
        /// </summary>
        /// <param name="urlPath">urlPath for which you want to find binary meta</param>
        /// <param name="publicationURI">publication tcm uri within you want to find binary meta</param>
        /// <returns>IBinaryMeta instance, otherwise if nothing found, null</returns>
        IBinaryMeta GetMetaByURL(string publicationURI, string urlPath);
    }
}
