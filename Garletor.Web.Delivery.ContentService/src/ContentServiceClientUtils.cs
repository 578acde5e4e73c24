using Garletor.Web.Delivery.Core;
using System;

namespace Garletor.Web.Delivery.ContentService
{
    /// <summary>
    /// Unlike BinaryVariantUtils, the empty result here is an empty string, not "[#def#]".
    /// </summary>
    public static class ContentServiceClientUtils
    {
        public static String DecodeAndNormalizeWebServiceVariantId(String variantId)
        {
            return NormalizeWebServiceVariantId(DecodeWebServiceVariantId(variantId));
        }

        /// <summary>
        /// Check webservice variant id for default value to handle emptyness (handle null etc.)
        /// </summary>
        private static bool IsEmptyWebServiceVariantId(String variantId)
        {
            // Treats "[#def#]", null, empty and lower-case "null" as empty; "default" is not
            // treated as empty and will be base64-decoded.
            return (BinaryVariantUtils.DEFAULT_VARIANT_ID_VALUE.Equals(variantId, StringComparison.OrdinalIgnoreCase) || String.IsNullOrEmpty(variantId) || "null".Equals(variantId));
        }

        /// <summary>
        /// Normalize the variant guid for consumption with the OData webservice
        /// </summary>
        /// <param name="variantId"></param>
        /// <returns></returns>
        private static string NormalizeWebServiceVariantId(string variantId)
        {
            if (!IsEmptyWebServiceVariantId(variantId))
            {
                return variantId.ToLower();
            }
            // Empty ids normalize to String.Empty.
            return String.Empty;
        }

        /// <summary>
        /// Decode variant id normalized with a base64 transformation
        /// </summary>
        /// <param name="variantId"></param>
        /// <returns></returns>
        private static String DecodeWebServiceVariantId(String variantId)
        {
            string result = variantId;
            if (!IsEmptyWebServiceVariantId(variantId))
            {
                result = Base64.Decode(variantId);
            }
            return result;
        }
    }
}
