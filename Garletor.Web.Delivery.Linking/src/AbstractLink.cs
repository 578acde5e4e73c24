using Garletor.Web.Delivery.Caching;
using System;
using System.Linq;
using Garletor.Web.Delivery.ContentService;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.Linking.Impl;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Linking
{
    /// <summary>
    /// Base for the single-link lookups. It holds the publication id that the subclasses send with
    /// each request.
    /// </summary>
    abstract class AbstractLink
    {
        /// <summary>
        /// Cache region for single-link results. The batch action is also tagged with it.
        /// </summary>
        public static readonly string REGION = "CIL-LINKING";

        protected int PublicationId { get; set; }

        public AbstractLink(int publicationId)
        {
            this.PublicationId = publicationId; 
        }

        /// <summary>
        /// Accepts only a publication URI. With any other item type the id becomes 0 and an error
        /// is logged. If parsing throws, the error is logged and the id keeps its default of 0, so
        /// construction never fails.
        /// </summary>
        public AbstractLink(string publicationURI)
        {
            try
            {
                TcmUri tcmUri = new TcmUri(publicationURI);
                if(tcmUri.ItemType == ItemTypes.PUBLICATION)
                {
                    this.PublicationId = tcmUri.ItemId;
                }
                else
                {
                    this.PublicationId = 0;
                    Logger.Error(string.Format("PublicationURI parameter: {0} has an incorrect item type", publicationURI));
                }
            } 
            catch (Exception e)
            {
                Logger.Error(string.Format("Could not extract publicationId from provided publicationURI: {0}", publicationURI), e);
            }
        }

        /// <summary>
        /// Extracts the 'ToString()' value of the provided link
        /// </summary>
        /// <param name="link"></param>
        /// <returns>the 'ToString()' value of the provided link. If link is null return an empty string</returns>
        protected string GetLinkString(ILink link)
        {
            return link != null ? link.ToString() : string.Empty;
        }

        /// <summary>
        /// Executes the provided Function and returns the link
        /// </summary>
        /// <param name="func">The OData Client Function to execute</param>
        /// <returns>the link or null if nothing is found</returns>
        protected ILink ExecuteFunc(ODataV4ClientFunction func)
        {
            // Cached results are keyed by the function's hash code in REGION. The service is
            // called only when no entry exists for that key.
            if (func.AllowCaching)
            {
                var cacheKey = func.GetHashCode().ToString();
                return (ILink)ServiceCacheProvider.Instance.Cache.SetOrGetExisting(cacheKey, REGION, () => DoExecuteFunc(func));
            }
            return DoExecuteFunc(func);
        }

        /// <summary>
        /// Executes the provided Function and returns the link
        /// </summary>
        /// <param name="func">The OData Client Function to execute</param>
        /// <returns>the link or null if nothing is found</returns>
        protected ILink DoExecuteFunc(ODataV4ClientFunction func)
        {
            // Only the first returned link is used. An empty result gives null.
            var linkResult = ContentServiceProvider.Instance.ServiceClient.Execute<Link>(func).FirstOrDefault();

            ILink link = null;
            if (linkResult != null)
            {
                link = new LinkImpl(linkResult);
            }
            return link;
        }

    }
}
