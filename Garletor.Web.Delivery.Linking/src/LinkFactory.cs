using Garletor.Web.Delivery.Linking.Impl;
using System;

namespace Garletor.Web.Delivery.Linking
{
    /// <summary>
    /// Provideds factory methods for the links provided by the delivery API
    /// </summary>
    public static class LinkFactory
    {

        /// <summary>
        /// Instantiates an object that can be used to retrieve a 'BinaryLink'
        /// </summary>
        /// <param name="publicationId">Publication id to be used in the communication with CIL</param>
        /// <returns>an object object implementing the <see cref="IBinaryLink"/> interface.</returns>
        public static IBinaryLink BinaryLink(int publicationId)
        {
            // Every call returns a new instance.
            return new BinaryLinkImpl(publicationId);
        }

        /// <summary>
        /// Instantiates an object that can be used to retrieve a 'BinaryLink'
        /// </summary>
        /// <param name="publicationURI">Publication id to be used in the communication with CIL</param>
        /// <returns>an object object implementing the <see cref="IBinaryLink"/> interface.</returns>
        public static IBinaryLink BinaryLink(string publicationURI)
        {
            // The URI must point to a publication. If it does not, the id falls back to 0 and the
            // error is logged, not thrown.
            return new BinaryLinkImpl(publicationURI);
        }

        /// <summary>
        /// Instantiates an object that can be used to retrieve a 'Link'
        /// </summary>
        /// <param name="publicationId">Publication id to be used in the communication with CIL, if Zero the one specified by the link will be used.</param>
        /// <returns>an object object implementing the <see cref="IComponentLink"/> interface.</returns>
        public static IComponentLink ComponentLink(int publicationId)
        {
            return new ComponentLinkImpl(publicationId);
        }

        /// <summary>
        /// Instantiates an object that can be used to retrieve a 'Link'
        /// </summary>
        /// <param name="publicationURI">Publication id to be used in the communication with CIL, if Zero the one specified by the link will be used.</param>
        /// <returns>an object object implementing the <see cref="IComponentLink"/> interface.</returns>
        public static IComponentLink ComponentLink(string publicationURI)
        {
            // The URI must point to a publication. An invalid URI still returns an instance, with
            // its publication id set to 0.
            return new ComponentLinkImpl(publicationURI);
        }

        /// <summary>
        /// Instantiates an object that can be used to retrieve a 'DynamicComponentLink'.
        /// </summary> 
        /// <param name="publicationId">Publication id to be used in the communication with CIL, if Zero the one specified by the link will be used.</param>
        /// <returns>an object object implementing the <see cref="IDynamicComponentLink"/> interface.</returns>
        public static IDynamicComponentLink DynamicComponentLink(int publicationId)
        {
            return new DynamicComponentLinkImpl(publicationId);
        }

        /// <summary>
        /// Instantiates an object that can be used to retrieve a 'DynamicComponentLink'.
        /// </summary> 
        /// <param name="publicationURI">Publication id to be used in the communication with CIL, if Zero the one specified by the link will be used.</param>
        /// <returns>an object object implementing the <see cref="IDynamicComponentLink"/> interface.</returns>
        public static IDynamicComponentLink DynamicComponentLink(string publicationURI)
        {
            // An invalid publication URI is logged and gives publication id 0, not an exception.
            return new DynamicComponentLinkImpl(publicationURI);
        }

        /// <summary>
        /// Instantiates an object that can be used to retrieve a 'PageLink'.
        /// </summary>
        /// <param name="publicationId">Publication id to be used in the communication with CIL</param>
        /// <returns>an object object implementing the <see cref="IPageLink"/> interface.</returns>
        public static IPageLink PageLink(int publicationId)
        {
            return new PageLinkImpl(publicationId);
        }

        /// <summary>
        /// Instantiates an object that can be used to retrieve a 'PageLink'.
        /// </summary>
        /// <param name="publicationURI">Publication id to be used in the communication with CIL</param>
        /// <returns>an object object implementing the <see cref="IPageLink"/> interface.</returns>
        public static IPageLink PageLink(string publicationURI)
        {
            return new PageLinkImpl(publicationURI);
        }

        /// <summary>
        /// Gets the <see cref="BatchLinkRetrieverImpl"/>
        /// </summary>
        public static IBatchLinkRetriever BatchLink
        {
            get
            {
                // Returns a new instance every time, so requests added by one caller are
                // executed and cleared only by that caller.
                return new BatchLinkRetrieverImpl();
            }
        }
    }
}
