using Garletor.Web.Delivery.Core;
using System;

namespace Garletor.Web.Delivery.ContentService
{
    /// <summary>
    /// Converts variant ids between the web service form (base64, "default" or "null" for none) and
    /// the internal form ("[#def#]" or lower case for none/other).
    /// </summary>
    public static class BinaryVariantUtils
    {
        public static readonly string NULL_STRING_VALUE = "null";
        public static readonly string DEFAULT_VARIANT_ID_VALUE = "[#def#]";
        public static readonly string DEFAULT_WEB_SERVICE_VARIANT_ID = "default";

        /// <summary>
        /// Normalize the variant guid for consumption with the OData webservice.
        /// </summary>
        /// <param name="variantId"></param>
        /// <returns></returns>
        private static String NormalizeWebServiceVariantId(String variantId)
        {
            // Maps null, empty, "null" and "default" to "[#def#]". Any other value is lower-cased,
            // so comparisons are case-insensitive.
            if (string.IsNullOrEmpty(variantId) || NULL_STRING_VALUE.Equals(variantId) || DEFAULT_WEB_SERVICE_VARIANT_ID.Equals(variantId))
            {
                return DEFAULT_VARIANT_ID_VALUE;
            }
            return variantId.ToLower();
        }

        /// <summary>
        /// Denormalize the variant guid for consumption with the OData webservice.
        /// </summary>
        /// <param name="variantId"></param>
        /// <returns></returns>
        private static String DenormalizeWebServiceVariantId(String variantId)
        {
            // An empty web service id becomes "default"; anything else is lower-cased before
            // encoding.
            if (!IsEmptyWebServiceVariantId(variantId))
            {
                return variantId.ToLower();
            }
            return DEFAULT_WEB_SERVICE_VARIANT_ID;
        }

        public static String DecodeAndNormalizeWebServiceVariantId(String variantId)
        {
            // Decode runs first, so the empty markers are detected in their encoded form and
            // passed through without base64 decoding.
            return NormalizeWebServiceVariantId(DecodeWebServiceVariantId(variantId));
        }

        public static string DenormalizeAndEncodeWebServiceVariantId(string variantId)
        {
            // Order is the reverse of decoding: denormalize to "default" first, then base64-encode
            // the result.
            return EncodeWebServiceVariantId(DenormalizeWebServiceVariantId(variantId));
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

        /// <summary>
        /// Encode variant id normalized with a base64 transformation
        /// </summary>
        /// <param name="variantId"></param>
        /// <returns></returns>
        private static String EncodeWebServiceVariantId(String variantId)
        {
            string result = variantId;
            // Only null or empty is left unencoded; "default" is encoded like any other id.
            if (!string.IsNullOrEmpty(variantId))
            {
                result = Base64.Encode(variantId);
            }
            return result;
        }

        /// <summary>
        /// Normalize variant id for smooth comparison (handle null etc.)
        /// </summary>
        /// <param name="variantId"></param>
        /// <returns></returns>
        public static String NormalizeVariantId(String variantId)
        {
            string result;
            if (string.IsNullOrEmpty(variantId))
            {
                result = DEFAULT_VARIANT_ID_VALUE;
            }
            else
            {
                result = variantId.ToLower();
            }
            return result;
        }

        /// <summary>
        /// Denormalize variant id (restore to default null, remove everything thats not needed)
        /// </summary>
        /// <param name="variantId"></param>
        /// <returns></returns>
        public static String DenormalizeVariantId(String variantId)
        {
            // Returns null for "[#def#]" (any case), null or empty; any other value is returned
            // unchanged, without lower-casing.
            if (!IsEmptyVariantId(variantId))
            {
                return variantId;
            }
            return null;
        }

        /// <summary>
        /// Check the variant id for it's default value for emptyness (handle null etc.)
        /// </summary>
        public static bool IsEmptyVariantId(String variantId)
        {
            return (DEFAULT_VARIANT_ID_VALUE.Equals(variantId, StringComparison.OrdinalIgnoreCase) || String.IsNullOrEmpty(variantId));
        }

        /// <summary>
        /// Check webservice variant id for default value to handle emptyness (handle null etc.)
        /// </summary>
        public static bool IsEmptyWebServiceVariantId(String variantId)
        {
            // "default" matches case-insensitively but "null" matches only in lower case.
            return (DEFAULT_WEB_SERVICE_VARIANT_ID.Equals(variantId, StringComparison.OrdinalIgnoreCase) || String.IsNullOrEmpty(variantId) || NULL_STRING_VALUE.Equals(variantId));
        }
    }
}
