/*
 * Fetches binary metadata from the content service, addressed either by a URI string or by
 * publication and binary ids, with an optional variant. The string overloads parse the URI and
 * pass its publication and item ids to the integer overloads. The integer overload without a
 * variant supplies the default variant id. Every path therefore ends in the four-argument
 * GetBinary, which runs one OData query and maps its first result.
 */
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Model.Data;
using System;
using System.Linq;
using System.Security.Authentication;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Service;
using Tridion.ContentDelivery;

namespace Garletor.Web.Delivery.Dynamic
{
    public class BinaryFactory : IBinaryFactory
    {
        public IBinaryData GetBinary(string binaryUri)
        {
            Logger.Debug(string.Format("Getting default binary for binaryURI: {0}.", binaryUri));
            TcmUri tcmURI;
            // A NotSupportedException from parsing reaches the caller; any other parse failure is
            // logged and yields null instead of an exception.
            try
            {
                tcmURI = new TcmUri(binaryUri);
            }
            catch (NotSupportedException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.Error("Unable to parse the given binaryURI.", ex);
                return null;
            }
            return GetBinary(tcmURI.PublicationId, tcmURI.ItemId);
        }

        public IBinaryData GetBinary(string binaryUri, string variantId)
        {
            Logger.Debug(string.Format("Getting binary for binaryURI: {0} and variantid: {1}.", binaryUri, variantId));
            TcmUri tcmURI;
            try
            {
                tcmURI = new TcmUri(binaryUri);
            }
            catch (NotSupportedException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.Error("Unable to parse the given binaryURI.", ex);
                return null;
            }
            return GetBinary(tcmURI.PublicationId, tcmURI.ItemId, variantId);
        }

        public IBinaryData GetBinary(int publicationId, int binaryId)
        {
            Logger.Debug(string.Format("Getting default binary for publicationId: {0} and binaryId: {1}.", publicationId, binaryId));
            // Delegates with the default variant id, so a caller with no variant sends the same
            // query as one passing that default explicitly.
            return GetBinary(publicationId, binaryId, BinaryVariantUtils.DEFAULT_VARIANT_ID_VALUE);
        }

        public IBinaryData GetBinary(int publicationId, int binaryId, string variantId)
        {
            Logger.Debug(string.Format("Searching for binaryData for publicationId: {0}, binaryId: {1}, variantId: {2}.", publicationId, binaryId, variantId));
            try
            {
                var odataQuery = new ODataClientQuery();
                odataQuery.CacheRegion = CacheRegions.REGION;
                odataQuery.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, publicationId, false, AbstractODataRequest.QuotingMethod.NONE);
                odataQuery.WithParam(ContentServiceClientConstants.QUERY_PARAM_CONTENT_BINARY_ID, binaryId, false, AbstractODataRequest.QuotingMethod.NONE);
                // The variant id is passed through BinaryVariantUtils before it is sent, rather
                // than being sent as given.
                odataQuery.WithParam(ContentServiceClientConstants.QUERY_PARAM_VARIANT_ID, BinaryVariantUtils.DenormalizeAndEncodeWebServiceVariantId(variantId), false, AbstractODataRequest.QuotingMethod.NONE);
                odataQuery.WithParam(ContentServiceClientConstants.QUERY_PARAM_STREAM_CONTENT, false, false, AbstractODataRequest.QuotingMethod.NONE);

                // Only the first matching record is used; no match gives null rather than an
                // exception.
                var binaryDataClient = ContentServiceProvider.Instance.ServiceClient
                    .CreateQuery<BinaryContent>(odataQuery)
                    .FirstOrDefault();

                return binaryDataClient != null ? ModelFactory.BinaryData(binaryDataClient) : null;
            }
            catch (NotSupportedException)
            {
                throw;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.Error("Failed getting binary", ex);
                throw ex;
            }
        }
    }
}
