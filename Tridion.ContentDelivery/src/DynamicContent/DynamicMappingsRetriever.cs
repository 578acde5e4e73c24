namespace Tridion.ContentDelivery.DynamicContent
{
    using System;
    using System.Collections.Generic;
    using Garletor.Web.Delivery.Dynamic;

    /// <summary>
    /// Access to Mappings in Dynamic delivery's database
    /// </summary>
    public sealed class DynamicMappingsRetriever : IDisposable
    {
        private readonly IDynamicMappingsRetriever _dynamicMappingsRetriever;
        /// <summary>
        /// Per instance cache by exact URL string; only found mappings are stored, so misses are
        /// looked up again each time.
        /// </summary>
        private readonly Dictionary<string, IPublicationMapping> _mappings;

        /// <summary>
        /// Default constructor for <see cref="DynamicMappingsRetriever"/>.
        /// </summary>
        public DynamicMappingsRetriever()
        {
            _dynamicMappingsRetriever = DynamicContentFactory.DynamicMappingsRetriever;
            _mappings = new Dictionary<string, IPublicationMapping>();
        }
        
        /// <summary>
        /// Gets a Publication mapping for a given url
        /// </summary>
        /// <param name="url">Base url of Publication. For e.g. http://www.mydomain.com/mypath</param>
        /// <returns>
        /// returns <see cref="IPublicationMapping"/>. Returns null if no Mapping is found.
        /// </returns>        
        public IPublicationMapping GetPublicationMapping(string url)
        {
            // Cached answers skip the underlying lookup; the cache never expires for this
            // instance.
            if (_mappings.ContainsKey(url))
            {
                return _mappings[url];
            }

            IPublicationMapping mapping = null;

            Garletor.Web.Delivery.Model.Mapping.IPublicationMapping mb = _dynamicMappingsRetriever.GetPublicationMapping(url);
            if (mb != null)
            {
                mapping = new PublicationMappingImpl(mb);
                // Stored under the exact URL string, so differently written forms of one URL each
                // get their own entry.
                _mappings[url] = mapping;
            }

            return mapping;
        }

        /// <summary>
        /// Gets Publication ID
        /// </summary>
        /// <param name="url">Base url of Publication. For e.g. http://www.mydomain.com/mypath</param>
        /// <returns>The Publication ID</returns>        
        public int GetPublicationId(string url)
        {
            // These getters throw NullReferenceException when no mapping exists for the URL.
            return GetPublicationMapping(url).PublicationId;
        }

        /// <summary>
        /// Gets Publication's Protocol
        /// </summary>
        /// <param name="url">Base url of Publication. For e.g. http://www.mydomain.com/mypath</param>
        /// <returns>The Publication's Protocol</returns>        
        public string GetPublicationProtocol(string url)
        {
            return GetPublicationMapping(url).Protocol;
        }

        /// <summary>
        /// Gets Publication's domain
        /// </summary>
        /// <param name="url">Base url of Publication. For e.g. http://www.mydomain.com/mypath</param>
        /// <returns>The Publication's domain</returns>        
        public string GetPublicationDomain(string url)
        {
            return GetPublicationMapping(url).Domain;
        }

        /// <summary>
        /// Gets Publication's port
        /// </summary>
        /// <param name="url">Base url of Publication. For e.g. http://www.mydomain.com/mypath</param>
        /// <returns>The Publication's port</returns>        
        public string GetPublicationPort(string url)
        {
            return GetPublicationMapping(url).Port;
        }

        /// <summary>
        /// Gets Publication's path
        /// </summary>
        /// <param name="url">Base url of Publication. For e.g. http://www.mydomain.com/mypath</param>
        /// <returns>The Publication's path</returns>        
        public string GetPublicationPath(string url)
        {
            return GetPublicationMapping(url).Path;
        }

        /// <summary>
        /// Gets a list of all Publication urls configured for a given Publication id.
        /// </summary>
        /// <param name="publicationId">Publication Id</param>
        /// <returns>List of all urls</returns>        
        public IList<string> GetPublicationUrls(int publicationId)
        {
            // Not cached; every call goes to the underlying retriever.
            return _dynamicMappingsRetriever.GetPublicationUrls(publicationId);
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
