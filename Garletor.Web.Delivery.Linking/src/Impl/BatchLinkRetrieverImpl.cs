/*
 * Collects the parameter sets of several link requests and resolves them all in one call to the
 * content service. AddLinkRequest queues a request and returns its link UUID. ExecuteRequest sends
 * every queued set as one JSON parameter and stores the returned links by UUID, and GetLink then
 * looks them up. Adding a request after an execute marks the batch as not executed, so GetLink
 * throws until ExecuteRequest runs again.
 */
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Service;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Web.Delivery.Linking.Impl
{
    /// <summary>
    /// An implementation of <see cref="IBatchLinkRetriever"/> interface.
    /// </summary>
    class BatchLinkRetrieverImpl : IBatchLinkRetriever
    {
        /// <summary>
        /// Parameter sets waiting to be sent, one dictionary per added request; emptied after each
        /// execute.
        /// </summary>
        private List<IDictionary<string, string>> _requestParameterMap;
      
        /// <summary>
        /// Links returned by every execute since the last ClearRequestData, keyed by their
        /// LinkUUID.
        /// </summary>
        private IDictionary<string, ILink> _retrievedLinks;

        private Boolean RequestExecuted
        {
            get;
            set;
        }

        /// <summary>
        /// Basic constructor
        /// </summary>
        public BatchLinkRetrieverImpl()
        {
            RequestExecuted = false;
            _requestParameterMap = new List<IDictionary<string, string>>();
            _retrievedLinks = new Dictionary<string, ILink>();
        }

        /// <summary>
        /// <see cref="IBatchLinkRetriever.AddLinkRequest"/>
        /// </summary>
        public string AddLinkRequest(IBatchLinkRequest linkRequest)
        {
            RequestExecuted = false;
            // Reading LinkRequestParameters validates the request first, so a missing required id
            // throws ArgumentException before anything is queued.
            _requestParameterMap.Add(linkRequest.LinkRequestParameters);

            // The returned UUID is the id the caller passes to GetLink after executing.
            return linkRequest.LinkRequestParameters[ContentServiceClientConstants.QUERY_PARAM_LINK_UUID];
        }

        /// <summary>
        /// <see cref="IBatchLinkRetriever.ExecuteRequest"/>
        /// </summary>
        public void ExecuteRequest()
        {
            var parameterJson = Json.Serialize(_requestParameterMap);

            var batchLinkRequest = new ODataV4ClientAction("BatchLinkRequestActionImport", false) {CacheRegion = AbstractLink.REGION};
            batchLinkRequest.WithParam(ContentServiceClientConstants.QUERY_PARAM_REQUEST_PARAMS_LIST, parameterJson);

            var results = ContentServiceProvider.Instance.ServiceClient.Execute<Link>(batchLinkRequest).ToList();

            if (results != null)
            {
                // Dictionary.Add throws if a returned LinkUUID is already stored from an earlier
                // execute.
                results.ForEach(o => _retrievedLinks.Add(o.LinkUUID, new LinkImpl(o)));
            }

            RequestExecuted = true;
            // Stored links are kept but queued parameters are dropped, so a later execute sends
            // only requests added since this one.
            _requestParameterMap.Clear();
        }

        /// <summary>
        /// <see cref="IBatchLinkRetriever.GetLink"/>
        /// </summary>
        public ILink GetLink(string linkRequestId)
        {
            if (!RequestExecuted)
            {
                throw new ExecuteRequestException("Batch request has not been executed.");
            }

            // An id that was never added, or that the service returned no link for, gives null
            // rather than an exception.
            if (_retrievedLinks.ContainsKey(linkRequestId))
            {
                return _retrievedLinks[linkRequestId];
            }

            return null;
        }

        /// <summary>
        /// <see cref="IBatchLinkRetriever.ClearRequestData"/>
        /// </summary>
        public void ClearRequestData()
        {
            _requestParameterMap.Clear();
            _retrievedLinks.Clear();
            RequestExecuted = false;
        }


    }
}
