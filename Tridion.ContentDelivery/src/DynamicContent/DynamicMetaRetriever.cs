namespace Tridion.ContentDelivery.DynamicContent
{
    using System;
    using Tridion.ContentDelivery.Meta;
    using Garletor.Web.Delivery.Dynamic;
    using Garletor.Web.Delivery.Model.Meta;

    /// <summary>
    /// Dynamic Meta retriever interface
    /// </summary>
    public sealed class DynamicMetaRetriever : IDisposable
    {
        private readonly IDynamicMetaRetriever _dynamicMetaRetriever;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DynamicMetaRetriever()
        {
            // Shared retriever taken from the factory, not created per instance.
            _dynamicMetaRetriever = DynamicContentFactory.DynamicMetaRetriever;
        }

        /// <summary>
        /// Get <see cref="Tridion.ContentDelivery.Meta.IPageMeta"/> for a given Page URL path
        /// </summary>
        /// <param name="urlPath">Url path of page whose page meta needs to be retrieved</param>
        /// <returns><see cref="Tridion.ContentDelivery.Meta.IPageMeta"/> instance</returns>        
        public Tridion.ContentDelivery.Meta.IPageMeta GetPageMetaByUrl(string urlPath)
        {
            Garletor.Web.Delivery.Model.Meta.IPageMeta pageMeta = _dynamicMetaRetriever.GetPageMetaByURL(urlPath);
            // A missing page gives null rather than an empty meta object.
            if (pageMeta == null)
            {
                return null;
            }

            return new PageMeta(pageMeta);
        }

        /// <summary>
        /// Get binary content meta
        /// </summary>
        /// <param name="urlPath">url path of the binary content</param>
        /// <returns><see cref="BinaryMeta"/></returns>
        public BinaryMeta GetBinaryMetaByURL(string urlPath)
        {
            var binaryMeta = _dynamicMetaRetriever.GetBinaryMetaByURL(urlPath);
            if (binaryMeta == null)
            {
                // A missing binary gives null rather than an empty meta object.
                return null;
            }

            return new BinaryMeta(binaryMeta);
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
