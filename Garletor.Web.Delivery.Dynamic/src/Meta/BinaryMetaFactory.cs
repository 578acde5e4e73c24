using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Web.Delivery.Dynamic;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.Broker.Serialization;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.ContentService;

namespace Garletor.Web.Delivery.Dynamic.Meta
{
    /// <summary>
    /// Meta data dynamic processing for binaries.
    /// </summary>
    public class BinaryMetaFactory : AbstractMetaFactory, IBinaryMetaFactory
    {
        #region IBinaryMetaFactory Members

        /// <summary>
        /// Gets all referencing pages for binary identified by its uri
        /// </summary>
        /// <param name="binaryURI">Uri of binary to find referencing pages for</param>
        /// <returns>Array of pages referencing binary</returns>
        public string[] FindAllReferencingPages(string binaryURI)   
        {
            return FindAllReferencingPages(binaryURI, null);
        }
        /// <summary>
        /// Gets all referencing pages for binary identified by its uri and optionally a variantID
        /// </summary>
        /// <param name="binaryUri">Uri of binary</param>
        /// <param name="variantId">optional variant ID of binary</param>
        /// <returns>Array of pages referencing binary</returns>
        public string[] FindAllReferencingPages(string binaryUri, string variantId)
        {
            // Stays null unless a non-empty response deserializes, so every failure path ends in
            // the empty-array fallback below.
            string[] binaryMeta = null;
            try
            {
                // Only the publication and item parts of the uri are sent; an unparseable uri
                // makes no request and yields an empty array.
                var tcmUri = TcmUri.FromString(binaryUri);
                if (tcmUri != null)
                {
                    var function = new ODataV4ClientFunction("GetBinaryMetaReferencedPagesFunctionImport");
                    function.CacheRegion = CacheRegions.REGION;
                    function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, tcmUri.PublicationId);
                    function.WithParam(ContentServiceClientConstants.QUERY_PARAM_CONTENT_BINARY_ID, tcmUri.ItemId);
                    if (!string.IsNullOrEmpty(variantId))
                    {
                        // The variant parameter is added only when one is given, so an empty
                        // string means the same as null and asks about the parent binary.
                        function.WithParam(ContentServiceClientConstants.QUERY_PARAM_VARIANT_ID, variantId, true);
                    }
                    // The service returns the page list as one serialized string rather than as
                    // entities, so only the first value is read and deserialized here.
                    var serializedRs = ContentServiceProvider.Instance.ServiceClient.Execute<string>(function, false).FirstOrDefault();
                    if (!string.IsNullOrEmpty(serializedRs))
                    {
                        // When deserialization fails binaryMeta stays null and the caller gets an
                        // empty array rather than an exception.
                        Utils.Deserializer().TryDeserialize(serializedRs, out binaryMeta);
                    }
                }
            }
            catch (NotSupportedException) { throw; }
            catch (System.Security.Authentication.AuthenticationException) { throw; }
            catch (Exception ex)
            {
                Logger.Error(StringUtils.Format("Failed finding all referencing pages for uri '{0}' and variantId '{1}'.", binaryUri, variantId), ex);
            }
            // Callers always get an array, never null, whether the uri was invalid, the response
            // was empty or the call failed.
            return binaryMeta ?? new string[] { };
        }
        /// <summary>
        /// Gets binary meta for its uri
        /// </summary>
        /// <param name="binaryUri">Uri of Binary</param>
        /// <returns>The binary meta</returns>
        public IBinaryMeta GetMeta(string binaryUri)
        {
            return GetMeta(binaryUri, null);
        }
        /// <summary>
        /// Gets binary meta for its uri and optional variantId
        /// </summary>
        /// <param name="binaryUri">Uri of Binary (or uri of parent-binary if variantID is available)</param>
        /// <param name="variantId">optional variant ID</param>
        /// <returns>The binary meta</returns>
        public IBinaryMeta GetMeta(string binaryUri, string variantId)
        {
            try
            {
                var tcmUri = TcmUri.FromString(binaryUri);
                if (tcmUri != null)
                {
                    // Item id is added before publication id here, the reverse of the
                    // referencing-pages call; parameters are named, so order should not change the
                    // request.
                    var function = new ODataV4ClientFunction("GetBinaryMetaByIdFunctionImport");
                    function.CacheRegion = CacheRegions.REGION;
                    function.WithParam(ContentServiceClientConstants.QUERY_PARAM_CONTENT_BINARY_ID, tcmUri.ItemId);
                    function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, tcmUri.PublicationId);
                    if (!string.IsNullOrEmpty(variantId))
                    {
                        function.WithParam(ContentServiceClientConstants.QUERY_PARAM_VARIANT_ID, variantId, true);
                    }
                    // Unlike the list calls, this passes true as the second argument, the same
                    // value every single-result lookup in these files uses.
                    return ExecuteFunc<IBinaryMeta>(function, true).FirstOrDefault();
                }
            }
            catch (NotSupportedException) { throw; }
            catch (System.Security.Authentication.AuthenticationException) { throw; }
            catch (Exception ex)
            {
                Logger.Error(StringUtils.Format("Failed getting binary meta for uri '{0}' and variantId '{1}'.", binaryUri, variantId), ex);
            }
            // Reached for an unparseable uri and after any logged failure, so null means either
            // "not found" or "lookup failed".
            return null;
        }
        /// <summary>
        /// Gets all a binary's metas (variants) based on its uri
        /// </summary>
        /// <param name="binaryUri">Uri of Binary</param>
        /// <returns>Array of binary metas for variants</returns>
        public IBinaryMeta[] GetMetas(string binaryUri)
        {
            IBinaryMeta[] binaryMetas = null;
            try
            {
                var tcmUri = TcmUri.FromString(binaryUri);
                if (tcmUri != null)
                {
                    var function = new ODataV4ClientFunction("GetBinaryMetaListFunctionImport");
                    function.CacheRegion = CacheRegions.REGION;
                    // Ids are sent as strings here while other calls pass them as ints.
                    function.WithParam(ContentServiceClientConstants.QUERY_PARAM_CONTENT_BINARY_ID, "" + tcmUri.ItemId);
                    function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, "" + tcmUri.PublicationId);
                    // With no variant parameter the list holds every variant stored for the
                    // binary.
                    binaryMetas = ExecuteFunc<IBinaryMeta>(function, false).ToArray();
                }
            }
            catch (NotSupportedException) { throw; }
            catch (System.Security.Authentication.AuthenticationException) { throw; }
            catch (Exception ex)
            {
                Logger.Error(StringUtils.Format("Failed getting binary meta(s) for uri '{0}'.", binaryUri), ex);
            }
            return binaryMetas ?? new IBinaryMeta[] { };
        }

        /// <summary>
        /// Gets the variants.
        /// </summary>
        /// <param name="publicationId">The publication id.</param>
        /// <param name="variantId">The variant id.</param>
        /// <returns></returns>
        public IBinaryMeta[] GetVariants(int publicationId, string variantId)
        {
            IBinaryMeta[] binaryMetas = null;
            try
            {
                // Same list function as GetMetas but without a binary id, so it returns matching
                // variants across the whole publication.
                var function = new ODataV4ClientFunction("GetBinaryMetaListFunctionImport");
                function.CacheRegion = CacheRegions.REGION;
                function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, publicationId);
                // Without a variant id this asks for the binary list of the entire publication,
                // which can be large.
                if (!string.IsNullOrEmpty(variantId))
                {
                    function.WithParam(ContentServiceClientConstants.QUERY_PARAM_VARIANT_ID, variantId, true);
                }
                binaryMetas = ExecuteFunc<IBinaryMeta>(function, false).ToArray();
            }
            catch (NotSupportedException) { throw; }
            catch (System.Security.Authentication.AuthenticationException) { throw; }
            catch (Exception ex)
            {
                Logger.Error(StringUtils.Format("Failed getting vairants for publication id '{0}' and variant id '{1}'.", publicationId, variantId), ex);
            }
            return binaryMetas ?? new IBinaryMeta[] { };
        }
        /// <summary>
        /// Gets the variants.
        /// </summary>
        /// <param name="publicationUri">The publication uri.</param>
        /// <param name="variantId">The variant id.</param>
        /// <returns></returns>
        public IBinaryMeta[] GetVariants(string publicationUri, string variantId)
        {
            IBinaryMeta[] binaryMetas = null;
            // Only the publication part of the uri is used, so a uri of any item in the
            // publication selects that publication.
            var tcmUri = TcmUri.FromString(publicationUri);
            if (tcmUri != null)
            {
                binaryMetas = GetVariants(tcmUri.PublicationId, variantId);
            }
            return binaryMetas ?? new IBinaryMeta[] { };
        }
        /// <summary>
        /// Gets all binary metas (including all variants) referenced by the specified url
        /// </summary>
        /// <param name="urlPath">url path you need the binary meta for</param>
        /// <returns>AT LEAST the BinaryMeta for the url path. PLUS any variants for binaries referenced through XLink</returns>
        public IList<IBinaryMeta> GetMetaByURL(string urlPath)
        {
            // No try/catch here: service errors propagate to the caller, unlike the other lookups
            // in this class.
            var function = new ODataV4ClientFunction("GetBinaryMetaByUrlFunctionImport");
            function.CacheRegion = CacheRegions.REGION;
            // The path is encoded before it is sent, so callers pass it unencoded.
            function.WithParam(ContentServiceClientConstants.QUERY_PARAM_URL, EncodeUrl(urlPath));
            return ExecuteFunc<IBinaryMeta>(function, false).ToList();
        }
        /// <summary>
        /// Gets single binary meta matching to url in a publication
        /// </summary>
        /// <param name="publicationId">id of the publication the binary is located in</param>
        /// <param name="urlPath">url path you need the binary meta for</param>
        /// <returns>BinaryMeta for binary matching with urlPath. Note.. if binary is referenced from component through xLink.. then 1st variant (probably no variant at all) will be returned!</returns>
        public IBinaryMeta GetMetaByURL(int publicationId, string urlPath)
        {
            // Also unguarded; the string-uri overload below is what wraps this call in logging.
            var function = new ODataV4ClientFunction("GetBinaryMetaByUrlFunctionImport");
            function.CacheRegion = CacheRegions.REGION;
            function.WithParam(ContentServiceClientConstants.QUERY_PARAM_URL, EncodeUrl(urlPath));
            function.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, publicationId);
            // Several variants may match the url; only the first one returned is kept.
            return ExecuteFunc<IBinaryMeta>(function, true).FirstOrDefault();
        }
        /// <summary>
        /// Gets single binary meta matching to url in a publication identified by its publication uri.
        /// </summary>
        /// <param name="publicationURI">uri of the publication the binary is located in</param>
        /// <param name="urlPath">url path you need the binary meta for</param>
        /// <returns>BinaryMeta for binary matching with urlPath. Note.. if binary is referenced from component through xLink.. then 1st variant (probably no variant at all) will be returned!</returns>
        public IBinaryMeta GetMetaByURL(string publicationURI, string urlPath)
        {
            IBinaryMeta binaryMeta = null;
            var tcmUri = TcmUri.FromString(publicationURI);
            if (tcmUri != null)
            {
                try
                {
                    binaryMeta = GetMetaByURL(tcmUri.PublicationId, urlPath);
                }
                catch (NotSupportedException) { throw; }
                catch (System.Security.Authentication.AuthenticationException) { throw; }
                catch (Exception ex)
                {
                    // Failures are logged and null returned, so the caller cannot tell an error
                    // from a missing binary.
                    Logger.Error(StringUtils.Format("Failed getting meta by url for publication uri '{0}' and url path '{1}'.", publicationURI, urlPath), ex);
                }
            }
            return binaryMeta;
        }

        #endregion
    }
}
