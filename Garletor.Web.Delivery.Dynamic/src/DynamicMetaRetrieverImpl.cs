using System.Linq;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Dynamic.Meta;
using Garletor.Web.Delivery.Model.Meta;
using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.Dynamic
{
    /*
     * Separate from the IDynamicMetaRetriever so that this class can be internal, and hide ODataClient dependencies from binding DLL's
     */
    internal class DynamicMetaRetrieverImpl : AbstractMetaFactory, IDynamicMetaRetriever
    {
        /*
         * Retrieves PageMeta for the page with the given URL. Returns null if no matching content was found for the given URL.
         */
        public IPageMeta GetPageMetaByURL(string urlPath)
        {
            Logger.Debug(string.Format("Searching for PageMeta for url='{0}'.", urlPath));
            ODataV4ClientFunction clientFunction = new ODataV4ClientFunction("GetDynamicMetaFunctionImport");
            clientFunction.CacheRegion = CacheRegions.REGION;
            // The URL is encoded before being passed so it travels as a single function parameter;
            // both lookups share the same function import and differ only in the item type.
            clientFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_URL, EncodeUrl(urlPath));
            // The item type selects which meta shape the service returns for the same URL, so it
            // must match the generic type passed to ExecuteFunc.
            clientFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_ITEM_TYPE, "PageMeta");
            // Only the first result is used; an empty result set yields null rather than an
            // exception.
            return ExecuteFunc<IPageMeta>(clientFunction).FirstOrDefault();
        }

        /*
         * Retrieves BinaryMeta for the page with the given URL. Returns null if no matching content was found for the given URL.
         */
        public IBinaryMeta GetBinaryMetaByURL(string urlPath)
        {
            Logger.Debug(string.Format("Searching for BinaryMeta for url='{0}'.", urlPath));
            ODataV4ClientFunction clientFunction = new ODataV4ClientFunction("GetDynamicMetaFunctionImport");
            clientFunction.CacheRegion = CacheRegions.REGION;
            clientFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_URL, EncodeUrl(urlPath));
            clientFunction.WithParam(ContentServiceClientConstants.QUERY_PARAM_ITEM_TYPE, "BinaryMeta");
            return ExecuteFunc<IBinaryMeta>(clientFunction).FirstOrDefault();
        }
    }
}
