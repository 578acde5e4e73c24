/*
 * Looks up a publication mapping by URL and the URLs of a publication from the content service
 * through two OData function calls. Each call is tagged with the shared cache region and keeps
 * only the first record returned.
 */
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Model.Mapping;
using Garletor.Web.Delivery.Service;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Web.Delivery.Dynamic
{
    internal class DynamicMappingsRetrieverImpl : IDynamicMappingsRetriever
    {
        public IPublicationMapping GetPublicationMapping(string url)
        {
            var odataquery = new ODataV4ClientFunction("GetPublicationMappingsFunctionImport");
            odataquery.CacheRegion = CacheRegions.REGION;
            odataquery.WithParam(ContentServiceClientConstants.QUERY_PARAM_URL, url, false, AbstractODataRequest.QuotingMethod.NONE);

            var publicationMapping = ContentServiceProvider.Instance.ServiceClient
                .Execute<PublicationMapping>(odataquery)
                .FirstOrDefault();

            // No mapping for the URL gives null rather than an exception.
            if (publicationMapping != null)
            {
                return ModelFactory.PublicationMapping(publicationMapping);
            }

            return null;
        }

        public List<string> GetPublicationUrls(int publicationId)
        {
            var odataQuery = new ODataV4ClientFunction("GetPublicationUrlsFunctionImport");
            odataQuery.CacheRegion = CacheRegions.REGION;
            // Unlike the URL lookup's parameter, the publication id is sent in its string form.
            odataQuery.WithParam(ContentServiceClientConstants.QUERY_PARAM_PUBLICATION_ID, publicationId.ToString(), false, AbstractODataRequest.QuotingMethod.NONE);

            var publicationUrls = ContentServiceProvider.Instance.ServiceClient.Execute<PublicationUrl>(odataQuery).FirstOrDefault();

            // No result gives an empty list, so callers get a list instead of null; a found
            // record's URLs are copied into a new list.
            if (publicationUrls != null)
            {
                return new List<string>(publicationUrls.Urls);
            }

            return new List<string>();
        }
    }
}
